/*
 * Gives a monster a behaviour that does nothing. At battle start it sets a run-loop interval of 1,
 * but its run loop, timer handler and event callbacks are all empty, so the monster takes no
 * actions and keeps no state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00000 : AIMonsterBehavoiur
{
    public Mon00000()
    : base()
    {

    }

    #region Unity Callback

    public override void OnBattleStart()
    {
        // Each scheduled tick calls RunLoop, which has no body.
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
        
    }

    protected override void CallbackTimer(int idx)
    {
        // Every timer from Time0 to TimeA is matched and ignored; an index outside those cases
        // also passes without effect.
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

    /// <summary>
    /// Fire results for one target or all targets arrive here and are dropped; no hit or player
    /// status is stored.
    /// </summary>
    public override void CallbackFireM2HTargetOne(long sourceId, long targetId, int skillId, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus)
    {

    }

    public override void CallbackFireM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus)
    {

    }

    public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime)
    {

    }

    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
    {

    }

    /// <summary>
    /// Death, revival and all-dead notices change nothing, so the monster behaves the same before
    /// and after them.
    /// </summary>
    public override void CallbackCharacterDie(long sourceId)
    {

    }

    public override void CallbackMonsterDie(long monsterIndex)
    {

    }

    /// <summary>
    /// Hits and breaks on parts and weak points are ignored.
    /// </summary>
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

    /// <summary>
    /// Buff start and end are ignored, so no buff affects this monster's choices.
    /// </summary>
    public override void CallbackBuffStart(long sourceId, long targetId, int buffId)
    {

    }

    public override void CallbackBuffEnd(long sourceId, long targetId, int buffId)
    {

    }
    #endregion
}
