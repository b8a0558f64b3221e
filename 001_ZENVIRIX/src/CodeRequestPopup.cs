/*
 * Shows a raid code with a live countdown to its expiry and copies the code to the clipboard.
 * ShowFinalize must run first: it stores the close callback, converts the expiry into seconds left
 * and starts the once-a-second countdown coroutine, and closing the popup runs that callback to
 * return control to the caller.
 */
using System;
using UnityEngine;
using System.Collections;
using UIHelp;

public class CodeRequestPopup : BaseDialog {
    [SerializeField]
    private UILabel otpCode;
    [SerializeField]
    private UILabel checkTime;

    OtpInfo otpInfo;
    System.Action OnCloseCallback;

    public override EPopUpType Type { get { return EPopUpType.CodeRequestPopup; } }

    public override void OnClose() {
        if (OnCloseCallback != null)
            OnCloseCallback();
        base.OnClose();
    }

    /// <summary>
    /// Writes the system clipboard through AndroidHelper and drops any exception there, so the code
    /// is still cached in Cache.ClipboardData, which CodeGenPopup offers as the input placeholder.
    /// </summary>
    void saveToClipboard(string str, bool show_toast) {
        try {
            AndroidHelper.SetClipboard(str);
        }
        catch { }

        Cache.ClipboardData = str;
    }


    public void ShowFinalize(string a_code, long utcExpire, Action onCloseCallback) {
        OnCloseCallback = onCloseCallback;

        otpInfo = new OtpInfo();
        otpInfo.Otp = a_code;
        // Whole seconds from server time to the expiry, truncated by the cast: an expiry 125.7
        // seconds away gives 125, and an expiry already passed gives zero or less.
        otpInfo.Ttlsec = (int)DateTime.FromBinary(utcExpire).Subtract(UIHelper.GetNowServerTime()).TotalSeconds;

        otpCode.text = a_code;
        saveToClipboard(a_code, true);
        StartCoroutine(checkTimeCoroutine());        
    }

    private IEnumerator checkTimeCoroutine() {
        var loopCoolTime = new WaitForSeconds(1f);
        // The remaining seconds are re-anchored to the device clock, so the countdown needs no
        // further server time reads. With 125 seconds left the minute format gets 2 and 5; below
        // one minute only seconds are shown. If Ttlsec is zero or negative the loop never runs and
        // the label keeps its text.
        var limit = DateTime.Now.AddSeconds(otpInfo.Ttlsec);
        string minute = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RecordTime);
        string second = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount);
        while (limit > System.DateTime.Now) {
            var _span = limit - System.DateTime.Now;
            
            if (_span.Minutes > 0) {
                checkTime.text = String.Format(minute, _span.Minutes, _span.Seconds);
            } else {
                checkTime.text = String.Format(second, _span.Seconds);
            }
            yield return loopCoolTime;
        }
    }
}
