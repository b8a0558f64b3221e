/*
 * Runs a monster that repeatedly casts its first skill at the aggro target, each time rolling
 * whether it lands. The hit chance is 70 and rises to 85 once HP falls to the threshold percent.
 */
using System.Collections.Generic;

public class Mon00026 : AIMonsterBehavoiur
{
    /// <summary>
    /// Compared against each CRandom100 roll while HP is above LastResistance.
    /// </summary>
    int NormalAccuracy = 70;    //기본 공격성공률
    int RevisedAccuracy = 85;   //체력이 낮을때 보정된 공격성공률
    /// <summary>
    /// Compared with MGetPerHP, so it is a percentage of health.
    /// </summary>
    int LastResistance = 25;    //보정된 공격성공률이 적용되는 체력 퍼센트

    /// <summary>
    /// RunLoop is scheduled every 1 and has no other setup.
    /// </summary>
    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1);
    }

    public override void OnBattleEnd()
    {
    }
    protected override void RunLoop()
    {
        // No new cast is started while a skill or an animation is still running.
        if (MIsOnSkill() || MIsOnAnimation())
        {
            return;
        }
        // The threshold is inclusive: at exactly 25 percent the 85 chance already applies.
        if (MGetPerHP() <= LastResistance)
        {
            int random = CRandom100();

            // A roll at or below the accuracy hits. A roll of 80 misses at 30 percent HP, since 70
            // is less than 80, but hits at 20 percent HP, since 85 is at least 80.
            if(RevisedAccuracy >= random)
            {
            MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), (MGetCastingTime(1) + 3), HitPoint.Body);
            }
            else
            {
            // The miss variant takes the same skill and timings but no hit point.
            MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), (MGetCastingTime(1) + 3));
            }
        }
        else
        {
            int random = CRandom100();

            // Above the threshold the same test uses 70, so a roll of exactly 70 still hits.
            if(NormalAccuracy >= random)
            {
            // The end time passed is the cast time plus 3.
            MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), (MGetCastingTime(1) + 3), HitPoint.Body);
            }
            else
            {
            MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), (MGetCastingTime(1) + 3));
            }
        }
    }

    /// <summary>
    /// Every case only breaks, so any timer index arriving here has no effect.
    /// </summary>
    protected override void CallbackTimer(int idx)
    {
        switch (idx)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            case 6:
                break;

            case 7:
                break;

            case 8:
                break;

            case 9:
                break;

            case 10:
                break;

        }
    }
    
    public override void CallbackUseItem (long sourceId, long targetId, int slotId, int itemId,  System.DateTime useTime)  {

    }

    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId) {
    }

    public override void CallbackCharacterDie(long sourceId) {
    }

    public override void CallbackMonsterDie(long monsterIndex) {
    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex) {
    }

    public override void CallbackSkillCancel(long sourceId, long skillIndex) {
    }

    public override void CallbackSkillCancelHit(long sourceId, long skillIndex) {
    }

    public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint) {
    }

    public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex) {
    }

    public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList) {
    }

    public override void CallbackPlayerRevival(long sourceId) {
    }

    public override void CallbackPlayerAllDead() {
    }
}
