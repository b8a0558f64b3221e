/*
 * Declares a PvP bot with no behaviour: battle start and end do nothing, RunLoop is empty, and
 * every callback ignores its event. Unlike the other behaviours it never calls CSetRunLoopByTime,
 * so no run interval is set here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Tutorial00001 : AIPvpBotBehavoiur
{
    public Tutorial00001()
    : base()
    {

    }


    #region Unity Callback

    public override void OnBattleStart()
    {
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
        // Only Time0 is matched, and it does nothing; other indices pass without effect.
        switch (idx)
        {
            case (int) Timer.Time0:
                break;
        }
    }



    /// <summary>
    /// Item, skill, death, hit and slot events are all ignored, so the bot keeps no state.
    /// </summary>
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
    #endregion
}
