/*
 * Builds the account-linking tab of the settings window. On each Show it fills the character
 * summary, picks the region's device login platform, and switches each social button pair between
 * hidden, connect and connected states based on SocialManager's connection state. It then fills
 * the account labels. setButton must run before setLalel, because setDefaultButton stores
 * currentPlatform and setLalel reads it for the tip labels. While the tab is shown, Initialize is
 * registered as SocialManager's CheckInUseCallback, and Hide clears it. Button handlers start
 * connect coroutines, open the OTP popup, or confirm logout or account deletion; both of the last
 * two end by disconnecting all platforms and restarting.
 */
using System;
using UnityEngine;

/*
 * 설정창(어카운트 연동)
 */
public class OptionAccountTab : BaseTab
{
    /// <summary>
    /// Pairs two GameObjects for one platform: OnButton shows while the platform is not linked, and
    /// OffButton shows while it is. Enable records whether the pair is in use at all; when it is,
    /// SetEnableOnButton shows one object and hides the other.
    /// </summary>
    [Serializable]
    public class SocialButton
    {
        [SerializeField]
        GameObject OnButton;
        [SerializeField]
        GameObject OffButton;

        public bool Enable { get; private set; }

        /// <summary>
        /// Returns OnButton's transform, not OffButton's.
        /// </summary>
        public Transform GetTransform()
        {
            return OnButton.transform;
        }
        /// <summary>
        /// Shows or hides both objects together and records the state in Enable. After enable is
        /// true, both stay active until SetEnableOnButton picks one. The activeSelf checks skip
        /// SetActive when nothing would change.
        /// </summary>
        public void SetEnableBubttons(bool enable)
        {
            Enable = enable;
            if (OnButton.activeSelf != enable)
                OnButton.SetActive(enable);
            if (OffButton.activeSelf != enable)
                OffButton.SetActive(enable);
        }
        /// <summary>
        /// Ignored while Enable is false, so a disabled pair stays hidden. Otherwise, isOn true
        /// shows OnButton and hides OffButton, and false does the reverse.
        /// </summary>
        public void SetEnableOnButton(bool isOn)
        {
            if (Enable)
            {
                if (OnButton.activeSelf != isOn)
                    OnButton.SetActive(isOn);
                if (OffButton.activeSelf != !isOn)
                    OffButton.SetActive(!isOn);
            }
        }
        /// <summary>
        /// Moves both objects to the local position of trans so the pair shares one slot. Only the
        /// position is copied.
        /// </summary>
        public void SetTransform(Transform trans)
        {
            OnButton.transform.localPosition = trans.localPosition;
            OffButton.transform.localPosition = trans.localPosition;
        }
    }

    /// <summary>
    /// 설정 어카운트 연동 현황 
    /// </summary>
    #region 컴포넌트
    [SerializeField]
    UILabel CharacterLv;
    [SerializeField]
    UILabel CharacterID;
    [SerializeField]
    UILabel CharacterGuild;
    [SerializeField]
    UILabel KakaoIdLabel;           //카카오 아이디(NICK)
    [SerializeField]
    UILabel KakaoAccountNumLabel;   //카카오 농구팀 계정
    [SerializeField]
    UILabel AccountNumLabel;        //농구팀 계정
    [SerializeField]
    UILabel IOSTipLabel;            //IOS의 특정 디바이스에 돈 등이 증발한 현상 방지 tip
    [SerializeField]
    UILabel KakaoTipLabel;
    [SerializeField]
    SocialButton KakaoButtons;
    [SerializeField]
    SocialButton GoogleButtons;     
    [SerializeField]
    SocialButton GamecenterButtons; 
    [SerializeField]
    SocialButton FacebookButtons;
    [SerializeField]
    SocialButton OTPButtons;
    [SerializeField]
    SocialButton WeChatButtons;
    [SerializeField]
    SocialButton QQButtons;
    [SerializeField]
    private GameObject AchievementLinkLabel;
    [SerializeField]
    GameObject LogoutButton;
    [SerializeField]
    GameObject DropOutButton;       //계정삭제버튼
    #endregion
   
