/*
 * Wraps the KG session SDK for sign-in. Initialze starts the session and records login info, and
 * Connect, ConnectIdpChaging and Disconnect then change it through asynchronous SDK callbacks. All
 * of them share the static State and LoginInfo. The coroutines poll State every frame until a
 * callback moves it off CONNECTING, then run the success callback or show a toast. The Google
 * Games methods use KGGoogleGames's own login flag rather than State. The accessors read LoginInfo
 * and return null or 0 when nobody is signed in.
 */
using UnityEngine;
using System.Collections;
using Midavex.SDK;
using System;
public static class MidavexHelper
{
    private static Action<KGResult> pendingResultCallback;

    public static bool IsInitialize { get; private set; }

    public static KakaoLoginInfo LoginInfo { get; private set; }

    /// <summary>
    /// SDK callbacks write this and the polling loops in Connect and ConnectIdpChaging read it; it
    /// starts at the enum's default value.
    /// </summary>
    private static ConnectState State = default(ConnectState);

    /// <summary>
    /// 초기화
    /// </summary>
    public static void Initialze(Action initCallback)
    {
        // A repeat call skips the SDK and runs the callback at once.
        if (IsInitialize)
        {
            if (initCallback != null)
                initCallback();

            return;
        }

        KGSession.Start(delegate (KGResult result, bool isAuthorized)
        {
            if (result.isSuccess)
            {
                if (isAuthorized)
                {
                    LoginInfo = new KakaoLoginInfo(KGLocalPlayer.currentPlayer.idpProfile,
                        KGLocalPlayer.currentPlayer.playerId,
                        KGSession.accessToken);
                    State = ConnectState.CONNECTED;
                }
                else
                {
                    // The session started but there is no stored login, so State is UNDEFINED and
                    // LoginInfo stays unset; Connect is still allowed to run afterwards.
                    State = ConnectState.UNDEFINED;
                }
            }
            else
            {
                SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GoogleConnectFailed).Text, null, 2300);
            }

            // This is set on failure too, so a failed start is not retried by later calls and the
            // callback still runs.
            IsInitialize = true;

            if (initCallback != null)
            {
                initCallback();
            }
        }); // end KGSession
    }

    /// <summary>
    /// KAKAO Idp 코드로 변환 해서 현재 넘어오는 idpCode가 다 다르네...
    /// </summary>
    public static KGIdpCode GetKakaoIdpCode(LoginCode code)
    {
        // Codes outside the four mapped ones fall back to the enum's default value instead of
        // throwing.
        switch (code)
        {
            case LoginCode.GameCenter: return KGIdpCode.GAME_CENTER;
            case LoginCode.Facebook: return KGIdpCode.FACEBOOK;
            case LoginCode.GooglePlay: return KGIdpCode.GOOGLE_PLAY;
            case LoginCode.Kakao: return KGIdpCode.KAKAO;
            default: return default(KGIdpCode);
        }
    }

    public static IEnumerator Connect(LoginCode idpCode, Action successCallback = null)
    {
        // Returns without calling successCallback when a login is in progress or done; it must run
        // as a coroutine so the wait loop below can yield.
        if (State == ConnectState.CONNECTING || State == ConnectState.CONNECTED)
            yield break;

        State = ConnectState.CONNECTING;

        KGSessionForCustomUI.Login(GetKakaoIdpCode(idpCode), delegate (KGResult result)
        {
            if (result.isSuccess)
            {
                LoginInfo = new KakaoLoginInfo(KGLocalPlayer.currentPlayer.idpProfile,
                        KGLocalPlayer.currentPlayer.playerId,
                        KGSession.accessToken);

                State = ConnectState.CONNECTED;
            }
            else
            {
                // Network, timeout, connection, forbidden and any unlisted codes all end as
                // DISCONNECTED; only UserCanceled becomes CANCEL.
                if (result.code == KGResultCode.NetworkFailure
                    || result.code == KGResultCode.ServerTimeout
                    || result.code == KGResultCode.ServerConnectionFailed)
                {
                    State = ConnectState.DISCONNECTED;
                }
                else if (result.code == KGResultCode.Forbidden)
                {
                    State = ConnectState.DISCONNECTED;
                }
                else if (result.code == KGResultCode.UserCanceled)
                {
                    State = ConnectState.CANCEL;
                }
                else
                {
                    State = ConnectState.DISCONNECTED;
                }
            }
        });

        // Yields one frame at a time until the Login callback moves State off CONNECTING.
        while (State == ConnectState.CONNECTING)
        {
            yield return null;
        }

        if (State == ConnectState.CONNECTED)
        {
            if (successCallback != null)
                successCallback();
        }
        else if (State == ConnectState.DISCONNECTED || State == ConnectState.CANCEL)
        {
            // A cancel and a failure show the same toast.
            SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GoogleConnectFailed).Text, null, 2300);
        }

        yield break;
    }

    public static void Disconnect(Action callback = null)
    {
        // With no stored login there is nothing to log out, so the callback runs at once.
        if (LoginInfo == null)
        {
            if (callback != null)
                callback();

            return;
        }

        KGSessionForCustomUI.Logout(delegate (KGResult result)
        {
            // LoginInfo and State are cleared only on success, and the callback runs only then.
            if (result.isSuccess)
            {
                LoginInfo = null;
                State = ConnectState.DISCONNECTED;

                if (callback != null)
                    callback();
            }
        });
    }

    public static IEnumerator ConnectGooglegame(Action successCallback = null)
    {
        // The callback captures this flag and clears it whether login succeeded or not, which ends
        // the loop below.
        bool isLoging = true;

        KGGoogleGames.Login(delegate (KGResult result)
        {
            if (result.isSuccess)
            {
                if (successCallback != null)
                    successCallback();
            }

            isLoging = false;
        });

        while (isLoging)
            yield return null;
    }

    public static void DisconnectGooglegame()
    {
        if (GetGoogleGameState() == ConnectState.CONNECTED)
        {
            KGGoogleGames.Logout(delegate (KGResult result)
            {
                if (result.isSuccess)
                    return;
            });
        }
    }

    public static ConnectState GetGoogleGameState()
    {
        // Off Android this always gives DISCONNECTED, so DisconnectGooglegame does nothing there.
        if (Application.platform == RuntimePlatform.Android && KGGoogleGames.isLoggedIn)
            return ConnectState.CONNECTED;

        return ConnectState.DISCONNECTED;
    }

    /// <summary>
    /// IDP변경
    /// </summary>
    public static IEnumerator ConnectIdpChaging(LoginCode idpCode, Action successCallback = null)
    {
        // Only an already connected session can link another IdP; otherwise the coroutine returns
        // at once.
        if (State != ConnectState.CONNECTED)
            yield break;

        State = ConnectState.CONNECTING;

        int errorCode = 0;

        // The loading view shown here is hidden in the callback on both success and failure.
        Singleton<UIManager>.Instance.ShowLoadingView(false);
        KGSessionForCustomUI.Connect(GetKakaoIdpCode(idpCode), delegate (KGResult result)
        {
            Singleton<UIManager>.Instance.HideLoadingView();

            if (result.isSuccess)
            {
                LoginInfo = new KakaoLoginInfo(KGLocalPlayer.currentPlayer.idpProfile,
                        KGLocalPlayer.currentPlayer.playerId,
                        KGSession.accessToken);

                State = ConnectState.CONNECTED;
            }
            else
            {
                // Kept so the failure branch below can tell an already used account from other
                // errors.
                errorCode = result.code;
                State = ConnectState.DISCONNECTED;
            }
        });

        while (State == ConnectState.CONNECTING)
        {
            yield return null;
        }


        if (State == ConnectState.CONNECTED)
        {
            if (successCallback != null)
                successCallback();

            SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalSystemMassage(165), SocialManager.I.Restart, 2300);
        }
        else if (State == ConnectState.DISCONNECTED)
        {
            //먼저 Session 으로 할수 없기에 연결후 다시 초기화로 붙은 idp 에 대한 Session 을 재설정 해준다.
            State = ConnectState.CONNECTED;

            // If the IdP account already belongs to another player, the account load popup opens,
            // and its first action disconnects everything and then restarts.
            if (errorCode == KGResultCode.AlreadyUsedIDPAccount)
            {
                SocialManager.I.OnShowAccountLoadPopup(LoginCode.Kakao, () =>
                {
                    SocialManager.I.DisconnectAll(SocialManager.I.Restart);
                }, null);
            }
            else
            {
                SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GoogleConnectFailed).Text, null, 2300);
            }
        }
    }

    /// <summary>
    /// 게임 센터에 업적 호출
    /// </summary>
    public static void ShowReaderBoard()
    {
        KGGoogleGamesAchievements.ShowAchievementView();
    }

    public static void ActionAchievement(string id)
    {
        KGGoogleGamesAchievements.Unlock(id);
    }

    /// <summary>
    /// 연결되어진 플랫폼에 맞는 코드
    /// </summary>
    public static LoginCode GetPlatformType()
    {
        // LoginCode.End means there is no login; GetState compares against it.
        if (LoginInfo != null)
            return LoginInfo.IdpCode;

        return LoginCode.End;
    }

    /// <summary>
    /// 상태
    /// </summary>
    public static ConnectState GetState(LoginCode type)
    {
        // State is reported only for the IdP of the stored login, and any other code gets
        // UNDEFINED; with no login GetPlatformType gives End, so GetState(End) returns State.
        if (type == GetPlatformType())
            return State;

        return ConnectState.UNDEFINED;
    }

    public static string GetAccessToken()
    {
        if (LoginInfo != null)
            return LoginInfo.Token;

        return null;
    }

    public static string GetId()
    {
        if (LoginInfo != null)
        {
            // GameCenter logins use the IdP's own user id; the others use the player id stored in
            // LoginInfo.
            if (LoginInfo.IdpCode == LoginCode.GameCenter)
                return LoginInfo.IdpInfo.idpUserId;
            else
                return LoginInfo.Id;
        }

        return null;
    }

    public static void RefreshConnectState()
    {
        // Resyncs State from the SDK session flag without touching LoginInfo.
        if (KGSession.isLoggedIn)
            State = ConnectState.CONNECTED;
        else
            State = ConnectState.UNDEFINED;
    }

    public static long GetServiceUserID()
    {
        long serviceUserId = 0;
        // The ?. keeps this from throwing when LoginInfo is null, and the cast gives null for
        // other profile types.
        var idpProfile = LoginInfo?.IdpInfo as KGKakaoProfile;

        // Only a profile whose idpCode equals KGIdpCodeString.Kakao, and whose cast succeeded,
        // yields a service user id; every other case returns 0.
        if ((LoginInfo != null) && (LoginInfo.IdpInfo.idpCode.Equals(KGIdpCodeString.Kakao)) && (idpProfile != null))
        {
            serviceUserId = idpProfile.serviceUserId;
        }

        return serviceUserId;
    }
}
