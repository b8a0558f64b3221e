/*
 * Login screen dialog. Showing it creates a SocialViewContext state machine, which moves through
 * agreement, social login and tap-to-start states, while this view owns the buttons and the login
 * callbacks. A manual login stores the chosen provider in idpCode, logs in to the lobby server,
 * then connects the provider, and on success hands over to
 * ServerLoginController.LoginSelectControll. A failure clears the cached certificate and sends the
 * state machine to either CheckEmulator (auto login) or SocialLogin (manual). Callbacks are
 * registered on the SocialManager singleton and on the ServerLoginController component, so OnClose
 * unhooks them all.
 */
using UnityEngine;
using System;


public class SocialConnectView : BaseDialog 
{
    private enum Connect_State { Agreement, SocialLogin, Notice, ShowAd, ServerConnect , Logo }
    
    [SerializeField]
    private GameObject PELVEDEXLogo;
    [SerializeField]
    private UIButton		GuestBtn;
    [SerializeField]
    private UIButton        KakaoBtn;
    [SerializeField]
    private UIButton        OTPBtn;
    [SerializeField]
    private UIButton        FacebookLinkBtn;
    [SerializeField]
    private UIButton        WechatBtn;
    [SerializeField]
    private UIButton        QQBtn;
    [SerializeField]
    private UIButton        GameCenterBtn;
    [SerializeField]
    private UIButton        FacebookBtn;
    [SerializeField]
    private UILabel         FacebookLabel;
    
    [SerializeField]
    private UILabel CopyrightLabel;
   
    /// <summary>
    /// These are two alternative panels: SetButton shows TouchScreen for tap-to-start or
    /// ConnectButton for the provider buttons, and the null checks let either one be absent.
    /// </summary>
    public GameObject TouchScreen;
    public GameObject ConnectButton;

    public UILabel versionLabel; 
  
    /// <summary>
    /// Stays true until a login button or guest login is used; SocialLoginFailCallback reads it to
    /// decide where the state machine goes after a failure.
    /// </summary>
    private bool autoLogin = true;

    private GameObject loadingBG;
    UITexture loadingTexture;
    public string BackImagePath = "sa";

    /*
	 * Life Cycle
	*/
	public override EPopUpType Type
	{
		get{ return EPopUpType.SocialConnectView; }
	}
	
	public override void Show()
	{
		// Initialize runs after base.Show on every show, so reopening the dialog resets autoLogin
		// and restarts the state machine from Agreement.
		base.Show();

        Initialize();
	}
	
	public override void OnClose()
	{
        // These callbacks point back at this dialog, so they are cleared here to keep
        // SocialManager from calling it after it closes.
        UnitySingletonPersistent<SocialManager>.I.SuccessLoginCallback = null;
        UnitySingletonPersistent<SocialManager>.I.FailLoginCallback = null;
        UnitySingletonPersistent<SocialManager>.I.LoadAccountFinishCallback = null;

        // The controller's callbacks target this view and the state machine, so they are dropped
        // as well.
        serverLoginController.FailServerLoginCallback = null;
        serverLoginController.SuccessServerLoginCallback = null;
        serverLoginController.FailAuthenticateCallback = null;
        serverLoginController.WithdrawalUserFailCallback = null;
        serverLoginController.WithdrawalUserOkCallback = null;
        serverLoginController.WithdrawalUserCancelCallback = null;

        GameObjectAllocator.Destroy(loadingBG, true);
        base.OnHide();
	}

    /* Method */ 

    void Initialize()
    {
        autoLogin = true;

        // Both panels stay hidden until a state calls SetButton.
        HideButton();

        // AddMissingComponent reuses an existing component, so this is the same controller that
        // SocialViewContext.GetServerLoginController returns.
        serverLoginController = NGUITools.AddMissingComponent<ServerLoginController>(gameObject);

        string lblVersion = AppConfig.DisplayVersion(UnitySingletonPersistent<PatchManager>.Instance.Version);  
        versionLabel.text = lblVersion;

        socialViewContext= NGUITools.AddMissingComponent<SocialViewContext>(gameObject);
        // The context must know this view before StartState, because every state reaches the
        // buttons and login methods through it.
        socialViewContext.SetSocialConnectView(this);
        // StartState schedules Agreement for the next frame, not immediately.
        socialViewContext.StartState();

        CopyrightLabel.text = "Copyright @ 2017 Example Games Studio. All Rights Reserved";
    }

    public void OnTouchButton()
    {
        // Taps are passed to the context's TouchCallback, which the touch stand-by state
        // registers.
        socialViewContext.OnTouch();
    }

    public void OnKakaoConnectBtn()
    {
        // idpCode must be set before ManualLogin, because StartSocialLogin reads it only after the
        // server login succeeds.
        idpCode = LoginCode.Kakao;
        ManualLogin();
    }

    public void OnGameCenterConnectBtn()
    {
        idpCode = LoginCode.GameCenter;
        ManualLogin();
    }

    public void OnFacebookConnectBtn()
    {
        idpCode = LoginCode.Facebook;
        ManualLogin();
    }

