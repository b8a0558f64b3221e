/*
 * Reacts to a lost lobby connection after an RPC failure. FireByCommonRpcException either
 * reconnects silently behind a toast, or raises EvtNetworkExceptionHandler and shows a reconnect
 * popup whose buttons quit or retry. tryReconnectImpl runs the lobby reconnect behind a loading
 * view and reports the outcome through a callback. The TRYRECONNECT flag in PacketHolder and the
 * shared openedReconnectPopup field limit work to one attempt and one popup at a time. The flag is
 * set before an attempt and cleared in the reconnect callback, or at once when no popup could be
 * shown. FireByBattleRpcException shows a toast that ends certain battle modes.
 */
using UnityEngine;
using System;
using PELVEDEX.Hwal2.Net;

/// <summary>
/// Policy에 따라 NetworkException 대처방식이 달라지는데 사용하는 util.
/// </summary>
public static class NetworkExceptionPolicyUtil
{
    public delegate void NetworkExceptionHandler(NetworkPolicyType type);
    /// <summary>
    /// Starts with an empty handler, so the event can be raised without a null check even when
    /// nothing has subscribed.
    /// </summary>
    public static event NetworkExceptionHandler EvtNetworkExceptionHandler = (type) =>
    {
        return;
    };

    /// <summary>
    /// A non-null value means a reconnect popup is open, and ShowNetworkExceptionPopup then returns
    /// null. The reconnect outcomes and the already-connected branch reset it.
    /// </summary>
    public static Popup_ReconnectPopup openedReconnectPopup = null;

    private static System.Action OnTryReconnectHandler;

    public static Popup_ReconnectPopup ShowNetworkExceptionPopup(EventDelegate dgReconnect)
    {
        if(openedReconnectPopup != null)
            return null;

        string Message = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(1);

        openedReconnectPopup = LoadingViewerUtil.ShowReconnect(false);
        // The first action quits the game. The second is the caller's reconnect delegate.
        openedReconnectPopup.SetAction(new EventDelegate(QuitGame), dgReconnect);
        openedReconnectPopup.SetLabelMessage(Message, TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(3), TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(2));

        return openedReconnectPopup;
    }

    static void QuitGame()
    {
        FmodAudioController.Instance.StopAllSound(false);
        Application.Quit();
    }

    public static void RestartApplication()
    {
        GameObject restartHandlerObj = new GameObject("RestartHelper");
        RestartHelper helper = restartHandlerObj.AddComponent<RestartHelper>();

        helper.PrepareRestart();
    }

    public static void FireByCommonRpcException(System.Action<bool, System.Exception> restoreSuccess, bool a_silent = false)
    {
        if (!NetHwal2.LeptonController.LobbyConnected)
        {
            // If a reconnect is already flagged, the call returns at once, and this call's
            // restoreSuccess is never invoked.
            if(PacketHolder.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT))
            {
                return;
            }

            PacketHolder.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT, true);

            if (a_silent)
            {
                // The silent path only drops the stored popup reference. It does not close any
                // popup.
                openedReconnectPopup = null;
                SimpleToastPopup.CreateSimpleToastPopup(
                    LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.SilentMaintenance).Text,
                    null, 2300);
                tryReconnectImpl((bool b, Exception e) =>
                {
                    PacketHolder.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT, false);

                    if (restoreSuccess != null)
                        restoreSuccess(b, e);
                }, a_silent);
            }
            else
            {
                EvtNetworkExceptionHandler(NetworkPolicyType.LobbyRpcException);

                Popup_ReconnectPopup newLogin = ShowNetworkExceptionPopup(new EventDelegate(() => 
                {
                    tryReconnectImpl((bool b, Exception e) =>
                    {
                        PacketHolder.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT, false);

                        if (restoreSuccess != null)
                            restoreSuccess(b, e);
                    }, a_silent);
                }));
                // A null result means a popup was already open. The flag is cleared so that a
                // later failure can try again, and this call's reconnect delegate is discarded.
                if (newLogin == null)
                {
                    PacketHolder.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.TRYRECONNECT, false);
                }                
            }
        }
        else
        {            
            // When the lobby is still connected, success is reported at once with no reconnect
            // attempt.
            if (restoreSuccess != null)
                restoreSuccess(true, null);
            openedReconnectPopup = null;
        }
    }

    static void tryReconnectImpl(Action<bool, Exception> restoreSuccess, bool a_silent)
    {
        // The loading view is shown before the asynchronous reconnect and hidden in its callback,
        // whichever way it ends.
        Singleton<UIManager>.I.ShowLoadingView(false);

        NetHwal2.LeptonController.TryReconnectLobbyServer((success, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (success)
            {
                if (a_silent == false)
                {
                    string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ReconnectionSuccess);
                    SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
                }

                // Here restoreSuccess is the wrapper built in FireByCommonRpcException. It clears
                // the TRYRECONNECT flag before calling the caller's callback, and this happens
                // before the popup reference is reset.
                restoreSuccess(true, null);
                openedReconnectPopup = null;

                // NOTE: 재접속 성공시 UserDefinedWindow(이하 UDW)에 띄워줄 팝업이 있는지 확인해본다.
                UnitySingletonPersistent<GameManager>.I.CheckUdwState();
            }
            else
            {
                Hwal2Exception hwal2Exception = e as Hwal2Exception;

                string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LoginError);
                if (hwal2Exception != null)
                {
                    // Formats the login-error text with the server error code. When e is not a
                    // Hwal2Exception, including when it is null, -1 is used instead.
                    message = string.Format(message, hwal2Exception.ErrorCode);
                }
                else
                {
                    message = string.Format(message, -1);
                }

                SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
                restoreSuccess(false, e);

                // 재접속에 실패한 경우 기다려도 아무것도 할수 없기 때문에 로딩화면을 닫고 한번 초기화 시키자.
                if (Cache.Room != null)
                {
                    // After a failed reconnect only PvE battles are force-ended. Other match types
                    // stay in place.
                    if (Cache.Room.MyMatchType == MatchType.PvE)
                    {
                        BattleSceneManager.Manager.ForceEndBattle();
                    }
                }

				openedReconnectPopup = null;
            }
        });
    }

    public static void FireByBattleRpcException()
    {
        // NOTE: pve는 하지않는다
        if (Cache.Room.MyMatchType == MatchType.PvPLeague || Cache.Room.MyMatchType == MatchType.PvERaidBoss
            || Cache.Room.MyMatchType == MatchType.Survival)
        {
            // The message stays empty unless the battle is in emulation mode or disconnected. When
            // it is empty, nothing is shown and the battle continues. Cache.Room must be non-null
            // here, unlike in tryReconnectImpl, which checks it.
            string message = string.Empty;

            if (NetHwal2.LeptonController.Battle.isEmulMode)
            {
                message = RpcExceptionHandling.GetErrorString(ContentsErrorCode.UndefinedException);
            }
            else if (!NetHwal2.LeptonController.BattleConnected)
            {
                message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
            }
            
            if (!string.IsNullOrEmpty(message))
            {
                // The battle is ended from the toast's callback, not immediately.
                SimpleToastPopup.CreateSimpleToastPopup(message, () => 
                {
                    BattleSceneManager.Manager.ForceEndBattle();

                }, 2300);
            }
        }
    }
}
