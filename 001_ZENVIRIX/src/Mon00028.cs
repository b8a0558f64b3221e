/*
 * Runs a monster that casts skills from a four-entry queue at the aggro target every half tick.
 * The queue is refilled with skill 1 followed by three CRandom picks. At or below 25 percent HP,
 * each loop also first tries skill 4 through WipeOutAttack.
 */
using System.Collections.Generic;

public class Mon00028 : AIMonsterBehavoiur
{
    /// <summary>
    /// Queue of skill indexes, cast front first and refilled by SkillStack once empty.
    /// </summary>
    List<int> SkillSlot = new List<int>();

    public override void OnBattleStart()
    {
        // RunLoop runs every 0.5.
        CSetRunLoopByTime(0.5f);
        CSetDelayTimeAfterCancelSkill(9);
    }

    public override void OnBattleEnd()
    {
    }
    void SkillStack ()
    {
        // Refills only when empty, so every batch of four is cast in full.
        if(SkillSlot.Count != 0)
        {
            return;
        }
        // Each batch opens with skill 1; the other three entries come from CRandom calls.
        SkillSlot.Add(1);
        SkillSlot.Add(CRandom(2,3));
        SkillSlot.Add(CRandom(1,3));
        SkillSlot.Add(CRandom(2,3));
    }
    void Attack()
    {
        if(MIsOnAnimation()|| MIsOnSkill())
        {
            return;
        }
            // Casts the front entry at the aggro target, with an end time of cast time plus 9.
            MActionSkillByAggro(MGetSkillIdByIndex1to4(SkillSlot[0]), MGetCastingTime(SkillSlot[0]), MGetCastingTime(SkillSlot[0])+9 , HitPoint.Body);
            // Dropping the cast entry lets the next tick use the following one.
            SkillSlot.RemoveAt(0);
    }
    void WipeOutAttack( )
    {
        // Below the threshold, skill 4 is issued with an end time of cast time plus 6. The return
        // only leaves WipeOutAttack.
        if(MGetPerHP() <= 25)
        {
            MActionSkillByAggro(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4)+6, HitPoint.Body); 
            return;
        }
    }

    protected override void RunLoop()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        // RunLoop goes on to SkillStack and Attack after this. Attack's own MIsOnAnimation and
        // MIsOnSkill check decides whether the queued skill is also issued in the same tick.
        WipeOutAttack();
         SkillStack();
         // SkillStack runs first so SkillSlot has an entry for Attack to read.
         Attack();
    }

    protected override void CallbackTimer(int idx)
    {
        // No case does anything, so any timer index is ignored.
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
