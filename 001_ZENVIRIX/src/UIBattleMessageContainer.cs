/*
 * Holds a stack of message slots, newest in slot 0, and pushes each new message in at the top.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleMessageContainer : MonoBehaviour
{

    public List<UIBattleMessageControler> msgControlerList = new List<UIBattleMessageControler>();
    
    public void UpdateMessage(string message)
    {
        if (msgControlerList.Count < 1)
            return;

        // The new message gets the full time of slot 0. Each replaced message moves to the next
        // slot with its remaining time, stopping after the first slot that had expired; the last
        // slot's message is dropped.
        float time = msgControlerList[0].time;
        float curT = 0;
        string curM = string.Empty;
        for (int i = 0; i < msgControlerList.Count; i++)
        {
            curT = msgControlerList[i].CurTime;
            curM = msgControlerList[i].CurMessage;
            msgControlerList[i].UpdateData(message, time);
            if (curT > 0)
            {
                time = curT;
                message = curM;
            }
            else
                break;

        }
    }
}
