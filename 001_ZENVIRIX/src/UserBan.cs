using System;
using UnityEngine;

/// <summary>
/// A refused authentication may be a ban. The server is asked about the sign-in that was refused
/// (AuthRPC.IsBan) and answers a banned one with an error; its message is shown and the game ends
/// when it is confirmed.
/// </summary>
public static class UserBan
{
    public static void CheckBan(Exception e)
    {
        if (!(e is Hwal2Exception))
            return;

        PlatformType platformType = UnitySingletonPersistent<SocialManager>.I.GetServerPlatformType();
        AuthRpcHelper.IsBan(platformType, Cache.Status.Ppid, (banned, error) =>
        {
            Hwal2Exception ban = error as Hwal2Exception;
            if (ban == null)
                return;

            ErrorMessage message = LocalSwitch.GetLocalErrorMessage(ban.ErrorCode);
            string text = string.IsNullOrEmpty(ban.Why) ? message.Text : ban.Why;
            Singleton<UIManager>.I.ShowLabelOnlyPopup(message.TitleText, text, E_BUTTONSTYLE.BUTTON_OKONLY, E_LABELSTYLE.LABEL_ONLY, Application.Quit);
        });
    }
}
