/*
 * Battle message dialog that keeps a stack of message controllers. Each new message enters the
 * first slot and pushes the older ones down. Closing only hides the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleMessageBox : BaseDialog
{
    public List<UIBattleMessageControler> msgControlerList = new List<UIBattleMessageControler>();

    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.BattleMessageBox;
        }
    }

    public override void OnClose()
    {
        base.OnHide();
    }

    public void UpdateMessage(string message)
    {
        if (msgControlerList.Count < 1) return;

        float time = msgControlerList[0].time;

        float curTime = 0;
        string curMessage = string.Empty;
        // The new message enters controller 0 with controller 0's time. Each controller's previous
        // message and remaining time then move to the next controller. The shifting stops at the
        // first controller whose time was zero or less, so an expired entry is not carried down.
        for (int i = 0; i < msgControlerList.Count; ++i)
        {
            curTime = msgControlerList[i].CurTime;
            curMessage = msgControlerList[i].CurMessage;
            msgControlerList[i].UpdateData(message, time);

            if (curTime > 0f)
            {
                time = curTime;
                message = curMessage;
            }
            else
                break;
        }
    }
}
