/*
 * Shows a countdown while a friendly match request waits, and closes itself when the timeout read
 * from the system variable table runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class FriendlyMatchWaitPopup : BaseDialog
{
    /// <summary>
    /// 시간 
    /// </summary>
    [SerializeField]
    UILabel _LabelTime;
    
    int _maxSec = 100;
    int _showSec;

    public override EPopUpType Type { get { return EPopUpType.BattleSettingPopup; } }

    public override void Show()
    {
        base.Show();

        _maxSec = l_SystemVariable.GetData<int>(SystemVariable.FriendlyMatchRequestTimeOut);
        _showSec = 0;

        _LabelTime.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.FriendlyMatchRequestRemainTime,0);

        timerLoop = StartCoroutine(TimerLoop());
    }

    public override void OnClose()
    {
        StopCoroutine(timerLoop);
        FriendlyMatcRpcHelper.FriendlyMatchCancel();
        base.OnClose();
        // Clearing the helper's reference after closing means it no longer points at this popup.
        FriendlyMatcRpcHelper._waitPopup = null;
    }

    /// <summary>
    /// With a timeout of 30, the first step shows 29 at once. After the label shows 0 and one more
    /// second passes, the loop ends and OnClose sends the cancel.
    /// </summary>
    IEnumerator TimerLoop()
    {
        while(_maxSec > _showSec)
        {
            _showSec++;

            _LabelTime.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.FriendlyMatchRequestRemainTime, (_maxSec - _showSec));
            yield return new WaitForSeconds(1);
        }

        OnClose();
	}

    Coroutine timerLoop;

    // 버튼 이벤트
    public void ClickCancel()
    {
        // The cancel button closes the popup and sends FriendlyMatchCancel, as OnClose does.
        OnClose();
    }

    /// <summary>
    /// Closes the popup without sending FriendlyMatchCancel, for a request already answered.
    /// </summary>
    public void CloseWait()
    {
        StopCoroutine(timerLoop);
        base.OnClose();
        FriendlyMatcRpcHelper._waitPopup = null;
    }
}
