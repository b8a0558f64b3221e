/*
 * Offers two OTP actions. Requesting a code opens OTPRequestPopup with the result and closes this
 * popup; entering a code opens the input popup, which reopens this one when it finishes. On each
 * Show a tip label is set by platform and region: shown with one text on Android, hidden outside
 * Korea, and shown with another text otherwise.
 */
using System;
using UnityEngine;

public class OTPPopup : BaseDialog
{
    [SerializeField]
    private UILabel TipLabel;

    /// <summary>
    /// Blocks a second action after the first tap. This class never clears it, so it lasts for the
    /// life of the instance.
    /// </summary>
    private bool clickLock = false;


    public override EPopUpType Type
    {
        get { return EPopUpType.OTPPopup; }
    }


    public override void Show()
    {
        base.Show();

        Initialize();
    }

    private void Initialize()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            setTipLabel(true, LocalSwitch.GetLocalUIString((int)UI_MESSAGE.Common_YouCanContinueTheStageWithTheOTPNumberInTheAppleParentalControlSetting));
        }
        else if (!OptionInfo.I.IsKorea)
        {
            setTipLabel(false, string.Empty);
        }
        else
        {
            setTipLabel(true, LocalSwitch.GetLocalUIString((int)UI_MESSAGE.Common_YouCanContinueTheStageWithTheOTPNumberInTheOctash));
        }
    }

    private void setTipLabel(bool enable, string msg)
    {
        if (TipLabel.gameObject.activeSelf != enable)
        {
            TipLabel.gameObject.SetActive(enable);
        }

        TipLabel.text = msg;
    }


    public void RequestOTP()
    {
        if (!clickLock)
        {
            clickLock = true;
            SocialManager.I.GetOtp(showRequestOtpPopup);
        }
    }

    public void InputOPT()
    {
        if (!clickLock)
        {
            clickLock = true;
            SocialManager.I.ShowOTPInputPopup(showOtpPopup);

            OnClose();
        }
    }


    private void showRequestOtpPopup(OtpInfo otp)
    {
        OTPRequestPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.OTPRequestPopup) as OTPRequestPopup;
        popup.SetOtp(otp);
        OnClose();
    }

    private void showOtpPopup()
    {
        // Passed to the input popup as its callback, and reopens this popup.
        UIManager.BaseScene.ShowPopUpType(EPopUpType.OTPPopup);
    }
}