    /// <summary>
    /// Platform whose device connect pair is shown. setDefaultButton sets it, and setLalel and
    /// OnDeviceConnect read it.
    /// </summary>
    LoginCode currentPlatform;      //한국: Kakao, 그 외: GooglePlay
    /// <summary>
    /// The SocialButton pair that matches currentPlatform, chosen at the same time.
    /// </summary>
    SocialButton DeviceConnectButtons;
    
    public override void Show()
    {
        base.Show();
        Initialize();
    }
    public override void Hide()
    {
        base.Hide();
        // Removes the refresh callback that Initialize set, so SocialManager no longer calls into
        // this tab while it is hidden.
        UnitySingletonPersistent<SocialManager>.I.CheckInUseCallback = null;
    }
    void Initialize()
    {
        // Registers this method so SocialManager can call back into the tab and rebuild it while
        // it is shown.
        UnitySingletonPersistent<SocialManager>.I.CheckInUseCallback = Initialize;
        CharacterLv.text  = string.Format(LocalSwitch.GetLocalUIString(277),Cache.Me.SelectedPlayer.Level);
        CharacterID.text  = UIHelp.UIHelper.GetMyNationalAthleteName();
        CharacterGuild.text = string.Empty;
        // setButton must run first: it sets currentPlatform, which setLalel reads.
        setButton();
        setLalel();
    }
    void setButton()
    {
        // Identity provider of the current login. It decides whether the OTP and, in Korea, the
        // Facebook connect buttons offer linking.
        LoginCode curIdp = UnitySingletonPersistent<SocialManager>.I.GetConnectIdpType();
        setDefaultButton(curIdp);

        // OTP shows its On button unless the login is Guest or KakaoGuest. In the Windows editor
        // it always shows the On button.
        OTPButtons.SetEnableOnButton((curIdp != LoginCode.Guest && curIdp != LoginCode.KakaoGuest) || Application.platform == RuntimePlatform.WindowsEditor);
            
        // Kakao-linked accounts show the Kakao ID and Kakao account labels. All others show only
        // the plain account number label.
        bool kakaoConnectState = UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Kakao) == ConnectState.CONNECTED;
        KakaoIdLabel.gameObject.SetActive(kakaoConnectState);
        KakaoAccountNumLabel.gameObject.SetActive(kakaoConnectState);
        AccountNumLabel.gameObject.SetActive(!kakaoConnectState);
    }
    /// <summary>
    /// Picks the device login platform by region: Kakao in Korea, GooglePlay elsewhere. It enables
    /// only that platform's pair among GameCenter, Google and Kakao, enables OTP, enables Facebook
    /// outside Korea, and hides QQ and WeChat.
    /// </summary>
    void setDefaultButton(LoginCode curIdp)
    {
        bool recheck = false;
        if (recheck)
        {
            currentPlatform = LoginCode.GameCenter;
            DeviceConnectButtons = GamecenterButtons;
        }
        else if (!Singleton<OptionInfo>.I.IsKorea)
        {
            currentPlatform = LoginCode.GooglePlay;
            DeviceConnectButtons = GoogleButtons;
        }
        else
        {
            currentPlatform = LoginCode.Kakao;
            DeviceConnectButtons = KakaoButtons;
        }

        // Enables OTP with both objects active; setButton then picks On or Off.
        OTPButtons.SetEnableBubttons(true);
        GamecenterButtons.SetEnableBubttons(currentPlatform == LoginCode.GameCenter);
        GoogleButtons.SetEnableBubttons(currentPlatform == LoginCode.GooglePlay);
        KakaoButtons.SetEnableBubttons(currentPlatform == LoginCode.Kakao);
        QQButtons.SetEnableBubttons(false);
        WeChatButtons.SetEnableBubttons(false);

        // When the device platform is not connected, the On button is shown so the user can link.
        // When it is connected, the Off button is shown.
        if (UnitySingletonPersistent<SocialManager>.I.GetSocialState(currentPlatform) != ConnectState.CONNECTED)
        {
            DeviceConnectButtons.SetEnableOnButton(true);
        }
        else
        {
            DeviceConnectButtons.SetEnableOnButton(false);
        }

        //한국 게스트 로그인일 경우 페북 연동 on 막기.
        FacebookButtons.SetEnableBubttons(recheck || !Singleton<OptionInfo>.I.IsKorea);
        // In Korea the Facebook pair was just disabled above, so SetEnableOnButton leaves it
        // hidden whatever the condition. Elsewhere, On shows whenever Facebook is not connected.
        if (Singleton<OptionInfo>.I.IsKorea && !recheck)
            FacebookButtons.SetEnableOnButton(UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Facebook) != ConnectState.CONNECTED && curIdp != LoginCode.Guest);
        else
            FacebookButtons.SetEnableOnButton(UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Facebook) != ConnectState.CONNECTED);
        
        bool kakaoConnectState = UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Kakao) == ConnectState.CONNECTED;
        KakaoIdLabel.gameObject.SetActive(kakaoConnectState);
        KakaoAccountNumLabel.gameObject.SetActive(kakaoConnectState);
        AccountNumLabel.gameObject.SetActive(!kakaoConnectState);

        // Logout appears outside Korea and in the Windows editor.
        bool showLogout = (!Singleton<OptionInfo>.I.IsKorea || Application.platform == RuntimePlatform.WindowsEditor);        
        LogoutButton.SetActive(showLogout);
        if (showLogout)
        {
            // Mirrors the drop-out button across x = 0 from the logout button. For example, logout
            // at (150, -40, 0) puts drop-out at (-150, -40, 0).
            Vector3 pos = LogoutButton.transform.localPosition;
            DropOutButton.transform.localPosition = new Vector3(-pos.x, pos.y, pos.z);
        }
    }

    /// <summary>
    /// Hides every social pair, including OTP, and shows logout with drop-out mirrored on the other
    /// side of x = 0.
    /// </summary>
    void setChinaButton(LoginCode curIdp)
    {
        GamecenterButtons.SetEnableBubttons(false);
        GoogleButtons.SetEnableBubttons(false);
        KakaoButtons.SetEnableBubttons(false);
        FacebookButtons.SetEnableBubttons(false);
        QQButtons.SetEnableBubttons(false);
        QQButtons.SetEnableOnButton(false);
        WeChatButtons.SetEnableBubttons(false);
        WeChatButtons.SetEnableOnButton(false);
        OTPButtons.SetEnableBubttons(false);
        LogoutButton.SetActive(true);
        Vector3 pos = LogoutButton.transform.localPosition;
        DropOutButton.transform.localPosition = new Vector3(-pos.x, pos.y, pos.z);
    }

    /// <summary>
    /// Writes the account line, UI string 145 followed by the player id, into whichever account
    /// label setButton left visible. It then shows the tip label for currentPlatform and the
    /// achievement link.
    /// </summary>
    void setLalel()
    {         
        bool isKakaoConnectState = UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Kakao) == ConnectState.CONNECTED;
        string accountLabel = string.Format("{0} {1}", LocalSwitch.GetLocalUIString(145), Cache.Me.SelectedPlayer.PlayerId);

        if (isKakaoConnectState)
        {
            // The Kakao ID line is UI string 1356 followed by the Kakao ID from SocialManager.
            KakaoIdLabel.text = string.Format("{0} {1}", LocalSwitch.GetLocalUIString(1356), UnitySingletonPersistent<SocialManager>.I.GetID(LoginCode.Kakao)); 
            KakaoAccountNumLabel.text = accountLabel;
        }
        else
        {
            AccountNumLabel.text = accountLabel;            
        }

        KakaoTipLabel.gameObject.SetActive(currentPlatform == LoginCode.Kakao);
        // Shown only when currentPlatform is GameCenter.
        IOSTipLabel.gameObject.SetActive(currentPlatform == LoginCode.GameCenter);

        // Shown only on Android while the main platform is connected.
        AchievementLinkLabel.SetActive(Application.platform == RuntimePlatform.Android
            && UnitySingletonPersistent<SocialManager>.I.GetMainPlatformState() == ConnectState.CONNECTED);
    }

    #region 버튼
    //로그아웃
    public void OnLogOut()
    {
        // The popup's callback clears the stored login agreement, then disconnects all platforms,
        // passing Restart as the completion callback.
        NoticeOptionPopup noticePopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeOptionPopup) as NoticeOptionPopup;
        noticePopup.Initialize(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LOGOUT_01), NoticeOptionType.LogOut, () =>
        {            
            LoginAgreement.SetAgreement(false);
            UnitySingletonPersistent<SocialManager>.I.DisconnectAll(UnitySingletonPersistent<SocialManager>.I.Restart);
        });
    }
    //계정삭제
    public void OnDestroyAccount()
    {
        // Deletion goes through a confirmation popup whose callback calls Withdraw.
        NoticeOptionPopup noticePopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeOptionPopup) as NoticeOptionPopup;
        noticePopup.Initialize(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.DROPOUT_01), NoticeOptionType.DropOut, () =>
        {
            Withdraw();
        });
    }
    //각 플랫폼별 연동 버튼
    public void OnDeviceConnect()
    {
        // Does nothing when already connected. Otherwise, the SocialManager coroutine runs on this
        // component, so it stops if this object is deactivated or destroyed.
        if (UnitySingletonPersistent<SocialManager>.I.GetSocialState(currentPlatform) != ConnectState.CONNECTED)
        {
            StartCoroutine(UnitySingletonPersistent<SocialManager>.I.StartConnectChaging(currentPlatform));
        }
    }

    public void OnChinaConnect()
    {
        // Same as OnDeviceConnect but always for LoginCode.China.
        if (UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.China) != ConnectState.CONNECTED)
        {
            StartCoroutine(UnitySingletonPersistent<SocialManager>.I.StartConnectChaging(LoginCode.China));
        }
    }

    //OTP 연동 버튼
    public void OnLinkWithOTP()
    {
        // Only opens the OTP popup; the linking itself is not handled here.
        UIManager.BaseScene.ShowPopUpType(EPopUpType.OTPPopup);
    }

    //Facebook 연동 버튼
    public void OnFacebookConnect()
    {
        // Facebook uses StartCheckInUse rather than StartConnectChaging; Initialize stays
        // registered as CheckInUseCallback while the tab is shown.
        if(UnitySingletonPersistent<SocialManager>.Instance.GetSocialState(LoginCode.Facebook) != ConnectState.CONNECTED)
        {
            //이미 연동되어있으면 실행하지 않음.
            StartCoroutine(UnitySingletonPersistent<SocialManager>.I.StartCheckInUse(LoginCode.Facebook));
        }
    }
    #endregion

    void Withdraw()
    {
        // Sends the withdraw RPC for the current account id. On error, the common error popup is
        // shown and nothing else changes.
        AuthRpcHelper.Withdraw(Cache.Me.Account.AccountId, e =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
                return;
            }

            // On success, an Ok popup appears. Its callback resets the agreement, disconnects all
            // platforms and restarts, the same way logout does.
            var noticePopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeOptionPopup) as NoticeOptionPopup;
            noticePopup.Initialize(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.DROPOUT_02), NoticeOptionType.Ok, () =>
            {
                LoginAgreement.SetAgreement(false);
                UnitySingletonPersistent<SocialManager>.I.DisconnectAll(UnitySingletonPersistent<SocialManager>.I.Restart);
            });
        });
    }

    /// <summary>
    /// Shows an Ok notice whose callback sends the user back to the lobby main form.
    /// </summary>
    void ShowConnectNoticePopup()
    {
        NoticeOptionPopup noticePopup = null;
        noticePopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeOptionPopup) as NoticeOptionPopup;
        noticePopup.Initialize(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.SOCIALCONNECT_03), NoticeOptionType.Ok, () =>
        {
            UIManager.BaseScene.GotoLobbyMainForm();
        });
    }
}
