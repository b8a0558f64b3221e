using System;
using PELVEDEX.Hwal2.Net;

/// <summary>
/// How an RPC failure is shown. A server error (Hwal2Exception) shows its localized message; any
/// other failure is the network's: in the lobby a lost connection offers to reconnect, in battle
/// the battle network policy decides.
/// </summary>
public static class RpcExceptionHandling
{
    public static string GetErrorString(ContentsErrorCode errorCode)
    {
        return LocalSwitch.GetLocalErrorMessage(errorCode).Text;
    }

    /// <summary>
    /// onClose runs when the popup is confirmed; when the lobby connection is gone, the reconnect
    /// popup takes over instead and onClose runs after a successful reconnect.
    /// </summary>
    public static void ShowCommonPopup(Exception e, Action onClose = null)
    {
        Hwal2Exception hwal2Exception = e as Hwal2Exception;
        if (hwal2Exception == null && !NetHwal2.LeptonController.LobbyConnected)
        {
            NetworkExceptionPolicyUtil.FireByCommonRpcException((restored, ex) =>
            {
                if (restored && onClose != null)
                    onClose();
            });
            return;
        }

        ContentsErrorCode code = hwal2Exception != null ? hwal2Exception.ErrorCode : ContentsErrorCode.UndefinedException;
        ShowErrorPopup(LocalSwitch.GetLocalErrorMessage(code), onClose);
    }

    /// <summary>
    /// A server error is shown like in the lobby; a network failure goes to the battle policy,
    /// which ends the battle when the battle server is gone.
    /// </summary>
    public static void ShowBattleException(Exception e)
    {
        Hwal2Exception hwal2Exception = e as Hwal2Exception;
        if (hwal2Exception != null)
        {
            ShowErrorPopup(LocalSwitch.GetLocalErrorMessage(hwal2Exception.ErrorCode), null);
            return;
        }

        UnityEngine.Debug.LogException(e);
        NetworkExceptionPolicyUtil.FireByBattleRpcException();
    }

    static void ShowErrorPopup(ErrorMessage message, Action onClose)
    {
        Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, onClose, null);
        popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, message.Text);
        popup.SetTitleLabel(message.TitleText);
    }
}
