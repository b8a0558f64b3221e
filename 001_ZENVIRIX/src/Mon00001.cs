/*
 * Makes a monster cast its first skill on each run-loop pass, rolling each time whether the cast
 * hits the body or misses. The hit chance is 70, rising to 85 once the monster's HP percent is at
 * or below 25. A pass is skipped while a skill or animation is still playing, and no callback
 * changes any of this.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Mon00001 : AIMonsterBehavoiur
{
    /// <summary>
    /// Compared with the CRandom100 roll: the cast hits when the accuracy is at least the roll.
    /// </summary>
    private int NormalAccuracy = 70;
    private int RevisedAccuracy = 85;

    /// <summary>
    /// HP percent at or below which RevisedAccuracy replaces NormalAccuracy.
    /// </summary>
    private int LastResistance = 25;

    public Mon00001()
    : base()
    {

    }

    #region Unity Callback

    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1);
    }

    public override void OnBattleEnd()
    {

    }

    #endregion


    #region Override CallBack Function
    //RunLoop
    protected override void RunLoop()
    {
        // Returning here keeps a new cast from starting over a running skill or animation.
        if (MIsOnSkill() == true)
            return;
        if (MIsOnAnimation() == true)
            return;

        // Example: a roll of 80 misses at 50% HP (70 < 80) but hits at 20% HP (85 ≥ 80).
        if (MGetPerHP() <= LastResistance)
        {
            int _RandomValue = CRandom100();
            if (RevisedAccuracy >= _RandomValue)
            {
                // The second time argument is the casting time plus 3; the miss call gets the same
                // pair.
                MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3, HitPoint.Body); //對目前仇恨列表的第一順位發動技能1
            }
            else
            {
                MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3);
            }
        }
        else
        {
            int _RandomValue = CRandom100();

            if (NormalAccuracy >= _RandomValue)
            {
                MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3, HitPoint.Body); //對目前仇恨列表的第一順位發動技能1
            }
            else
            {
                MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3);
            }
        }
    }

    /// <summary>
    /// The timers and all event callbacks below are empty, so behaviour depends only on HP and the
    /// roll.
    /// </summary>
    protected override void CallbackTimer(int idx)
    {
        switch (idx)
        {
            case (int) Timer.Time0:
                break;

            case (int) Timer.Time1:
                break;

            case (int) Timer.Time2:
                break;

            case (int) Timer.Time3:
                break;

            case (int) Timer.Time4:
                break;

            case (int) Timer.Time5:
                break;

            case (int) Timer.Time6:
                break;

            case (int) Timer.Time7:
                break;

            case (int) Timer.Time8:
                break;

            case (int) Timer.Time9:
                break;

            case (int) Timer.TimeA:
                break;
        }
    }



    public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime)
    {

    }

    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
    {

    }

    public override void CallbackCharacterDie(long sourceId)
    {

    }

    public override void CallbackMonsterDie(long monsterIndex)
    {

    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {

    }

    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {

    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex)
    {

    }

    public override void CallbackSkillCancel(long sourceId, long skillIndex)
    {

    }

    public override void CallbackSkillCancelHit(long sourceId, long skillIndex)
    {

    }

    public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint)
    {

    }

    public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex)
    {

    }

    public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
    {

    }

    public override void CallbackPlayerRevival(long sourceId)
    {

    }

    public override void CallbackPlayerAllDead()
    {

    }

    public override void CallbackBuffStart(long sourceId, long targetId, int buffId)
    {

    }

    public override void CallbackBuffEnd(long sourceId, long targetId, int buffId)
    {

    }
    #endregion
}
