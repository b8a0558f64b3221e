/*
 * Drives the PVP matching room screen from the wait for an opponent to the pre-battle countdown.
 * Show subscribes to network exceptions and fills the local player's panel, either from live
 * cached data or from a practice replay record; OnClose detaches the vehicle model, destroys the
 * view and unsubscribes. The matching flow then calls FindEnemy to reveal and fill the opponent's
 * panel, and CountDown to show the remaining seconds. Cancelling goes through MatchCancel, which
 * asks the server first unless it is forced or the match is fake. A lobby RPC exception forces a
 * cancel and close once this form type is the current form.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UIHelp;

public class PVPMatchingRoomForm : BaseForm
{
    private const int SkillSlotMax = 2;
    private const int ItemSlotMax = 2;
	
	public UserInfo myInfo;
	public UserInfo enemyInfo;
    public GameObject MyVsNation;
    public GameObject EnemyVsNation ;
    public GameObject VsNationObj;
	public GameObject WaitFindEnemy;
	public GameObject BattleReadyCount;
	public GameObject VSSprite;
    public GameObject MatChFX;
	public GameObject CancleButton;
	public UILabel BattleCountdownNum;
	public UILabel BattleCountdownAnim;
	public GameObject enemyInfoArenaPoint;
    public GameObject userInfoArenaPotion;
    public override EFormType Type
    {
        get
        {
            return EFormType.PVPMatchingRoomForm;
        }
    }
	#region Virtual Method

    /// <summary>
    /// The exception handler added here is removed again in OnClose, so each Show must be paired
    /// with a close to avoid a duplicate subscription.
    /// </summary>
    public override void Show()
    {
        NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler += OnNetworkException;

        base.Show();
        // Replay mode reads the local player's data from the practice record instead of the live
        // cache.
        if ( Cache.Me.MatchingStyle == EMatchingStyle.PvpReplay ){
            initOnShowForReplay();
        }else{
            BattleInit();
        }

        if(Singleton<TutorialManager>.Instance.IsPlaying) {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
        
        // When the matching is already fixed, both arena point objects are hidden after the panels
        // have been filled.
        if(Cache.Me.alreadyFixedMatching==true){
            NGUITools.SetActive(enemyInfoArenaPoint, false);
            NGUITools.SetActive(userInfoArenaPotion, false);
        }
    }

    /// <summary>
    /// Returns false for every back request.
    /// </summary>
    public override bool OnBack()
    {
        return false;
    }

    public override void OnClose()
    {
        base.OnClose();

        // The vehicle is unlinked and its skeletal object is moved to the scene root before the
        // view is destroyed.
        if(Singleton<ModelManager>.I.MyVechicle != null)
        {
            Singleton<ModelManager>.I.MyVechicle.Unlink();
			if(Singleton<ModelManager>.I.MyVechicle.SkeletalGameObject != null)
			{
				Singleton<ModelManager>.I.MyVechicle.SkeletalGameObject.transform.SetParent(null);
			}
        }

        AnteroomAndMatchingLogic.DestroyView();

        NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler -= OnNetworkException;
    }
    #endregion

    /// <summary>
    /// With force set, or for a fake match style, the local cancel runs at once with no server
    /// request. Otherwise the server decides: an error shows the common popup, true cancels
    /// locally, and false only hides the cancel button, so the player can no longer cancel.
    /// </summary>
    public void MatchCancel(bool force = false)
    {
        if ( force )
        {
            AnteroomAndMatchingLogic.MatchCancel();
            return;
        }

        if(GameConst.isFakeMatch(Cache.Me.MatchingStyle)) {
            AnteroomAndMatchingLogic.MatchCancel();
            return;
        }

        Singleton<Rpc>.I.PvPMatchRpc.PvPMatchRequestCancel
        (
            (retval, e) =>
            {
                if ( e != null )
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
                else
                {
                    if ( retval )
                    {
                        AnteroomAndMatchingLogic.MatchCancel();
                    }
                    else
                    {
                        SetActiveCancelButton(false);
                    }
                }
            }
        );
    }
    /// <summary>
    /// Puts the screen into its waiting state: only the waiting object and the local player's panel
    /// are visible, and the VS, countdown, effect and cancel button are hidden.
    /// </summary>
    void initOnShowCommon()
    {
        VsNationObj.SetActive(false);
        BgmUtil.PlayArenaMatchingBgm();
        WaitFindEnemy.SetActive(true);
        BattleReadyCount.SetActive(false);
        VSSprite.SetActive(false);
        MatChFX.SetActive(false);
        SetActiveCancelButton(false);
        myInfo.InfoObject.SetActive(true);
        enemyInfo.InfoObject.SetActive(false);
    }
    /// <summary>
    /// Fills the local panel from the live cache. With no selected guild, the guild name is an
    /// empty string.
    /// </summary>
    public void BattleInit()
    {
        initOnShowCommon();
        vt_Guild guild = Cache.Me.GetSelectedGuildInfo();
        UserInfoSetting( Cache.Me.SelectedPlayer.Level,
                         Cache.Me.ArenaInfo.ArenaPoint,
                         Cache.Me.ArenaInfo.ContinuityWinCount,
                         Cache.Me.SelectedPlayer.ArenaRank,
                         (int)Cache.Me.SelectedPlayer.GuildCoin,
                         guild == null ? string.Empty : guild.Name,
                         PresetDataHelp.PresetDataHelper.GetEquipSkillInfo(false)
                       );
    }
    void initOnShowForReplay()
    {
        initOnShowCommon();
        // This local variable shadows the myInfo field. The field itself is still filled by
        // UserInfoSetting.
        var myInfo = Cache.Practice.Record.MyInfo;
        UserInfoSetting( myInfo.Level, 
                         myInfo.ArenaPoint,
                         myInfo.MatchInfo.continuityWinCount,
                         myInfo.ArenaRank,
                         (int)myInfo.MatchInfo.player.GuildCoin,
                         myInfo.MatchInfo.profile.GuildName,
                         myInfo.GetEquipSkills().ToArray()
                       );

    }
    /// <summary>
    /// While a tutorial is playing, the button ends up hidden whatever value is passed.
    /// </summary>
    public void SetActiveCancelButton( bool active )
    {
        CancleButton.SetActive(active);
        if(Singleton<TutorialManager>.Instance.IsPlaying) {
            CancleButton.SetActive(false);
        }
    }

    public void DisableCancelButton()
    {
        SetActiveCancelButton(false);
    }
    /// <summary>
    /// Called once an opponent is found. It swaps the waiting visuals for the VS sprite, effect,
    /// enemy panel and nation badges, fills those, and then marks the tutorial's RPC step complete
    /// if a tutorial is running.
    /// </summary>
    public void FindEnemy( MatchUserInfo matchUserInfo, List<PvpCountryAffair> aflist)
    {        
        playMatchingSound();
        WaitFindEnemy.SetActive(false);
        VSSprite.SetActive(true);
        MatChFX.SetActive(true);
        enemyInfo.InfoObject.SetActive(true);
        VsNationObj.SetActive(true);

        vsNationVeiwerSetting(matchUserInfo);
        EnemyInfoSetting(matchUserInfo);
        if(Singleton<TutorialManager>.Instance.IsPlaying) {
            Singleton<TutorialManager>.Instance.TutorialPopupSystemObj.TutorialUI.CompleteRpc = true;
        }
    }
   
	private void UserInfoSetting(int a_lv, int a_ap, int a_swin, int a_ar,
                                 int a_guildCoin, string a_guildName,
                                 vt_StatOption[] skillstatTypes )
	{
		myInfo.Level.text = LocalSwitch.GetLocalSystemMassage( SYSTEM_MESSAGE.LEVEL_FORM ).Replace("@VALUE@", a_lv.ToString());
		myInfo.ID.text = UIHelp.UIHelper.GetMyNationalAthleteName();

        myInfo.ArenaPoint.text = UIHelper.TextCommaFormat( a_ap );
        myInfo.ArenaWinningstreak.text = UIHelper.GetLocalSwitchUI( UI_MESSAGE.VictoryNum_02, a_swin );
        myInfo.ArenaWinningstreak.gameObject.SetActive(!(a_swin == 0));
        myInfo.GuildName.text = a_guildName;

        Singleton<UIManager>.I.GetMyPictureAndNationFlag(myInfo.Picture, myInfo.NationFlag);
        
        var ar = l_ArenaRank.List.Find((x) => x.ArenaRankId == a_ar);
        if ( ar != null )
        {
            // Reads a 24-bit hex colour from the start of the rank's colour string.
            myInfo.ArenaRankTexture.color = NGUIText.ParseColor24(ar.ArenaProfileColor, 0);
            myInfo.ArenaRankLabel.text = a_ar.ToString();
        }

        //길드코인
        var maxGuildCoin = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinMax);

        myInfo.GuildCoinObj.SetActive(true);

        myInfo.GuildCoinLabel.text = UIHelper.GetLocalSwitchUI(
                                                UI_MESSAGE.EquipNPointNum,
                                                                a_guildCoin,
                                                                maxGuildCoin
                                    )
                                    ;

        // Skill icons are filled last, from the equipped stat options passed in.
        UserSkillInfoSetting( skillstatTypes );
	}

    /// <summary>
    /// A null icon name hides both the texture and its count object. Any other name shows both and
    /// loads the texture from "image.assetbundle".
    /// </summary>
    private void userIconSetting(UITexture iconTex,string iconName, GameObject iconObject )
    {
        if (iconName == null )
        {
            iconTex.gameObject.SetActive(false);
            iconObject.SetActive(false);
        }
        else
        {
            iconTex.gameObject.SetActive(true);
            iconObject.SetActive(true);
            iconTex.mainTexture =
                  ResourceLoader.LoadType<Texture2D>(iconName, "image.assetbundle");

        }
    }

    /// <summary>
    /// The same string is reused for both sides. Each side's badge object is hidden when its grade
    /// image name is null or empty, while the sprite and win count label are still assigned.
    /// </summary>
    void vsNationVeiwerSetting(MatchUserInfo matchUserInfo )
    {
        string vsNationGradeImgName = string.Empty;
        vsNationGradeImgName = UIManager.Instance.GetBattleGradeImgName(Cache.Me.ArenaInfo.MyNationScore);
        MyVsNation.SetActive(!vsNationGradeImgName.IsNullOrEmpty());
        myInfo.VsNationTitle.spriteName = vsNationGradeImgName;
        myInfo.VsNationTitle.MakePixelPerfect();
        myInfo.VsNationWinCount.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NationalRankPoint_2,Cache.Me.ArenaInfo.MyNationScore);

        vsNationGradeImgName = UIManager.Instance.GetBattleGradeImgName(matchUserInfo.myNationScore);
        EnemyVsNation.SetActive(!vsNationGradeImgName.IsNullOrEmpty());
        enemyInfo.VsNationTitle.spriteName = vsNationGradeImgName;
        enemyInfo.VsNationTitle.MakePixelPerfect();
        enemyInfo.VsNationWinCount.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NationalRankPoint_2,matchUserInfo.myNationScore);
    }

    /// <summary>
    /// First pass: null options are skipped without taking a slot, so they shift later options
    /// forward; for example [null, A] puts A in slot 0. A stat type with no matching group gets a 0
    /// skill id and a 0 stat. Second pass: id 0 hides the slot's icon and count, and any other id
    /// shows the skill icon with the stat value. Every entry that is kept needs an element at the
    /// same slot in SkillIcon, SkillCountObject and SkillCount.
    /// </summary>
    public void UserSkillInfoSetting( vt_StatOption[] skillstatType )
    {
        var skillList = new System.Collections.Generic.List<int>();
        var skillstatTypeList = new System.Collections.Generic.List<int>();
        for ( int skillslot = 0; skillslot < skillstatType.Length; skillslot++ )
        {
            if ( skillstatType[skillslot] == null )
                continue;

            var skill = l_StatOptionGroup.List.Find( (x) => x.StatType == (int)skillstatType[skillslot].StatType );
            if ( skill != null )
            {
                skillList.Add(skill.SkillId);
                int skillstat = vt_StatOption.GetRawValueByType ( skillstatType[skillslot].StatType, skillstatType[skillslot].StatOptionLevel );
                skillstatTypeList.Add(skillstat);
            }
            else
            {
                skillList.Add(0);
                skillstatTypeList.Add(0);
            }
        }

        string iconName;
        l_Skill skillinfo;
        for (int skillslot = 0 ; skillslot < skillList.Count; skillslot++)
        {
            if ( skillList[skillslot] != 0 )
            {
                // If the skill id is not in l_Skill, the icon name stays null, so the icon is
                // hidden, but the count text is still written.
                skillinfo = l_Skill.List.Find( ( x ) => x.Id == skillList[skillslot] );

                iconName = null;
                if(skillinfo != null)
                {
                    iconName = skillinfo.Icon;
                }

                userIconSetting(myInfo.SkillIcon[skillslot], iconName, myInfo.SkillCountObject[skillslot]);
                myInfo.SkillCount[skillslot].text = skillstatTypeList[skillslot].ToString();
            }
            else
            {
                iconName = null;
                userIconSetting(myInfo.SkillIcon[skillslot], iconName, myInfo.SkillCountObject[skillslot]);
            }
        }
    }
    /// <summary>
    /// Fills the opponent panel from the match data, in the same way as the local panel. It also
    /// stores the opponent's guild coin in Cache.Me.EnemyGuildCoin after the UI is set.
    /// </summary>
    public void EnemyInfoSetting( MatchUserInfo matchUserInfo )
    {
        enemyInfo.Level.text = LocalSwitch.GetLocalSystemMassage( SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", matchUserInfo.player.Level.ToString());
        enemyInfo.ID.text = UIHelp.UIHelper.GetNationalAthleteName( matchUserInfo.profile );

		enemyInfo.GuildName.text = matchUserInfo.profile.GuildName;
        enemyInfo.ArenaPoint.text = UIHelp.UIHelper.TextCommaFormat(matchUserInfo.arenaPoint);
        enemyInfo.ArenaWinningstreak.text = UIHelp.UIHelper.GetLocalSwitchUI( UI_MESSAGE.VictoryNum_02, matchUserInfo.continuityWinCount );

        Singleton<UIManager>.I.GetPictureAndNationFlag(enemyInfo.Picture, enemyInfo.NationFlag, matchUserInfo.profile);
        if (matchUserInfo.continuityWinCount == 0)
        {
            enemyInfo.ArenaWinningstreak.gameObject.SetActive(false);
        }
        else
        {
            enemyInfo.ArenaWinningstreak.gameObject.SetActive(true);
        }

        // 상대의 아레나 랭크 값을 보이고, 색 변경하기
        l_ArenaRank ar = l_ArenaRank.List.Find( (x) => x.ArenaRankId == matchUserInfo.profile.ArenaRank );
        if ( ar != null )
        {
            enemyInfo.ArenaRankTexture.color = NGUIText.ParseColor24(ar.ArenaProfileColor, 0);
            enemyInfo.ArenaRankLabel.text = matchUserInfo.profile.ArenaRank.ToString();
        }

        //길드코인
        var maxGuildCoin = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinMax);
        enemyInfo.GuildCoinObj.SetActive(true);
        enemyInfo.GuildCoinLabel.text = UIHelper.GetLocalSwitchUI(
                                                        UI_MESSAGE.EquipNPointNum,
                                                        matchUserInfo.player.GuildCoin,
                                                        maxGuildCoin
                                        )
            ;

        enemySkillInfoSetting(matchUserInfo);
        Cache.Me.EnemyGuildCoin = matchUserInfo.player.GuildCoin;
    }

    /// <summary>
    /// A null skill id list returns early, leaving the enemy icons as they were. Otherwise every
    /// icon slot is hidden first, then ids other than 20002 fill slots one after another. Counts
    /// are read from skillCountList at the id's own index, for example ids [20002, 5, 7] put 5 in
    /// slot 0 with count [1] and 7 in slot 1 with count [2].
    /// </summary>
    void enemySkillInfoSetting(MatchUserInfo matchUserInfo)
    {
        if ( matchUserInfo.skillIdList == null )
        {
            return;
        }

        string iconName = null;
        int skill_index = 0;

        for (int i = 0; i < enemyInfo.SkillIcon.Length; i++)
        {
            userIconSetting(enemyInfo.SkillIcon[i], iconName, enemyInfo.SkillCountObject[i]);
        }

        l_Skill skillInfo;
        for (int i = 0; i < matchUserInfo.skillIdList.Count; i++)
        {
            if (matchUserInfo.skillIdList[i] != 20002)
            {
                skillInfo = l_Skill.List.Find((x) => x.Id == matchUserInfo.skillIdList[i]);
                iconName = null;
                if (skillInfo != null)
                {
                    iconName = skillInfo.Icon;
                }
                userIconSetting(enemyInfo.SkillIcon[skill_index], iconName, enemyInfo.SkillCountObject[skill_index]);
                enemyInfo.SkillCount[skill_index].text = matchUserInfo.skillCountList[i].ToString();
                skill_index++;
            }
        }
    }

    /// <summary>
    /// Shows the countdown object on the first call, then writes the seconds into localized string
    /// 323 by replacing "{0}".
    /// </summary>
    public void CountDown(int second)
    {
        if ( BattleReadyCount != null && !BattleReadyCount.activeInHierarchy)
        {
            BattleReadyCount.SetActive(true);
        }

        if ( BattleCountdownNum != null )
        {
            BattleCountdownNum.text =
            LocalSwitch.GetLocalUIString(323).Replace( "{0}", second.ToString() );
        }

        if ( BattleCountdownAnim != null )
        {
            // Turning the animated label off and on again re-runs its enable-time behaviour on
            // every tick.
            BattleCountdownAnim.gameObject.SetActive(false);
            BattleCountdownAnim.text =
            LocalSwitch.GetLocalUIString(323).Replace( "{0}", second.ToString() );
            BattleCountdownAnim.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only LobbyRpcException is handled. Other policy types are ignored.
    /// </summary>
    protected override void OnNetworkException(NetworkPolicyType type)
    {
        switch(type)
        {
            case NetworkPolicyType.LobbyRpcException:
                StartCoroutine(EndProcessByNetworkException());
                break;
        }
    }

    /// <summary>
    /// Checks once per frame until the current form's type is this form's type, then force-cancels
    /// without a server request and closes. It keeps waiting for as long as another form is on top.
    /// </summary>
    private IEnumerator EndProcessByNetworkException()
    {
        while(true)
        {
            if(UIManager.BaseScene.currentForm.Type == EFormType.PVPMatchingRoomForm)
            {
                MatchCancel( true );
                OnClose();
                yield break;
            }

            yield return null;
        }
    }

    private void playMatchingSound()
    {
        FmodAudioController.Instance.playOneShot("SoundBox", "Animation_slideIn");
    }

    #region Unit
    /// <summary>
    /// The array fields are indexed by the same skill slot number. SkillIcon defaults to
    /// SkillSlotMax entries.
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        public UITexture Picture;
        public UITexture NationFlag;
        public GameObject InfoObject;
        public UILabel GuildName;
        public UILabel ID;
        public UILabel Level;
        public UITexture ArenaRankTexture;
        public UILabel ArenaRankLabel;
        public UILabel ArenaPoint;
        public UILabel ArenaWinningstreak;
        public UILabel VsNationName;
        public UISprite  VsNationTitle;
        public UILabel VsNationWinCount;
        public UITexture[] SkillIcon = new UITexture[SkillSlotMax];
        public GameObject[] SkillCountObject;
        public UILabel[] SkillCount;
        public GameObject NationalAthleteFxObj;
        public GameObject GuildCoinObj;
        public UILabel GuildCoinLabel;
    }

    #endregion
}