    public void OnGuestConnectBtn()
    {
        // Guest login needs confirmation: GuestLogin is handed to the OK/Cancel popup as its
        // callback instead of being called here.
        Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(178),LocalSwitch.GetLocalUIString(1521),E_BUTTONSTYLE.BUTTON_OKCANCEL, E_LABELSTYLE.LABEL_ONLY, GuestLogin, null);
        
    }

    public void OnFacebookLinkedBtn()
    {
        // Linking hides both panels. AccountLoadFinishCallback later calls SetButton(false), which
        // brings back the touch screen and the link buttons with refreshed state.
        HideButton();
        UnitySingletonPersistent<SocialManager>.I.LoadAccountFinishCallback = AccountLoadFinishCallback;
        StartCoroutine(UnitySingletonPersistent<SocialManager>.I.StartCheckInUse(LoginCode.Facebook));
    }

    public void OnOTPLinkedBtn()
    {
        HideButton();
        // The OTP popup ends with the same callback as the Facebook link.
        UnitySingletonPersistent<SocialManager>.I.ShowOTPInputPopup(AccountLoadFinishCallback);
    }

    /// <summary>
    /// 수동 로그인
    /// </summary>
    private void ManualLogin()
    {
        // Clearing autoLogin makes a later failure disconnect all providers and restart
        // SocialLogin, instead of taking the tap-to-start path.
        autoLogin = false;
        HideButton();
        StartLobbyServerLogin();
    }

    private void GuestLogin()
    {
        autoLogin = false;
        HideButton();
        // Korea uses KakaoGuest and other regions use Guest; SetButtonActive shows both through
        // the same GuestBtn.
        if (Singleton<OptionInfo>.I.IsKorea)
        {
            idpCode = LoginCode.KakaoGuest;
        }
        else
        {
            idpCode = LoginCode.Guest;
        }        

        StartLobbyServerLogin();
    }

    public void StartSocialLogin()
    {
        // The callbacks are assigned before StartCoroutine because the coroutine runs at once
        // until its first yield and could report a result immediately.
        UnitySingletonPersistent<SocialManager>.I.SuccessLoginCallback = SocialLoginSuccessCallback;
        UnitySingletonPersistent<SocialManager>.I.FailLoginCallback = SocialLoginFailCallback;
        StartCoroutine(UnitySingletonPersistent<SocialManager>.I.ConnectSocial(idpCode));
    }

    public void StartSocialAutoLogin()
    {
        // Auto login reports success through SuccessAutoLoginCallback and ignores idpCode; both
        // login paths end in SocialLoginSuccessCallback.
        UnitySingletonPersistent<SocialManager>.I.SuccessAutoLoginCallback = SocialLoginSuccessCallback;
        UnitySingletonPersistent<SocialManager>.I.FailLoginCallback = SocialLoginFailCallback;
        StartCoroutine(UnitySingletonPersistent<SocialManager>.I.StartAutoLogin());
    }
    

    private void StartLobbyServerLogin()
    {
        // Manual order: lobby server login comes first. Only its success leads to StartSocialLogin
        // connecting the provider, and a failure shows the error popup.
        serverLoginController.FailServerLoginCallback = GoToSocialLoginState;
        serverLoginController.SuccessServerLoginCallback = StartSocialLogin;
        serverLoginController.ServerLogin();
    }
     
    private void SocialLoginSuccessCallback()
    {
        // After the provider connects, an authentication or withdrawal failure shows the error
        // popup. A confirmed withdrawal moves to CheckEmulator, and a cancelled one counts as a
        // failed login.
        serverLoginController.FailAuthenticateCallback = GoToSocialLoginState;
        serverLoginController.WithdrawalUserFailCallback = GoToSocialLoginState;
        serverLoginController.WithdrawalUserOkCallback = socialViewContext.GoToTouchStandByState;
        serverLoginController.WithdrawalUserCancelCallback = SocialLoginFailCallback;
        serverLoginController.LoginSelectControll();
    }

    /// <summary>
    /// This only shows the error popup. The state change happens afterwards in
    /// SocialLoginFailCallback, which is passed as the popup's callback.
    /// </summary>
    private void GoToSocialLoginState(Exception ex)
    {
        ShowServerConnectFailPopUp(SocialLoginFailCallback, ex);        
    }

    private void SocialLoginFailCallback()
    {
        // Dropping the certificate makes TouchStandByState send the next tap back to SocialLogin.
        Cache.Me.recentCertificate = null;

        // An auto-login failure falls back to the tap-to-start path. A manual failure disconnects
        // every provider and restarts the SocialLogin state.
        if(autoLogin)
        {
            socialViewContext.GoToTouchStandByState();
        }
        else
        {
            UnitySingletonPersistent<SocialManager>.I.DisconnectAll();
            socialViewContext.GoToSocialLoginState();
        }
    }

    /// <summary>
    /// Stays LoginCode.End until a login button or GuestLogin picks a provider.
    /// </summary>
    private LoginCode idpCode = LoginCode.End;

    public void HideButton()
    {
        if (ConnectButton != null)
        {
            ConnectButton.SetActive(false);
        }
        if (TouchScreen != null)
        {
            TouchScreen.SetActive(false);
        }
    }

	/// <summary>
	/// isLoginButton true shows the provider buttons; false shows the touch screen with the
	/// account-link buttons.
	/// </summary>
	public void SetButton(bool isLoginButton)
    {
        if (TouchScreen != null)
        {
            TouchScreen.SetActive(!isLoginButton);

            var code = UnitySingletonPersistent<SocialManager>.I.GetConnectIdpType();
            // Guest accounts (Guest or KakaoGuest) never get link buttons. Another provider with a
            // certificate gets OTP, plus the Facebook link unless the region is Korea on Android.
            // With no certificate, both links stay hidden.
            if (code == LoginCode.Guest && Cache.Me.recentCertificate != null && Application.platform != RuntimePlatform.IPhonePlayer)              
            {
                OTPBtn.gameObject.SetActive(false); 
                FacebookLinkBtn.gameObject.SetActive(false);
            }
            else if ((code != LoginCode.Guest && code != LoginCode.KakaoGuest) && Cache.Me.recentCertificate != null)
            {
                OTPBtn.gameObject.SetActive(true);                
                FacebookLinkBtn.gameObject.SetActive(!Singleton<OptionInfo>.I.IsKorea || Application.platform != RuntimePlatform.Android);
            }
            else
            {
                OTPBtn.gameObject.SetActive(false); 
                FacebookLinkBtn.gameObject.SetActive(false);
            }

            // If Facebook is already connected, the link button is disabled and its label is
            // switched from string 346 to string 1393.
            if (FacebookLinkBtn.gameObject.activeSelf)
            {
                bool isFacebookLink = UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Facebook)
                    == ConnectState.CONNECTED;
                FacebookLinkBtn.enabled = !isFacebookLink;

                if (isFacebookLink)
                {
                    FacebookLabel.text = LocalSwitch.GetLocalUIString(1393);
                }
                else
                {
                    FacebookLabel.text = LocalSwitch.GetLocalUIString(346);
                }
            }
        }
        if(ConnectButton != null)
        {
            ConnectButton.SetActive(isLoginButton);
            // All provider buttons are hidden first and then re-enabled for the region, so none
            // stays on from an earlier call; nothing in this class turns WechatBtn back on.
            KakaoBtn.gameObject.SetActive(false);
            WechatBtn.gameObject.SetActive(false);
            QQBtn.gameObject.SetActive(false);
            GameCenterBtn.gameObject.SetActive(false);
            FacebookBtn.gameObject.SetActive(false);
            GuestBtn.gameObject.SetActive(false);

            // Korea gets the Kakao and guest buttons. Other regions get Facebook and guest, plus
            // GameCenter on iPhone.
            if (Singleton<OptionInfo>.I.IsKorea)
            {
                SetButtonActive(LoginCode.Kakao, LoginCode.KakaoGuest);
            }
            else
            {
                SetButtonActive(LoginCode.Facebook, LoginCode.Guest);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    SetButtonActive(LoginCode.GameCenter);
                }
            }
        }
    }

    private ServerLoginController serverLoginController;
    private NetConnectSceneManager sceneManager;

    public void SetSceneManager(NetConnectSceneManager sceneMgr)
    {
        // If sceneManager is never set, OnNextScene only clears callbacks and closes the dialog.
        sceneManager = sceneMgr;
    }

    public void OnNextScene()
    {
        Cache.Status.DirectInventoryEnter = false;
        if (serverLoginController != null)
        {
            // Controller callbacks are cleared before the scene changes, and OnClose then unhooks
            // the rest.
            serverLoginController.ClearCallback();
        }

        if (sceneManager != null)
        {
            sceneManager.OnNextScene();
        }
        OnClose();
    }

    /// <summary>
    /// Maps each code to its button: KakaoGuest and Guest share GuestBtn, China turns on QQBtn, and
    /// codes not listed are ignored.
    /// </summary>
    private void SetButtonActive(params LoginCode[] code)
    {
        for(int i = 0; i < code.Length; ++i)
        {
            switch (code[i])
            {
                case LoginCode.GameCenter:
                    GameCenterBtn.gameObject.SetActive(true);
                    break;
                case LoginCode.Facebook:
                    FacebookBtn.gameObject.SetActive(true);
                    break;
                case LoginCode.China:
                    QQBtn.gameObject.SetActive(true);
                    break;
                case LoginCode.Kakao:
                    KakaoBtn.gameObject.SetActive(true);
                    break;
                case LoginCode.KakaoGuest:
                case LoginCode.Guest:
                    GuestBtn.gameObject.SetActive(true);
                    break;
            }
        }
    }

    private void AccountLoadFinishCallback()
    {
        // Ends an account-link flow by showing the touch screen panel again.
        SetButton(false);
    }

	private void ShowServerConnectFailPopUp(Action callback, Exception ex)
    {
        // Forwards to the context's popup, which takes the arguments in the opposite order.
        socialViewContext.ShowServerConnectFailPopUp(ex, callback);
    }

    SocialViewContext socialViewContext;

}
