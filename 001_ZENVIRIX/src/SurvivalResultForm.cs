/*
 * Drives the survival result screen. UpdateInfo is the entry point: it stores the result, builds
 * the end tab and a result-type-specific info tab, fills the player's panel, and starts the
 * ranking-popup and detail-fetch coroutines. The info tab reports the player's choice through
 * SetSelectButtonIndex and OnSelectChangeItemButton. StartEndCutScene, reached by the next button
 * or the tab's countdown, locks the tab and sends that choice by RPC. Once the choice state
 * reaches CHOICE_COMPLETE, it calls GotoNextPlay with LastState.Match.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UIHelp;
using System.Linq;

/// <summary>
/// 생존전 결과폼.
/// </summary>
public class SurvivalResultForm : BaseResultForm
{
	[Serializable]
	//생존 전용.
	public class SurvivalInfo
    {
        public UILabel killCount;
        public GameObject obj_Shield;
        public UISlider slider_Shield;
        public UISlider slider_HP;
    }

    /// <summary>
    /// Seconds waited before the ranking popup opens on its own.
    /// </summary>
    public int RankingPopupTiming = 2;

	[NonSerialized]
	public BattleSurvivalResult survivalResult;

	[NonSerialized]
	public int prevArenaRank;

	public SurvivalEndTab survivalEndTab;
	public EmoticonChat myEmotionChat;
	public EmoticonChat enemyEmotionChat;

	public UserInfo myInfo;

	public SurvivalInfo mySurvivalInfo;
	public GameObject obj_TimeOut;
    public GameObject obj_SelectItemView;
    public UIDraggablePanel2 scroll_SelectItem;

    bool showChangeItemView = false;

    bool bShowRankingPopup = false;


    /// <summary>
    /// Choice sent to the server: 0 means none yet, 1 the left choice, 2 the right one.
    /// </summary>
    int selectButtonIndex = 0;
    /// <summary>
    /// Item id picked in the change-item list; 0 means none, which StartEndCutScene treats as no
    /// item picked.
    /// </summary>
    int selectItemId = 0;
    /// <summary>
    /// Scroll index of the highlighted change item, -1 when none; kept so recycled cells can
    /// restore their highlight.
    /// </summary>
    int selectChangeItemIndex = -1;


    /// <summary>
    /// Set when the end sequence begins; the info tab ignores button presses from then on.
    /// </summary>
    public bool IsEndSceneStarting { get; private set; }

	public override EFormType Type {
		get { return EFormType.SurvivalResultForm; }
	}

	string timerMsg;
	string TimeText;
	string Digit;
	TimeSpan ServerIntervalSpan;
	TimeSpan CoolSpan;
	DateTime CoolTime;
	SurvivalResultUserInfoTab tabView;
	Popup_LabelMessageInput macroPopup;

	public override void Awake()
	{
        try
        {
            base.Awake();
            this.Init();
            this.myEmotionChat.Init();
            this.enemyEmotionChat.Init();
            EndAwake = true;
        }
        catch(Exception e)
        {
            // If setup throws, the bottom buttons are shown so the screen still offers a way out,
            // the error is reported under its own tag, and the exception is rethrown.
            ShowBottomButton();
            HttpLoggingUtil.ReportClientLog("survivalresulterr1", Cache.Me.Account.AccountId, e.Message, e.StackTrace);
            throw e;
        }
	}

	public override void Start()
	{
        try
        {
            base.Start();
            
        }
        catch(Exception e)
        {
            ShowBottomButton();
            HttpLoggingUtil.ReportClientLog("survivalresulterr2", Cache.Me.Account.AccountId, e.Message, e.ToString());
            throw e;
        }

	}

	public void Init()
    {
		this.myInfo.ID.text = string.Empty;
		this.myInfo.Level.text = string.Empty;
		this.myInfo.GuildName.text = string.Empty;
		bottomObj.SetActive(false);
		if(obj_TimeOut != null)
			obj_TimeOut.SetActive(false);
        if (obj_SelectItemView != null)
            obj_SelectItemView.SetActive(false);
    }
    
	public override void Show()
	{
		base.Show();
		Singleton<BattleUIManager>.I.CloseAllGiveUpPopup();
	}

	public void UpdateInfo(BattleSurvivalResult result)
    {
        this.survivalResult = result;
        this.isWin = this.survivalResult.ResultType == ESurvivialResultType.Win;
        this.battleType = BattleType.SURVIVAL;

        // This form's GetTimeRankValue returns null, so survival keeps no time rank.
        this.timeRankValue = GetTimeRankValue();

        Setting_ResultInfo();
		Setting_UserInfo();

        StartCoroutine(startRankingPopup());
        StartCoroutine(RpcBattleDetailInfo(this.survivalResult));
    }    

    public void ShowTimeOutObject()
    {
        obj_TimeOut.SetActive(true);
    }

    public void SetSelectButtonIndex(int index, bool bChangeItem)
    {
        selectButtonIndex = index;

        ShowSelectItemView(bChangeItem);
    }
    
    IEnumerator RpcBattleDetailInfo(BattleSurvivalResult survivalResult)
    {
        if (survivalResult != null)
        {
            vCharacterDetailInfo enemyDetailInfo = null;
            List<BattleLogInfoSimple> logInfoList = null;

            // Both requests run side by side; the wait below ends only after both callbacks have
            // stored a result, and a callback that gets an error stores nothing.
            CharacterRpcHelper.GetCharacterDetailInfo(SurvivalUtil.SurvivalEnemyInfo.profile.PlayerId, false, (r, e) => 
            {
                if(e == null)
                    enemyDetailInfo = r;
            });
            CharacterRpcHelper.GetLastBattleDetailInfo((r, e) => 
            {
                if (e == null)
                    logInfoList = r.Logs.Select(x => BattleLogInfoSimple.From(x)).ToList();
            });

            yield return new WaitUntil(() => enemyDetailInfo != null && logInfoList != null);
        }


        yield return null;
    }

	void Setting_ResultInfo()
    {
        // The end tab only applies to a ranked result (Rank not 0).
        if(survivalResult.Rank != 0)
            this.survivalEndTab.InitSurvivalEndTab(survivalResult);

		ESurvivialResultType result = this.survivalResult.ResultType;

        // Builds the info tab for the result type; the bottom bar shows for a win or any ranked
        // result.
        tabView = SurvivalResultUserInfoTab.MakeInfoTab(survivalResult, this, resultObj);
        
        bottomObj.SetActive(result == ESurvivialResultType.Win || survivalResult.Rank != 0);
    }
	
	void Setting_UserInfo()
    {
        myInfo.Level.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM)
				.Replace("@VALUE@", Cache.Me.SelectedPlayer.Level.ToString());
		myInfo.ID.text = UIHelper.GetMyNationalAthleteName();
		Singleton<UIManager>.I.GetMyPictureAndNationFlag(myInfo.ProfileImageTexture, myInfo.CountryTexture);

		// The guild row is shown only when the trimmed guild name is not empty.
		myInfo.GuildName.gameObject.SetActive (false == SurvivalUtil.SurvivalMyInfo.profile.GuildName.Trim ().IsNullOrEmpty ());
		myInfo.GuildName.text = SurvivalUtil.SurvivalMyInfo.profile.GuildName;
		l_ArenaRank profileData = l_ArenaRank.List.Find(x => x.ArenaRankId == Cache.Me.SelectedPlayer.ArenaRank);
		if (profileData != null) { 
			// Tints the arena rank badge with the table colour, read by NGUI's ParseColor24 as six
			// hex digits from offset 0.
			myInfo.ArenaRankTexture.color = NGUIText.ParseColor24(profileData.ArenaProfileColor, 0); 
			myInfo.ArenaRankLabel.text = Cache.Me.SelectedPlayer.ArenaRank.ToString(); 
		}

        mySurvivalInfo.killCount.text = survivalResult.KillCount.ToString();
        mySurvivalInfo.obj_Shield.SetActive(Cache.Room.Me.Status.shield > 0);
        // The float cast keeps the division fractional: 350 health of 1000 gives 0.35, where
        // integer division would give 0.
        mySurvivalInfo.slider_HP.value = Cache.Room.Me.Status.health / (float)Cache.Room.Me.Ability.CalcHealth;
        mySurvivalInfo.slider_Shield.value = Cache.Room.Me.Status.shield / (float)Cache.Room.Me.Ability.CalcShield;
    }

    void refreshBuffList(List<Buff> buffList)
	{
		Buff buff = null;
		l_Buff buffInfo = null;
        DateTime now = DateTime.Now - Cache.Me.ServerTimeInterval;
        BuffItems = new List<Buff>();
		for(int i = 0; i < buffList.Count; i++)
		{
			buff = buffList[i];
			buffInfo = l_Buff.List.Find(x => x.Id == buff.BuffId);
			// A buff is kept only if its table row exists, its type is neither 3 nor 4,
			// RemainCount is not 0 and it expires after the server-adjusted now.
			if(buffInfo != null && buffInfo.BuffType != 3 && buffInfo.BuffType != 4 && buff.RemainCount != 0 && buff.BuffUntil > now)
			{
                BuffItems.Add(buffList[i]);
            }				
		}
	}

    IEnumerator startRankingPopup()
    {
        // Unranked results (Rank below 1) get no automatic popup.
        if(survivalResult.Rank < 1)
            yield break;

        // While this flag is set the exit and ranking buttons do nothing, so the popup can't be
        // opened twice or skipped by leaving.
        bShowRankingPopup = true;
        yield return new WaitForSeconds(RankingPopupTiming);
        showRankingPopup();
        bShowRankingPopup = false;
    }

    IEnumerator StarAniAndCheckPopup()
    {
        yield return null;
    }
    
    public void ShowBottomButton()
    {
        bottomObj.SetActive(true);
    }
    
    public void ShowSelectItemView(bool active)
    {
        // Only toggles when needed. Hiding clears the highlighted cell so a later show starts with
        // none, but selectItemId is kept.
        if(obj_SelectItemView.activeSelf != active)
            obj_SelectItemView.SetActive(active);

        if(!active)
        {
            selectChangeItem = null;
            selectChangeItemIndex = -1;
            return;
        }

        showChangeItemView = true;
        List<vt_PlayerItem> rootItemList = survivalResult.RootableItemList;
        
        SurvivalChangeListItem surItem = null;
        // Each cell pairs a rootable item with SurvivalUtil.Get_MyItem for its SubCategory; the
        // cell at selectChangeItemIndex is re-bound to selectChangeItem and is the only one shown
        // as active.
        scroll_SelectItem.Init(rootItemList.Count, (item, index) =>
        {
            surItem = item.ScrollList as SurvivalChangeListItem;
            if(surItem != null)
                surItem.SetInfo(SurvivalUtil.Get_MyItem(rootItemList[index].Item.SubCategory), rootItemList[index], OnSelectChangeItemButton);

            if(selectChangeItemIndex == index)
                selectChangeItem = surItem;

            surItem.SetActive(selectChangeItemIndex == index);
        });
        scroll_SelectItem.ResetPosition();
    }

    public void OnNextButton()
    {
        StartEndCutScene();
    }

    SurvivalChangeListItem selectChangeItem = null;

    public void OnExitButton()
    {
        if(bShowRankingPopup)
            return;

        UnitySingleton<SurvivalManager>.I.LeaveSurvival();
        StartCoroutine(GotoLobby());
    }

    public void OnRankingPopupButton()
    {
        if(bShowRankingPopup)
            return;

        showRankingPopup();
    }

    public void OnSelectChangeItemButton(SurvivalChangeListItem item, int itemId)
    {
        // The previous cell is switched off only when a different index is picked.
        if (selectChangeItem != null)
            if (item.ListItem.Index != selectChangeItemIndex)
                selectChangeItem.SetActive(false);
        selectItemId = itemId;
        selectChangeItem = item;
        selectChangeItemIndex = item.ListItem.Index;
        // Forwards the chosen rootable item to the tab, which puts it on the currently selected
        // choice button.
        tabView.SetSelectItem(survivalResult.RootableItemList[selectChangeItemIndex]);
    }
        
    DateTime GetNowServerTime()
    {
        return DateTime.Now - ServerIntervalSpan;
    }

    void StartEndCutScene()
    {
        // Set first so the tab's button handlers return and the choice can't change while it is
        // being sent.
        IsEndSceneStarting = true;
        ShowSelectItemView(false);
        
        tabView.SetButtonLock();

        // Forces the left choice when nothing was chosen, or when the item list was opened, the
        // left choice isn't taken and no item was picked: right (2) with selectItemId 0 becomes 1.
        if (selectButtonIndex == 0 || (selectButtonIndex != 1 && showChangeItemView && selectItemId == 0))
        {
            selectButtonIndex = 1;
            tabView.OnLeftButtonCompulsion();
        }

        // The state is set to CHOICE before the RPC; StartSurvivalResultChoice later waits for
        // CHOICE_COMPLETE.
        SurvivalUtil.Set_SurvivalChoiceState(SurvivalUtil.SURVIVAL_CHOICE.CHOICE);
        Rpc.I.SurvivalBattleRpc.SurvivalResultChoice(selectButtonIndex, selectItemId, SurvivalResultChoiceResult);
    }

    void SurvivalResultChoiceResult(Exception e)
    {
        if (e == null)
        {
            StartCoroutine(StartSurvivalResultChoice());
        }
        else
        {
            // On failure the error popup leads to OnExitButton, which leaves survival for the
            // lobby.
            RpcExceptionHandling.ShowCommonPopup(e, OnExitButton);
        }
    }

    void showRankingPopup()
    {
        // The member list is built and sorted once, on first open, and reused after that.
        if(listMember == null)
        {
            listMember = new List<vt_Profile>(UnitySingleton<SurvivalManager>.I.DicMatchUser.Values);
            listMember.Sort((x, y) => 
            {
                int xIndex = -1;
                int yIndex = -1;
                // Orders players ascending by their DicDeadUser value. A missing name counts as 0,
                // since TryGetValue overwrites the -1 with default on a miss; List.Sort is
                // unstable, so equal values may come in any order.
                UnitySingleton<SurvivalManager>.I.DicDeadUser.TryGetValue(x.PlayerName, out xIndex);
                UnitySingleton<SurvivalManager>.I.DicDeadUser.TryGetValue(y.PlayerName, out yIndex);
                if (xIndex > yIndex)
                    return 1;
                else if (xIndex < yIndex)
                    return -1;
                else
                    return 0;
            });
        }

        var popup = BattleUIManager.BaseScene.ShowPopUpType(EPopUpType.SurvivalRankPopup)
            as SurvivalRankPopup;

        popup.Init(listMember);
    }    
    
    List<vt_Profile> listMember = null;
    bool EndAwake = false;

    IEnumerator StartSurvivalResultChoice()
    {
        // Polls once per frame until the choice state is CHOICE_COMPLETE, then moves to the next
        // match.
        while(true)
        {
            if(SurvivalUtil.eSurvivalChoiceState == SurvivalUtil.SURVIVAL_CHOICE.CHOICE_COMPLETE)
                break;

            yield return null;
        }

        StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.Match));
    }

    /// <summary>
    /// Replay and battle lobby do nothing on this screen.
    /// </summary>
    public override void OnReplayButton()
    {
    }

    public override void OnBattleLobbyButton()
    {
    }
    public override int[] GetTimeRankValue()
    {
        return null;
    }
}
