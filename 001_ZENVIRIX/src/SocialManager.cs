/*
 * Coordinates the game's social sign-in as one persistent singleton. It builds four provider
 * objects (China, Facebook, guest, Game Center) and a login-settings object, and initializes them
 * one after another in a coroutine; Google Play and Kakao go through MidavexHelper instead.
 * Initialize must run first, and StartAutoLogin waits on IsInitialize before connecting the
 * providers that the stored settings mark as automatic. Results leave through public Action
 * fields, most of which are cleared after use, while isLoginFailed carries a failure across the
 * steps of an auto-login. Account linking asks the server whether a provider id is already in use,
 * then either links it to the current account or offers to load the other account and restart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Pelvedex;

public class SocialManager : UnitySingletonPersistent<SocialManager> {
    private const string FACEBOOK_PICTURE_URL = "http://graph.facebook.com/{0}/picture?width=60&height=60";
    /// <summary>
    /// PlayerPrefs key holding 1 or 0 for the region flag as last recorded; the default of -1 read
    /// in checkCurKorea means nothing has been stored yet.
    /// </summary>
    private const string PREVIOUS_KOREA = "PreviousKorea";

    /// <summary>
    /// Reads false until RequireLogin exists, which only happens inside initializeSocialBase.
    /// </summary>
    public bool IsAutoLogin
    {
        get
        {
            if(RequireLogin != null)
                return RequireLogin.IsAutoLogin;

            return false;
        }
    }
    public bool IsLoginFailed { get { return isLoginFailed; } }
    public bool IsInitialize { get; private set; }
    public SocialRequireLogin RequireLogin { get; private set; }

    /// <summary>
    /// InitializeCallback fires once, either at once when setup has already finished or at the end
    /// of onInitializeSocialBase, and is then nulled so a later Initialize does not repeat it.
    /// </summary>
    public Action InitializeCallback = null;
    public Action SuccessAutoLoginCallback = null;
    public Action SuccessLoginCallback = null;
    public Action LoginLoadOkCallback = null;
    /// <summary>
    /// ClearCallback does not reset LoadAccountFinishCallback or CheckInUseCallback, so these two
    /// stay set across login attempts until a caller replaces them.
    /// </summary>
    public Action LoadAccountFinishCallback = null;
    public Action CheckInUseCallback = null;
    public Action FailLoginCallback = null;

    /// <summary>
    /// Set when a non-Facebook ConnectSocial ends unconnected, and reset by Initialize and by any
    /// successful connect; StartAutoLogin reads it to skip its later steps.
    /// </summary>
    private bool isLoginFailed = false;
    
    /// <summary>
    /// These stay null until initializeSocialBase runs; members that dereference them without a
    /// check depend on that having happened.
    /// </summary>
    private SocialBase gamecenterLogin = null;
    private SocialBase chinaLogin = null;
    private SocialBase facebookLogin = null;
    private SocialBase guestLogin = null;

    private int poolLimit = 50;
    private Dictionary<string, Texture2D> picturePool = new Dictionary<string, Texture2D>();

    /// <summary>
    /// Clears the failure flag, then either delivers the pending InitializeCallback at once when
    /// setup already finished, or asks MidavexHelper to initialize and continues in
    /// initializeSocialBase.
    /// </summary>
    public void Initialize()
    {
        isLoginFailed = false;

        if (IsInitialize)
        {
            if(InitializeCallback != null)
            {
                InitializeCallback();
                InitializeCallback = null;
            }
        }
        else
        {
            MidavexHelper.Initialze(initializeSocialBase);
        }
    }

    /// <summary>
    /// Creates only the missing objects, so after Restart resets IsInitialize a repeat setup reuses
    /// the existing instances and their state before starting the init coroutine.
    /// </summary>
    private void initializeSocialBase()
    {
        if (RequireLogin == null)
            RequireLogin = new SocialRequireLogin();

        if (chinaLogin == null)
            chinaLogin = new SocialChina();

        if(facebookLogin == null)
            facebookLogin = new SocialFacebook();

        if (guestLogin == null)
            guestLogin = new SocialGuest();

        if (gamecenterLogin == null)
            gamecenterLogin = new SocialGameCenter();

        StartCoroutine(onInitializeSocialBase());
    }

    /// <summary>
    /// Disconnects everything when the stored region differs from the current one. Example: stored
    /// 1 and current IsKorea false gives isKorea true; curKorea is true because the two differ, so
    /// all providers disconnect and 0 is stored. With the default -1 nothing happens, because the
    /// check needs previousKorea &gt;= 0.
    /// </summary>
    private void checkCurKorea()
    {
        int previousKorea = PlayerPrefs.GetInt(PREVIOUS_KOREA, -1);
        bool isKorea = (previousKorea == 1) ? true : false;
        bool curKorea = isKorea == Singleton<OptionInfo>.I.IsKorea ? false : true;

        if (previousKorea >= 0 && curKorea)
        {
            // RequireLoginSetting is passed as the callback, so the login settings are loaded
            // again after every provider has been disconnected.
            DisconnectAll(RequireLogin.RequireLoginSetting);
            PlayerPrefs.SetInt(PREVIOUS_KOREA, Singleton<OptionInfo>.I.IsKorea ? 1 : 0);
        }
    }

    /// <summary>
    /// Settings are loaded before the providers start. Each yield waits for the previous provider's
    /// Initialize coroutine to finish, so they run strictly in sequence. The region check comes
    /// after, because DisconnectAll touches every provider.
    /// </summary>
    private IEnumerator onInitializeSocialBase()
    {
        UIManager.I.ShowLoadingView();
        RequireLogin.RequireLoginSetting();

        yield return StartCoroutine(chinaLogin.Initialize());
        yield return StartCoroutine(facebookLogin.Initialize());
        yield return StartCoroutine(guestLogin.Initialize());
        yield return StartCoroutine(gamecenterLogin.Initialize());

        checkCurKorea();

        if (InitializeCallback != null)
        {
            InitializeCallback();
            InitializeCallback = null;
        }

        // Set after InitializeCallback has run, so that callback still sees IsInitialize as false.
        IsInitialize = true;
        UIManager.I.HideLoadingView();
    }

    /// <summary>
    /// Polls once per frame until setup is complete. In Korea, Google game services are connected
    /// only for a Kakao platform that is not yet connected; elsewhere Google Play goes through
    /// ConnectSocial, which can set isLoginFailed. Example: if Google Play fails, the Facebook
    /// step, the guest step and the success callback are all skipped, but the callbacks are still
    /// cleared and the loading view is hidden.
    /// </summary>
    public IEnumerator StartAutoLogin() 
    {
        while(!IsInitialize)
            yield return null;

        UIManager.I.ShowLoadingView();

        if (Singleton<OptionInfo>.I.IsKorea)
        {
            if (MidavexHelper.GetPlatformType() == LoginCode.Kakao
                && MidavexHelper.GetGoogleGameState() != ConnectState.CONNECTED)
            {
                yield return StartCoroutine(MidavexHelper.ConnectGooglegame());
            }
        }
        else
        {
            if (MidavexHelper.GetState(LoginCode.GooglePlay) != ConnectState.CONNECTED)
            {
                yield return StartCoroutine(ConnectSocial(LoginCode.GooglePlay));
            }
        }

        if (RequireLogin.IsAutoFacebook && !isLoginFailed)
        {
            yield return StartCoroutine(ConnectSocial(LoginCode.Facebook));
        }

        if (RequireLogin.IsAutoGuest && !isLoginFailed)
        {
            yield return StartCoroutine(ConnectSocial(LoginCode.Guest));
        }

        if (SuccessAutoLoginCallback != null && !isLoginFailed)
            SuccessAutoLoginCallback();

        ClearCallback();
        UIManager.I.HideLoadingView();
    }

    // 사용자 요청으로 설정에 들어갔을 때 예약, 연동 상태 확인 first 구현
    public IEnumerator StartConnectChaging(LoginCode code)
    {
        // Game Center, Facebook and China go through the in-use check; Kakao goes to the helper's
        // IdP change; any other code does nothing.
        switch(code)
        {
            case LoginCode.GameCenter:
            case LoginCode.Facebook:
            case LoginCode.China:
                yield return StartCoroutine(StartCheckInUse(code));
                break;

            case LoginCode.Kakao:
                yield return StartCoroutine(MidavexHelper.ConnectIdpChaging(LoginCode.Kakao));
                break;
        }
    }

    // 연동 절차
    public IEnumerator ConnectSocial(LoginCode code)
    {
        // Connection is tried only from UNDEFINED, DISCONNECTED or CANCEL, so a provider in any
        // other state goes straight to the result check. For the four provider objects, the
        // connect outcome is stored as the auto-login flag, so a failed attempt also clears that
        // flag.
        UIManager.I.ShowLoadingView();
        // 연동 한번 시도 했으면 하지 않도록.
        ConnectState state = GetSocialState(code);
        var e = new Hwal2Exception();
        if(state == ConnectState.UNDEFINED || state == ConnectState.DISCONNECTED || state == ConnectState.CANCEL)
        {
            switch (code)
            {
                case LoginCode.GooglePlay:
                    yield return StartCoroutine(MidavexHelper.Connect(LoginCode.GooglePlay, null));

                    break;

                case LoginCode.GameCenter:
                    yield return StartCoroutine(gamecenterLogin.Connect(null));
                    RequireLogin.SetAutoGamecenter(gamecenterLogin.IsConnect);

                    break;

                case LoginCode.China:
                    yield return StartCoroutine(chinaLogin.Connect(null));
                    RequireLogin.SetAutoChina(chinaLogin.IsConnect);

                    break;

                case LoginCode.Kakao:
                    yield return StartCoroutine(MidavexHelper.Connect(LoginCode.Kakao, null));

                    if (MidavexHelper.GetState(LoginCode.Kakao) == ConnectState.CONNECTED)
                        yield return StartCoroutine(MidavexHelper.ConnectGooglegame());

                    break;

                // Connects through the helper's Guest code, while GetSocialState later reads the
                // helper's KakaoGuest state for the result.
                case LoginCode.KakaoGuest:
                    yield return StartCoroutine(MidavexHelper.Connect(LoginCode.Guest, null));

                    break;

                case LoginCode.Facebook:
                    yield return StartCoroutine(facebookLogin.Connect(null));
                    // The ID token requested here is what GetAccessToken(true) returns, and the
                    // Facebook linking calls need it.
                    yield return StartCoroutine(facebookLogin.RequestIDToken(null));
                    RequireLogin.SetAutoFacebook(facebookLogin.IsConnect);

                    break;

                case LoginCode.Guest:
                    yield return StartCoroutine(guestLogin.Connect(null));
                    RequireLogin.SetAutoGuest(guestLogin.IsConnect);
                    break;
            }
        }

        // The state is read again after the attempt. A failed Facebook connect fires
        // FailLoginCallback but leaves isLoginFailed alone, so StartAutoLogin still goes on to the
        // guest step.
        state = GetSocialState(code);
        if (state == ConnectState.CONNECTED)
        {
            isLoginFailed = false;
            if (SuccessLoginCallback != null)
                SuccessLoginCallback();
        }
        else
        {
            if (code != LoginCode.Facebook)
                isLoginFailed = true;

            if (FailLoginCallback != null)
                FailLoginCallback();
        }

        UIManager.I.HideLoadingView();
    }

    /// <summary>
    /// The auto flag is cleared even when the provider object does not exist, but RequireLogin is
    /// dereferenced without a check, so initializeSocialBase must have run; the same holds for the
    /// Facebook and guest versions below.
    /// </summary>
    public void DisConnectGamecenter(Action callback = null)
    {
        if(gamecenterLogin != null)
            gamecenterLogin.Disconnect(callback);

        RequireLogin.SetAutoGamecenter(false);
    }

    public void DisconnectFacebook(Action callback = null)
    {
        if(facebookLogin != null)
            facebookLogin.Disconnect(callback);

        RequireLogin.SetAutoFacebook(false);
    }

    public void DisconnectGuest(Action callback = null)
    {
        if(guestLogin != null)
            guestLogin.Disconnect(callback);

        RequireLogin.SetAutoGuest(false);
    }

    /// <summary>
    /// Calls the China provider's own Disconnect and keeps the auto flag, unlike DisconnectChina,
    /// which only marks the local state DISCONNECTED and clears the flag.
    /// </summary>
    public void DisconnectChinaSDK()
    {
        if(chinaLogin != null)
            chinaLogin.Disconnect(null);
    }

    public void DisconnectChina()
    {
        if(chinaLogin != null)
             chinaLogin.SetState(ConnectState.DISCONNECTED);

        RequireLogin.SetAutoChina(false);
    }

    /// <summary>
    /// Disconnects each provider and clears its auto flag, then the helper-managed login and Google
    /// game services. The callback runs synchronously at the end; the provider Disconnect calls
    /// receive no callback.
    /// </summary>
    public void DisconnectAll(Action callback = null)
    {
        DisConnectGamecenter();
        DisconnectFacebook();
        DisconnectChina();
        DisconnectGuest();

        MidavexHelper.Disconnect();
        MidavexHelper.DisconnectGooglegame();

        if (callback != null)
            callback();
    }

    public string GetID(LoginCode code)
    {
        switch(code)
        {
            case LoginCode.GameCenter:
                return gamecenterLogin.GetID();

            case LoginCode.Facebook:
                return facebookLogin.GetID();

            case LoginCode.China:
                return chinaLogin.GetID();

            case LoginCode.Guest:
                return guestLogin.GetID();

            // Kakao, GooglePlay, KakaoGuest and any other code all return the helper's single id.
            default:
                return MidavexHelper.GetId();
        }
    }

    /// <summary>
    /// Checks in a fixed priority: guest, Game Center, China, Facebook, then the helper. Example:
    /// with both the guest and Facebook flags set, the guest id wins. GetConnectIdpType uses the
    /// same order, so the id and type sent together to the server refer to the same provider.
    /// </summary>
    public string GetConnectIdpId()
    {
        if (RequireLogin.IsAutoGuest)
            return GetID(LoginCode.Guest);

        if (RequireLogin.IsAutoGameCenter)
            return GetID(LoginCode.GameCenter);

        if (RequireLogin.IsAutoChina)
            return GetID(LoginCode.China);

        if (RequireLogin.IsAutoFacebook)
            return GetID(LoginCode.Facebook);

        return GetID(LoginCode.Kakao);
    }

    public LoginCode GetConnectIdpType()
    {
        if (RequireLogin.IsAutoGuest)
        {
            return guestLogin.Platform;
        }

        if (RequireLogin.IsAutoGameCenter)
        {
            return gamecenterLogin.Platform;
        }

        if (RequireLogin.IsAutoChina)
        {
            return chinaLogin.Platform;
        }

        if (RequireLogin.IsAutoFacebook)
        {
            return facebookLogin.Platform;
        }

        return MidavexHelper.GetPlatformType();
    }

    /// <summary>
    /// Codes not listed keep the Guest default; China maps to Wechat, GooglePlay to GooglePlus, and
    /// both Kakao codes map to Kakao.
    /// </summary>
    public PlatformType GetServerPlatformType()
    {
        LoginCode preLoginCode = GetConnectIdpType();
        PlatformType loginType = PlatformType.Guest;

        switch(preLoginCode)
        {
            case LoginCode.GameCenter:
                loginType = PlatformType.GameCenter;
                break;

            case LoginCode.GooglePlay:
                loginType = PlatformType.GooglePlus;
                break;

            case LoginCode.Kakao:
            case LoginCode.KakaoGuest:
                loginType = PlatformType.Kakao;
                break;

            case LoginCode.Guest:
                loginType = PlatformType.Guest;
                break;

            case LoginCode.China:
                loginType = PlatformType.Wechat;
                break;

            case LoginCode.Facebook:
                loginType = PlatformType.Facebook;
                break;
        }

        return loginType;
    }

    /// <summary>
    /// Returns UNDEFINED before setup. On Android in Korea it reads the current IdP's state, and
    /// elsewhere on Android Google Play's. On iOS it takes Game Center if flagged, then Facebook,
    /// then guest. Other runtimes read the guest state.
    /// </summary>
    public ConnectState GetIdpPlatformState()
    {
        ConnectState state = ConnectState.UNDEFINED;
        
        if(IsInitialize)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Singleton<OptionInfo>.I.IsKorea)
                {
                    state = GetSocialState(GetConnectIdpType());
                }
                else
                {
                    state = GetSocialState(LoginCode.GooglePlay);
                }
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (RequireLogin.IsAutoGameCenter)
                {
                    state = GetSocialState(LoginCode.GameCenter);
                }
                else if (RequireLogin.IsAutoFacebook)
                {
                    state = GetSocialState(LoginCode.Facebook);
                }
                else
                {
                    state = GetSocialState(LoginCode.Guest);
                }
            }
            else
            {
                state = GetSocialState(LoginCode.Guest);
            }
        }

        return state;
    }

    /// <summary>
    /// Only Android and iOS map to a main platform; other runtimes stay UNDEFINED even after setup.
    /// </summary>
    public ConnectState GetMainPlatformState()
    {
        ConnectState state = ConnectState.UNDEFINED;

        if (IsInitialize)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                state = GetSocialState(LoginCode.GooglePlay);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                state = GetSocialState(LoginCode.GameCenter);
            }
        }

        return state;
    }

    public ConnectState GetSocialState(LoginCode code)
    {
        switch(code)
        {
            case LoginCode.GameCenter:
                return gamecenterLogin.GetState();

            case LoginCode.Facebook:
                return facebookLogin.GetState();

            case LoginCode.China:
                return chinaLogin.GetState();

            case LoginCode.Guest:
                return guestLogin.GetState();

            case LoginCode.Kakao:
                return MidavexHelper.GetState(LoginCode.Kakao);

            // In Korea this reports the Google game services connection rather than the helper's
            // GooglePlay login state.
            case LoginCode.GooglePlay:
                if (Singleton<OptionInfo>.I.IsKorea)
                    return MidavexHelper.GetGoogleGameState();
                else
                    return MidavexHelper.GetState(LoginCode.GooglePlay);

            case LoginCode.KakaoGuest:
                return MidavexHelper.GetState(LoginCode.KakaoGuest);
        }

        return ConnectState.UNDEFINED;
    }

    /// <summary>
    /// The null checks let this run before setup; the helper's state is refreshed last.
    /// </summary>
    public void RefreshConnectState()
    {
        if (guestLogin != null)
            guestLogin.RefreshConnectState();

        if (gamecenterLogin != null)
            gamecenterLogin.RefreshConnectState();

        if (facebookLogin != null)
            facebookLogin.RefreshConnectState();

        if (chinaLogin != null)
            chinaLogin.RefreshConnectState();

        if(facebookLogin != null)
            facebookLogin.RefreshConnectState();

        MidavexHelper.RefreshConnectState();
    }

    /// <summary>
    /// With true this returns the Facebook ID token fetched in ConnectSocial, not a helper access
    /// token.
    /// </summary>
    public string GetAccessToken(bool isFacebook = false)
    {
        if (isFacebook)
            return facebookLogin.GetIDToken();

        return MidavexHelper.GetAccessToken();
    }

    public U8LoginResult GetChinaLoginData()
    {
        if (RequireLogin.IsAutoChina)
        {
            // The cast holds because initializeSocialBase always creates chinaLogin as
            // SocialChina; the method returns null whenever China is not the auto-login provider.
            return (chinaLogin as SocialChina).LoginData;
        }

        return null;
    }

    public string GetKakaoUserId()
    {
        string id = UnitySingletonPersistent<SocialManager>.I.GetID(UnitySingletonPersistent<SocialManager>.I.GetConnectIdpType());
        // A zero service user id means none, and the plain id is returned. Example: id "abc" with
        // service user id 42 gives "abc$42".
        long serviceUserID = MidavexHelper.GetServiceUserID();
        if (serviceUserID != 0)
            id = string.Format(id + "${0}", serviceUserID);

        return id;
    }

    /// <summary>
    /// InitializeCallback, LoadAccountFinishCallback and CheckInUseCallback are left untouched.
    /// </summary>
    private void ClearCallback()
    {
        SuccessAutoLoginCallback = null;
        FailLoginCallback = null;
        LoginLoadOkCallback = null;
        SuccessLoginCallback = null;
    }

    /// <summary>
    /// When joined to the auth server, it leaves first. On an error it shows a popup and does not
    /// restart; otherwise it resets IsInitialize, drops the cached certificate and restarts the
    /// app. When not joined, it resets the same state, tears down audio and loads the CI scene.
    /// Clearing IsInitialize makes the next Initialize run the full setup again.
    /// </summary>
    public void Restart()
    {
        if (AuthRpcHelper.IsJoin)
        {
            AuthRpcHelper.Leave((e) =>
            {
                if (e != null)
                    RpcExceptionHandling.ShowCommonPopup(e);
                else
                {
                    IsInitialize = false;
                    Cache.Me.recentCertificate = null;
                    NetworkExceptionPolicyUtil.RestartApplication();
                }
            });
        }
        else
        {
            IsInitialize = false;
            Cache.Me.recentCertificate = null;
            FmodAudioController.Instance.Alldestory();
            UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.CI);
        }
    }
    
    public void ShowOTPInputPopup(Action closeCallback)
    {
        var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_LabelMessageInput) as Popup_LabelMessageInput;
        popup.SetTitle(LocalSwitch.GetLocalUIString(1358));
        popup.SetDesc(LocalSwitch.GetLocalUIString(1363));
        // The text the player enters is passed to linkWithOtp.
        popup.SetConfirmAction(linkWithOtp);
        popup.SetCloseAction(()=>
        {
            if(closeCallback != null)
                closeCallback();
            
            return true;
        });
        popup.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Reset);
        popup.SetSubLabel(LocalSwitch.GetLocalUIString(1637));
    }

    public void GetOtp(Action<OtpInfo> callback)
    {
        // On an error only the popup appears and the callback is not called.
        SocialRpcHelper.GetOtpLinking((result, e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
            else if(callback != null)
            {
                callback(result);
            }
        });
    }
    
    /// <summary>
    /// Sends the current IdP's id and server platform type with the OTP. A true result restarts so
    /// the linked account loads, false shows a toast, and an error shows a popup.
    /// </summary>
    private void linkWithOtp(string otp)
    {
        var id = GetConnectIdpId();
        var platformType = GetServerPlatformType();

        SocialRpcHelper.LinkWithOtp(id, platformType, otp, (result, e) =>
        {
            if (e == null)
            {
                if (result)
                {
                    Restart();
                }
                else
                {
                    SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalUIString(1457), null);    
                }
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    // 연동 가시성 확인, 로컬에 저장된 연동 목록을 가지고 목록을 생성 할 수 있는 능력이 없으므로 서버 통신 사용.
    public IEnumerator StartCheckInUse(LoginCode type)
    {
        // Without a cached certificate the coroutine ends with no callbacks at all.
        if (Cache.Me.recentCertificate == null)
            yield break;

        yield return StartCoroutine(ConnectSocial(type));
        // An unconnected provider reports finished at once; a connected one issues a server lookup
        // whose outcome arrives in FindRpcCallback. CheckInUseCallback fires after either branch
        // and can fire again from CheckInUseNoCallback.
        if (GetSocialState(type) == ConnectState.CONNECTED)
        {
            CheckInUse(type);
        }
        else
        {
            if (LoadAccountFinishCallback != null)
                LoadAccountFinishCallback();
        }

        if (CheckInUseCallback != null)
        {
            CheckInUseCallback();
        }
    }

    /// <summary>
    /// Only Game Center, China and Facebook send a lookup; other types send nothing, so no result
    /// callback ever follows.
    /// </summary>
    public void CheckInUse(LoginCode type)
    {
        string id = GetID(type);
        if (type == LoginCode.GameCenter)
        {
            SocialRpcHelper.FindIOSGameCenterId(id, FindRpcCallback);
        }
        else if (type == LoginCode.China)
        {
            SocialRpcHelper.FindChinaId(id, FindRpcCallback);
        }
        else if (type == LoginCode.Facebook)
        {
            SocialRpcHelper.FindFacebookId(id, FindRpcCallback);
        }
    }

    /// <summary>
    /// An error is treated like the player declining: the provider is disconnected and the finish
    /// callbacks fire. An id already in use asks the player what to do; a free id is linked to the
    /// current account.
    /// </summary>
    private void FindRpcCallback(LoginCode type, bool beInUse, Exception e)
    {
        if (e != null)
        {
            RpcExceptionHandling.ShowCommonPopup(e);
            CheckInUseNoCallback(type);
        }
        else
        {
            if (beInUse)
                OnShowAccountLoadPopup(type);
            else
            {
                if (type == LoginCode.GameCenter)
                    onCreateGamecenterLiking();
                else if (type == LoginCode.China)
                    onCreateWechatLiking();
                else if (type == LoginCode.Facebook)
                    onCreateFacebookLiking();
            }
        }
    }

    /// <summary>
    /// Links the Facebook id and ID token to the account id from the cached certificate; on failure
    /// the Facebook connection is undone. Unlike the Game Center and WeChat paths, the guest login
    /// is kept on success.
    /// </summary>
    private void onCreateFacebookLiking()
    {
        var accountId = Cache.Me.recentCertificate.AccountId;
        var id = GetID(LoginCode.Facebook);
        var token = GetAccessToken(true);
        SocialRpcHelper.CreateFacebookLinking(id, token, accountId, (e) =>
        {
            if (e != null)
            {
                CheckInUseNoCallback(LoginCode.Facebook);
                RpcExceptionHandling.ShowCommonPopup(e);
            }
            else if (LoadAccountFinishCallback != null)
            {
                LoadAccountFinishCallback();
            }
        });
    }

    /// <summary>
    /// On success, disconnecting guest clears the flag that GetConnectIdpId and GetConnectIdpType
    /// check first, so those lookups move past guest.
    /// </summary>
    private void onCreateGamecenterLiking()
    {
        var verificationResult = IOSHelper.GameCenterVerificationResult;
        SocialRpcHelper.ConnectIOSGameCenterToAccount(verificationResult.playerID, verificationResult.publicKeyUrl, verificationResult.bundleID
                                                      ,verificationResult.signature, verificationResult.salt, verificationResult.timestamp, true, (e) =>
        {
            if (e != null)
            {
                // 동시에 여러가지 연동이 되지 않도록 적용.
                CheckInUseNoCallback(LoginCode.GameCenter);
                RpcExceptionHandling.ShowCommonPopup(e);
            }
            else
            {
                DisconnectGuest();

                if (LoadAccountFinishCallback != null)
                {
                    LoadAccountFinishCallback();
                }
            }
        });
    }
    
    private void onCreateWechatLiking()
    {
        var wechatId = GetID(LoginCode.China);
        SocialRpcHelper.ConnectChinaToAccount(wechatId, true, (e) =>
        {
            if (e != null)
            {
                // 동시에 여러가지 연동이 되지 않도록 적용.
                CheckInUseNoCallback(LoginCode.China);
                RpcExceptionHandling.ShowCommonPopup(e);
            }
            else
            {
                DisconnectGuest();

                if (LoadAccountFinishCallback != null)
                {
                    LoadAccountFinishCallback();
                }
            }
        });
    }

    /// <summary>
    /// Appends a second localized text after a blank line for Game Center or Kakao. String.Format
    /// gives any {0} in the text the enum name of type, such as "Facebook".
    /// </summary>
    public void OnShowAccountLoadPopup(LoginCode type, Action yesCallback, Action noCallback)
    {
        string message = LocalSwitch.GetLocalUIString(1183);
        if (type == LoginCode.GameCenter || type == LoginCode.Kakao)
        {
            message = message + "\n\n" + LocalSwitch.GetLocalUIString(1184);
        }


        Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(178), String.Format(message, type),
                                                  E_BUTTONSTYLE.BUTTON_LOAD, E_LABELSTYLE.LABEL_ONLY, yesCallback,
                                                  noCallback);
    }

    private void OnShowAccountLoadPopup(LoginCode type)
    {
        OnShowAccountLoadPopup(type, () =>
        {
            // 데이터 로드,
            CheckInUseYesCallback(type);
        }, () =>
        {
            // 게스트로 계속
            CheckInUseNoCallback(type);
        });
    }

    /// <summary>
    /// Game Center and China reload by disconnecting the other providers and restarting, Facebook
    /// links on the server, and other types are ignored.
    /// </summary>
    private void CheckInUseYesCallback(LoginCode type)
    {
        if (type == LoginCode.GameCenter || type == LoginCode.China)
        {
            CheckInUseYesCallbackOthers(type);
        }
        else if (type == LoginCode.Facebook)
        {
            CheckInUseYesCallbackFacebook();
        }
    }

    /// <summary>
    /// Sends the current IdP's id and type with the Facebook id and token. Success restarts; an
    /// error undoes the Facebook connection. ClearCallback runs right after the request is issued.
    /// </summary>
    private void CheckInUseYesCallbackFacebook()
    {
        // 로그인시전
        var id = GetConnectIdpId();
        var platformType = GetServerPlatformType();
        var fbId = GetID(LoginCode.Facebook);
        var fbAccessToken = GetAccessToken(true);
        SocialRpcHelper.LinkWithFacebook(id, platformType, fbId, fbAccessToken, (e) =>
        {
            if (e != null)
            {
                CheckInUseNoCallback(LoginCode.Facebook);
                RpcExceptionHandling.ShowCommonPopup(e);
            }
            else
            {
                Restart();
            }
        });
        ClearCallback();
    }

    /// <summary>
    /// Disconnects every provider except the chosen one, then restarts, so the next login resolves
    /// to the chosen provider. Callers pass only Game Center or China here, so guest is always
    /// disconnected.
    /// </summary>
    private void CheckInUseYesCallbackOthers(LoginCode type)
    {
        // 재로그인
        if (type != LoginCode.Facebook)
            DisconnectFacebook();

        if (type != LoginCode.GameCenter)
            DisConnectGamecenter();

        if (type != LoginCode.China)
            DisconnectChina();

        if (type != LoginCode.Guest)
            DisconnectGuest();

        Restart();
    }

    /// <summary>
    /// Undoes only the named provider's connection, then fires both finish callbacks.
    /// </summary>
    private void CheckInUseNoCallback(LoginCode type)
    {
        if (type == LoginCode.Facebook)
            DisconnectFacebook();
        else if (type == LoginCode.GameCenter)
            DisConnectGamecenter();
        else if (type == LoginCode.China)
            DisconnectChina();

        if (LoadAccountFinishCallback != null)
        {
            LoadAccountFinishCallback();
        }

        if (CheckInUseCallback != null)
        {
            CheckInUseCallback();
        }
    }

    /// <summary>
    /// Has no effect before setup has finished.
    /// </summary>
    public void FacebookActivateApp()
    {
        if (IsInitialize)
            StartCoroutine(facebookLogin.Initialize());
    }

    /// <summary>
    /// Logs the purchase to Facebook with the purchase id under a custom parameter key; nothing is
    /// logged before setup.
    /// </summary>
    public void FacebookPurchase(float price, string currencyCode, string purchaseID)
    {
        if (IsInitialize)
        {
            var d = new Dictionary<string, object>();
            d["mygame_packagename"] = purchaseID;
            Facebook.Unity.FB.LogPurchase(price, currencyCode, d);
        }
    }
}
