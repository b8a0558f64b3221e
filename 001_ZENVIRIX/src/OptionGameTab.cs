/*
 * Drives the game-settings tab. On Show, InitializeOption copies stored options from OptionInfo
 * and the player cache into labels, sliders and on/off marks, and the button handlers later write
 * changes back. Volume always goes through the sliders: the up/down and on/off buttons only move a
 * slider, and the slider handlers pass its value to the audio controller and swap the on/off
 * sprites. A quality change is saved and applied in a coroutine that shows a loading view around
 * OptionInfo.ScreenSetting. Friendly-match acceptance is the only setting here sent to the server;
 * a PacketHolder in-flight flag stops a second request while one is pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 설정창 게임세팅 컨트롤러 
/// </summary>
public class OptionGameTab : BaseTab
{
    /// <summary>
    /// 현황(닉네임의 뒤에 표시될 텍스트)
    /// </summary>
    #region 컴포넌트
    public UILabel NationLabel;
    public UILabel CharacterLv;
    public UILabel CharacterID;
    public UILabel CharacterGuild;

    public UILabel NightPushLabel;

    public UISlider BGMVolumeSlider;
    public UISlider FXMVolumeSlider;

    [SerializeField]
    GameObject BGMOnSpr;
    [SerializeField]
    GameObject BGMOffSpr;
    [SerializeField]
    GameObject EffectOnSpr;
    [SerializeField]
    GameObject EffectOffSpr;

    [SerializeField]
    UITexture PictureTexture;
    [SerializeField]
    UITexture FlagTexture;

    [SerializeField]
    GameObject GraphicHighMark;
    [SerializeField]
    GameObject GraphicMiddleMark;
    [SerializeField]
    GameObject GraphicLowMark;

    [SerializeField]
    GameObject PushOnMark;
    [SerializeField]
    GameObject PushOffMark;
    [SerializeField]
    GameObject NightPush;
    [SerializeField]
    GameObject NightPushOnMark;
    [SerializeField]
    GameObject NightPushOffMark;
    [SerializeField]
    GameObject FriendlyMatchOnMark;
    [SerializeField]
    GameObject FriendlyMatchOffMark;


    [SerializeField]
    BoxCollider LanguageButton;
    #endregion

    /// <summary>
    /// Stays false until InitializeOption runs. The slider handlers return early before then,
    /// because soundSystem is assigned in InitializeOption.
    /// </summary>
    private bool isInitialize = false;



    FmodAudioController soundSystem;

    /// <summary>
    /// Step for the volume buttons, in percent: 20 moves a slider by 0.2 per press.
    /// </summary>
    int BGMSoundRatio = 20;
    int FXMSoundRatio = 20;

    /// <summary>
    /// 초기 생성할 때 
    /// </summary>

    public override void Show()
    {
        base.Show();
        InitializeOption();
    }

    public void InitializeOption()
    {
        isInitialize = true;
        // Assigned before the slider values below, in case their change handlers run.
        soundSystem = FmodAudioController.Instance;

        var characterLvFormat = LocalSwitch.GetLocalUIString(277);
        CharacterLv.text = string.Format(characterLvFormat, Cache.Me.SelectedPlayer.Level);
        CharacterID.text = UIHelp.UIHelper.GetMyNationalAthleteName();
        CharacterGuild.text = string.Empty;

        
        // The night push row is shown only for Korea.
        NightPush.SetActive(Singleton<OptionInfo>.I.IsKorea);

        NightPushLabel.text = string.Format(LocalSwitch.GetLocalUIString(505), 9, 8);


        // Sliders start from the saved volumes. The volume reaches soundSystem only through
        // OnBGMProgressBar and OnFXMProgressBar.
        BGMVolumeSlider.value = Singleton<OptionInfo>.I.BGMVolume;
        FXMVolumeSlider.value = Singleton<OptionInfo>.I.FXSVolume;        
        // Stored as ints where 1 means on. These calls also write the same value back to
        // OptionInfo.
        onCheckPush(Singleton<OptionInfo>.I.Push == 1);
        onCheckNightPush(Singleton<OptionInfo>.I.NightPush == 1);
        // Passing the stored quality updates only the marks, because OnCheckQuality skips saving
        // and the resolution change when the value is unchanged.
        OnCheckQuality(Singleton<OptionInfo>.I.Quality);
        // The cached flag means matches are rejected, so true shows the Off mark.
        OnFriendlyMatch(Cache.Me.SelectedPlayer.RejectFriendlyMatch);
        NationLabel.text = Singleton<OptionInfo>.I.Country;

        Singleton<UIManager>.I.GetMyPictureAndNationFlag(PictureTexture, FlagTexture);
        LanguageButton.enabled = true;
        // The guild label stays empty when no guild is selected.
        var selectedGuildInfo = Cache.Me.GetSelectedGuildInfo();
        if (selectedGuildInfo != null)
            CharacterGuild.text = selectedGuildInfo.Name;
    }

    #region 버튼
    public void BGMVolumeUp()
    {

        // Works in whole percent. BGMVolume 0.55 gives 55 + 20 = 75, so the slider gets 0.75. The
        // int cast truncates, so 0.559 also gives 75. Only the slider is written.
        int BGMsoundVolume = (int)(soundSystem.BGMVolume * 100) + BGMSoundRatio;
        BGMVolumeSlider.value = (float)BGMsoundVolume / 100;
    }

    public void BGMVolumeDown()
    {
        // Same as BGMVolumeUp with the step subtracted: 0.55 gives 0.35.
        int BGMsoundVolume = (int)(soundSystem.BGMVolume * 100) - BGMSoundRatio;
        BGMVolumeSlider.value = (float)BGMsoundVolume / 100;
    }

    public void EffectVolumeUp()
    {
        // Same scheme for effects, reading soundSystem.FXMVolume.
        int FXMsoundVolume = (int)(soundSystem.FXMVolume * 100) + FXMSoundRatio;
        FXMVolumeSlider.value = (float)FXMsoundVolume / 100;
    }

    public void EffectVolumeDown()
    {
        int FXMsoundVolume = (int)(soundSystem.FXMVolume * 100) - FXMSoundRatio;
        FXMVolumeSlider.value = (float)FXMsoundVolume / 100;
    }
    /// <summary>
    /// 배경음악 조절 핸들러
    /// </summary>
    public void OnBGMProgressBar()
    {
        if (isInitialize == false) return;
        // Applies the slider value to the audio controller, then shows the off sprite only when
        // the resulting volume is exactly 0.
        soundSystem.SetBGMSoundVolume(BGMVolumeSlider.value);

        BGMOnSpr.SetActive(soundSystem.BGMVolume == 0 ? false : true);
        BGMOffSpr.SetActive(soundSystem.BGMVolume == 0 ? true : false);
        
    }

    /// <summary>
    /// 이펙트 음악 조절 핸들러
    /// </summary>
    public void OnFXMProgressBar()
    {
        if (isInitialize == false) return;
        // Same as OnBGMProgressBar for the effect volume and sprites.
        soundSystem.SetFXMSoundVolume(FXMVolumeSlider.value);

        EffectOnSpr.SetActive(soundSystem.FXMVolume == 0 ? false : true);
        EffectOffSpr.SetActive(soundSystem.FXMVolume == 0 ? true : false);

    }

    /// <summary>
    /// 배경음악 on/off
    /// </summary>
    public void OnBGMSound()
    {
        // The on sprite decides the current state. If it is showing, the slider goes to 0;
        // otherwise it goes straight to full volume, 1.0, not to the previous level.
        bool isSoundOn = !BGMOnSpr.activeSelf;

        BGMVolumeSlider.value = isSoundOn == true ? 1.0f : 0.0f;        
    }

    /// <summary>
    /// 이펙트 음악 on/off
    /// </summary>
    public void OnFXMSound()
    {
        // Same toggle as OnBGMSound for the effect slider.
        bool isSoundOn = !EffectOnSpr.activeSelf;
        FXMVolumeSlider.value = isSoundOn == true ? 1.0f : 0.0f;        
    }
    /// <summary>
    /// 언어변경
    /// </summary>
    public void OnChangeLocalLanguage()
    {
        OptionLanguagePopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.OptionLanguagePopup) as OptionLanguagePopup;
        // InitializeOption is added to the popup's callback so the labels are refilled in the new
        // language.
        popup.Callback += InitializeOption;
    }

    /// <summary>
    /// 퀄리티 상
    /// </summary>
    public void OnQualityHigh()
    {
        OnCheckQuality(2);
    }

    /// <summary>
    /// 퀄리티 중
    /// </summary>
    public void OnQualityMiddle()
    {
        OnCheckQuality(1);
    }

    /// <summary>
    /// 퀄리티 하
    /// </summary>
    public void OnQualityLow()
    {
        OnCheckQuality(0);
    }

    /// <summary>
    /// 푸시 켜기
    /// </summary>
    public void OnPushEnable()
    {
        onCheckPush(true);
    }

    /// <summary>
    /// 푸시 끄기
    /// </summary>
    public void OnPushDisable()
    {
        onCheckPush(false);
    }

    /// <summary>
    /// 친선경기 수락 켜기
    /// </summary>
    public void OnFriendlyMatchEnable()
    {
        // Already accepting, so there is nothing to send.
        if (FriendlyMatchOnMark.activeSelf) return;
        
        //서버 요청
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.FRIENDLY_MATCH))
			return;
        
        // Marks the request as in flight before sending, so repeated taps return above. The
        // callback clears the flag on both success and error.
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIENDLY_MATCH, true); 
        
        FriendlyMatcRpcHelper.SetFriendlyMatchReject(false, e =>
        {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIENDLY_MATCH, false); 
            
            // The marks change only after the server reports no error; on error the old state
            // stays.
            if (e == null)
				OnFriendlyMatch(false);
        });

    }

    /// <summary>
    /// 친선경기 수락 끄기
    /// </summary>
    public void OnFriendlyMatchDisable()
    {
        // Mirror of OnFriendlyMatchEnable that sends reject as true.
        if (FriendlyMatchOffMark.activeSelf) return;
        
        //서버 요청
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.FRIENDLY_MATCH))
			return;
        
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIENDLY_MATCH, true); 
        
        FriendlyMatcRpcHelper.SetFriendlyMatchReject(true, e =>
        {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIENDLY_MATCH, false); 
            
            if (e == null)
				OnFriendlyMatch(true);
        });
    }    
     
    /// <summary>
    /// 야간 푸시 켜기
    /// </summary>
    public void OnNightPushEnable()
    {
        onCheckNightPush(true);
    }

    /// <summary>
    /// 야간 푸시 끄기
    /// </summary>
    public void OnNightPushDisable()
    {
        onCheckNightPush(false);
    }



    /// <summary>
    /// 해상도 설정
    /// </summary>
    /// <param name="quality"></param>
    public void OnCheckQuality(int quality)
    {
        // The marks follow the argument even when nothing is saved.
        GraphicLowMark.SetActive(quality == 0);
        GraphicMiddleMark.SetActive(quality == 1);
        GraphicHighMark.SetActive(quality == 2);

        // Only a different value is saved and applied. Any value other than 0 or 1 is stored as 2,
        // and low quality also turns the camera blur off.
        if (quality != Singleton<OptionInfo>.I.Quality)
        {
            if (quality == 0)
            {
                MainSceneManager.CameraHandler.SetBlur(false);
                Singleton<OptionInfo>.I.Quality = 0;
            }
            else if (quality == 1)
            {
                Singleton<OptionInfo>.I.Quality = 1;
            }
            else
            {
                Singleton<OptionInfo>.I.Quality = 2;
            }

            // Shadows are reset for the new quality before the coroutine re-applies the screen
            // settings.
            Singleton<OptionInfo>.I.ResetShadows();

            StartCoroutine(ResolutionChange());
        }
    }
    /// <summary>
    /// Shows the loading view and fades the root, yields one frame, then applies
    /// OptionInfo.ScreenSetting and hides the loading view.
    /// </summary>
    IEnumerator ResolutionChange()
    {        
        Singleton<UIManager>.I.ShowLoadingView(false);
        parentForm.Root.ScreenFade(false, 0);
        yield return null;
        Singleton<OptionInfo>.I.ScreenSetting();
        Singleton<UIManager>.I.HideLoadingView();
    }

    void onCheckPush(bool enable)
    {
        var toggle = true;
        // With toggle fixed at true, enable shows the on mark and hides the off mark, and false
        // does the reverse.
        PushOnMark.SetActive(enable == toggle);
        PushOffMark.SetActive(enable != toggle);

        // Stored as 1 for on and 0 for off.
        Singleton<OptionInfo>.I.Push = enable ? 1 : 0;
    }

    void OnFriendlyMatch(bool bFlag)
    {
        // Receives the reject flag and inverts it: reject false shows the On mark, and reject true
        // shows the Off mark.
        bFlag = !bFlag;

        bool on = ((bFlag == true) ? 1 : 0) == 1;

        FriendlyMatchOnMark.SetActive(on);
        FriendlyMatchOffMark.SetActive(!on);
    }
    

    void onCheckNightPush(bool enable)
    {
        var toggle = true;
        NightPushOnMark.SetActive(enable == toggle);
        NightPushOffMark.SetActive(enable != toggle);

        // Stored as 1 for on and 0 for off, like Push.
        Singleton<OptionInfo>.I.NightPush = enable ? 1 : 0;
    }
    #endregion
}
