/*
 * Displays an OTP code with a per-second countdown until its lifetime ends, then swaps the output
 * view for a timed-out view. SetOtp stores the code and starts the countdown. Closing this popup
 * reopens OTPPopup.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class OTPRequestPopup : BaseDialog
{
    [SerializeField]
    private GameObject outputState;
    [SerializeField]
    private GameObject timeOutState;
    [SerializeField]
    private UILabel otpCode;
    [SerializeField]
    private UILabel checkTime;


    private OtpInfo otpInfo;


    public override EPopUpType Type
    {
        get { return EPopUpType.OTPRequestPopup; }
    }


    public override void OnClose()
    {
        UIManager.BaseScene.ShowPopUpType(EPopUpType.OTPPopup);
        base.OnClose();
    }


    public void SetOtp(OtpInfo  otp)
    {
        otpInfo = otp;
        otpCode.text = otpInfo.Otp;

        StartCoroutine(checkTimeCoroutine());
    }

    private IEnumerator checkTimeCoroutine()
    {
        WaitForSeconds loopCoolTime = new WaitForSeconds(1.0f);
        // The deadline is fixed once from the local clock plus Ttlsec, and each tick recomputes
        // the remaining time from it.
        System.DateTime limit = System.DateTime.Now.AddSeconds(otpInfo.Ttlsec);
        string minute = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.LogInView_6);
        string second = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.Special_Quest_Popup_051);

        while (true)
        {
            if (limit <= System.DateTime.Now)
            {
                break;
            }

            TimeSpan span = limit - System.DateTime.Now;

            // Only the Minutes component is checked. With 90 seconds left the minute format gets 1
            // and 30; with 45 seconds left the seconds format gets 45.
            if (span.Minutes > 0)
            {
                checkTime.text = string.Format(minute, span.Minutes, span.Seconds);
            }
            else
            {
                checkTime.text = string.Format(second, span.Seconds);
            }

            yield return loopCoolTime;
        }

        // Reached only once the deadline has passed; the code view is hidden and the timed-out
        // view shown.
        outputState.SetActive(false);
        timeOutState.SetActive(true);
    }

}
