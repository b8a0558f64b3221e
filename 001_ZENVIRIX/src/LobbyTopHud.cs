/*
 * Drives the lobby's top bar: currency labels, the screen title, the mail alert, the guild-coin
 * widget, the friendly-match button and a quick menu that jumps between forms. Show(true)
 * snapshots the player's currency values into _GoodsValueList, and UpdateEnergyInfo's server reply
 * re-snapshots them and releases the update locks. Each frame, Update compares the snapshot with
 * the live values in Cache.Me. On a change it starts MoneyCounting's label animations from the old
 * to the new values; otherwise it writes the labels directly once and relocks. The cash
 * animation's completion calls UpdateUnLock, which refreshes the snapshot so the next change is
 * measured from the displayed values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class LobbyTopHud : MonoBehaviour
{
	private const float shortDuration = 0.5f;

	private const float longDuration = 0.5f;

	[SerializeField]
    private List<QuickInfo> QuickInfoList;

	[SerializeField]
    private GameObject QuickMenuObj;

	[SerializeField]
    private GameObject MenuObj;

	[SerializeField]
    private GameObject PostNewMark;

	private BaseFormScene baseScene;

	public UITweener[] tweeners;

	public UILabel title;

	public UILabel titleShadow;

	public UILabel SilverArrowTimeLabel;

	public GameObject[] TopObject;

	public List<UILabel> lblValues;

	public LobbyProfile profile;

	private int _maxArrow;

	private int _maxHonor;
	
	[NonSerialized]
	public bool IsEnchantStonActive;

	private float glodenArrowTime;

	private float silvertime;

	private long[] _GoodsValueList;

	private float updateCheckTime;

	[SerializeField]
	private GameObject _friendlyMatchObject;

	[SerializeField]
	private GameObject _guildCoinObj;

	[SerializeField]
	private GameObject _guildCoinButtonObj;

	[SerializeField]
	private UILabel _guildCoinLabel;
	
	/// <summary>
	/// Each value is also the index into lblValues, _GoodsValueList and isUpdateLocks, so
	/// reordering the members moves data between slots.
	/// </summary>
	public enum E_TYPE
	{
		GOLD = 0,
		GOLDBAR = 1,
		SILVERARROW = 2,
		MYSTERYCRYSTAL = 3,
		ARENASTONE = 4,
		GOLDARROW = 5,
		EVENTCOIN = 6
	}
	
    public bool isUpdateLock { get; set; } // 가격을 업데이트 할 수 있는 상태인가?

	private long curHonor { get; set; }

	private long curGoldArrow { get; set; }

	private int curEnchantSton { get; set; }

	/// <summary>
	/// Per-currency locks set through ActiveUpdateLock; MoneyInfoUpdate writes nothing while either
	/// the GOLD or the GOLDBAR slot is set.
	/// </summary>
	private bool[] isUpdateLocks = new bool[5];

	private bool goldenArrowTimeShow = true;

	private bool silverArrowTimeShow = true;

	/// <summary>
	/// Stores an absolute deadline and exposes the remaining seconds. For example, setting 30 at
	/// RealTime.time 100 stores 130, so reading at time 110 returns 20.
	/// </summary>
	private float GoldenArrowTime
	{
		get
		{
			return glodenArrowTime - RealTime.time;
		}
		set
		{
			glodenArrowTime = value + RealTime.time;
		}
	}

	/// <summary>
	/// Same deadline scheme as GoldenArrowTime. Update reads it as a countdown, so a value of zero
	/// or below means the refill interval has elapsed.
	/// </summary>
	private float SilverArrowTime
	{
		get
		{
			return silvertime - RealTime.time;
		}
		set
		{
			silvertime = value + RealTime.time;
		}
	}

	/// <summary>
	/// The enum value is used directly as the array index into isUpdateLocks.
	/// </summary>
	public void ActiveUpdateLock(E_TYPE type, bool bActive)
	{
		isUpdateLocks[(int)type] = bActive;
	}
	
	/// <summary>
	/// Must run before the back button or any form navigation, since those calls go through
	/// baseScene.
	/// </summary>
	public void Init(BaseFormScene scene)
	{
		this.baseScene = scene;
		this.isUpdateLock = false;
	}
	
	/// <summary>
	/// Re-registers the friendly-match exception hook on each enable, paired with the disconnect in
	/// OnDisable. The button is shown only while a friendly-match request is pending.
	/// </summary>
	private void OnEnable()
	{
        ViviparityBarActive(false);
		FriendlyMatcRpcHelper.ConnectException();	

		if (null != Cache.Me.friendlyMatchRequester)
		{
			SetFriendlyMatch(true);
		}
		else
		{
			SetFriendlyMatch(false);	
		}
	}
	
	private void OnDisable()
	{
		FriendlyMatcRpcHelper.DisConnectException();
	}
	
	
	/// <summary>
	/// Builds the snapshot that IsChangeGoods compares against, indexed by E_TYPE. Slots 2, 3 and 5
	/// stay 0, and GetGoodsValue also returns 0 for those types, so they never report a change.
	/// Without a player or account, all seven slots are zero.
	/// </summary>
	private void InitGoodsValue()
	{
		if (null == Cache.Me.SelectedPlayer || null == Cache.Me.Account)
		{
			_GoodsValueList = new long[7];
			return;
		}

		_GoodsValueList = new long[]
		{
            Cache.Me.SelectedPlayer.Gold  //G_GOLD = 0,
			, Cache.Me.TotalCash()   // G_CASH = 1,
			, 0  // G_SILVERARROW = 2,
			, 0 // G_MYSTERYSTONE = 3,
	 		, Cache.Me.SelectedPlayer.ArenaToken1 //G_ARENATOKEN1 = 4,
			, 0 // G_GOLDARROW = 5,
            , Cache.Me.SelectedPlayer.EventCoin
		};
	}

    /// <summary>
    /// Compares against activeInHierarchy, so SetActive is still called when the object itself is
    /// active but hidden by an inactive parent.
    /// </summary>
    public void ViviparityBarActive(bool active)
    {
        if (TopObject[4].activeInHierarchy != active)
            NGUITools.SetActive(TopObject[4], active);
    }

    public void MysteryBarActive(bool active)
    {
        if (TopObject[3].activeSelf != active)
            NGUITools.SetActive(TopObject[3], active);
    }

    /// <summary>
    /// Reapplies localized text to every LocaleConvert under this object, including inactive
    /// children are not covered since GetComponentsInChildren skips them by default.
    /// </summary>
    private void LanguageConvert()
    {        
        LocaleConvert[] list = this.gameObject.GetComponentsInChildren<LocaleConvert>();
        foreach( LocaleConvert l in list )
        {
            l.Convert();
        }   
    }
    
    /// <summary>
    /// Starts true, so the first Show(true) returns immediately unless Show(false) ran before it.
    /// </summary>
    private bool isShow = true;
	public void Show(bool bShow)
	{
        // Repeated calls with the same state return early, which skips the refresh work below.
        if (isShow == bShow) return;
        if (bShow)
        {
            LanguageConvert();

            this.isUpdateLock = false;
            QuickMenuButtonActive();
            EventConActive();
            SliverArrowActive();
	        // The snapshot is taken before the object is activated. Update only runs while the
	        // object is active, so its first frame compares against current values.
	        InitGoodsValue();
	        NGUITools.SetActive(gameObject, true);

            UpdateGuildCoin();
            UpdateCharacterInfo();
            // Starts the server request whose reply re-snapshots the goods and clears both update
            // locks.
            UpdateEnergyInfo();
        }
        else
        {
            NGUITools.SetActive(gameObject, false);
        }       
        isShow = bShow;
    }

    /// <summary>
    /// Showing the bar always starts with the quick menu closed when one is assigned.
    /// </summary>
    private void QuickMenuButtonActive()
    {
        if (QuickMenuObj != null)
        {
            QuickMenuActive(false);
        }
    }

    // 데일리 퀘스트 오픈관련 enable처리..
    private void EventConActive()
    {
        // With no current form, the event icon at TopObject[6] is hidden. Otherwise it shows only
        // on the lobby or shop forms, and only when the EventAchievementOnOff variable equals 1.
        BaseForm curForm = UIManager.BaseScene.currentForm;
        if(curForm == null)
        {
            NGUITools.SetActive(TopObject[6], false);
            return;
        }
        
        if(curForm.Type == EFormType.LobbyMainForm2 || curForm.Type == EFormType.ShopForm)
            NGUITools.SetActive(TopObject[6], l_SystemVariable.GetData<int>("EventAchievementOnOff") == 1 ? true : false);
        else
            NGUITools.SetActive(TopObject[6], false);
    }

	/// <summary>
	/// Always hides the bar at index 2 and the mystery bar. The golden-arrow bar at index 5 is
	/// shown only for the raid-ready and survival forms. GoldenArrowInfoUpdate fills its label only
	/// while it is active.
	/// </summary>
	private void SliverArrowActive()
	{
        TopObject[2].SetActive(false);
	    MysteryBarActive(false);
        BaseForm curForm = UIManager.BaseScene.currentForm;
        if (curForm != null && (curForm.Type == EFormType.WorldRaidReadyForm2 || curForm.Type == EFormType.SurvivalForm))
        {
            if (TopObject[5].activeSelf == false)
            {
                TopObject[5].SetActive(true);
            }
        }
	    else if (TopObject[5].activeSelf )
        {
            TopObject[5].SetActive(false);
        }
	}

    // baseScenec에서 화면전환 관련 처리시 호출된다.
	public void UpdateTitle(EFormType UIType)
	{
        // Does nothing when the title label is unassigned.
        if (title == null)
            return;
        string titleTxt = string.Empty;
        
        switch (UIType)
        {
            case EFormType.LobbyMainForm2:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_Lobby);
                break;
            // The inventory and skill screens change their title depending on whether the player
            // is inside survival mode.
            case EFormType.SurvivalInventoryForm:
                if (SurvivalUtil.bInnerSurvival)
                { titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalGearTitle); }
                else
                { titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_Hero); }
                break;
            case EFormType.ShopForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_Shop);
                break;
            case EFormType.CashShopForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_CashShop);
                break;
            case EFormType.PVEChapterForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_PveChapter);
                break;
            case EFormType.WorldRaidReadyForm2:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_Raid);
                break;
            case EFormType.PVPBattleReadyForm3:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_Arena);
                break;
            case EFormType.SurvivalSkillForm:
                if (SurvivalUtil.bInnerSurvival)
                { titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalTalentTitle); }
                else
                { titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.UIInven_03); }
                break;
            case EFormType.GuildForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LobbyMainForm_08);
                break;
            case EFormType.GuildForm_AfterJoin:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LobbyMainForm_08);
                break;
            case EFormType.ItemAdvancementForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.UIInven_EquipTab_11);
                break;
            case EFormType.ItemEnchantForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.UIInven_EquipTab_12);
                break;
            case EFormType.MaterialEditForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.UIInven_Equip_01);
                break;
            case EFormType.ArenaInfoForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPBattleReadyFormTab_16);
                break;
            case EFormType.CharDetailInfo:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TopBar_CharacterInfo);
                break;
            // Paired cases share a title between the normal and survival variants of the same
            // screen.
            case EFormType.AdventureForm:
            case EFormType.SurvivalAdventureForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Adventure);
                break;
            case EFormType.RankingForm:
            case EFormType.SurvivalRankingForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LobbyMainForm_07);
                break;
            case EFormType.NationalRankingForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.InvenCharacterDetailInfoPopup_02);
                break;
            case EFormType.SurvivalForm:
                titleTxt = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalMainTitle);
                break;
            // Any form type not listed clears the title.
            default:
                titleTxt = string.Empty;
                break;
        }

        // Both labels are written together, so the shadow always matches the title; if the shadow
        // label is missing, neither label is updated.
        if (title != null && titleShadow != null)
        {
            title.text = titleTxt;
            titleShadow.text = titleTxt;
        }
    }

	public void UpdateCharacterInfo()
	{
	    if (profile != null)
		    profile.UpdateCharacterInfo();
    }

	
	/// <summary>
	/// The give button appears only when the coin balance reaches the minimum gift and the player
	/// belongs to a guild with a nonzero id. For example, with a minimum of 100, 150 coins and
	/// guild id 7, it shows; with 99 coins, it is hidden. The label shows the balance against the
	/// configured maximum.
	/// </summary>
	public void UpdateGuildCoin()
	{
        int guildCoinMax = l_SystemVariable.GetData<int>("TempGuildCoinMax");
        int guildCoinGiveMin = l_SystemVariable.GetData<int>("TempGuildCoinGiveMin");
        long guildCoin = Cache.Me.SelectedPlayer.GuildCoin;

        vt_Guild guild = Cache.Me.GetSelectedGuildInfo();

        NGUITools.SetActive(_guildCoinObj, true);
        NGUITools.SetActive(_guildCoinButtonObj, guildCoin >= guildCoinGiveMin && guild != null && guild.GuildId != 0);

        if (_guildCoinLabel != null)
            _guildCoinLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.EquipNPointNum, guildCoin, guildCoinMax);
	}

	public void SetArenaPoint(int arenaPoint)
	{
	    if (profile != null)
		    profile.SetArenaPoint(arenaPoint);
	}

	public void SetNationalAthlete(bool isNationalAthlete)
	{
	    if (profile != null)
		    profile.SetNationalAthlete(isNationalAthlete);
	}


	public void OnBack()
	{
		this.baseScene.OnBack();
	}

	/// <summary>
	/// 은화 갱신
	/// </summary>
    public void UpdateEnergyInfo(System.Action OnCallback = null)
	{
        vt_Player player = Cache.Me.ListPlayer.Find(e => e.PlayerId == Cache.Me.Account.LastPlayerId);
        l_Character currCharacterInfo = l_Character.List.Find(e => e.Level == player.Level);

		// Asynchronous request. On error, a popup is shown and OnCallback is not invoked.
		InventoryRpcHelper.GetStartChargeTime(delegate(StartChargeTime result, Exception e)
        {
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e, null);
				return;
			}

            // Restarts the local honor count and sets the silver countdown from the server's
            // charge start time.
            curHonor = 0;
            SilverArrowTime = result.StartTimeForChargeHonor;
            // Re-snapshots the goods and clears both locks, so the next Update either animates a
            // change or rewrites the labels directly.
            UpdateUnLock();
            GoldenArrowInfoUpdate();

            if (null != OnCallback)
            {
                OnCallback();
            }
		});
	}

    /// <summary>
    /// Writes the golden-arrow label as "count/max", for example "3/5". If reading the configured
    /// maximum throws, it falls back to the bare count.
    /// </summary>
    private void GoldenArrowInfoUpdate()
    {
        if (TopObject[5] != null)
        {
            if (TopObject[5].activeSelf)
            {
                try
                {
                    int nMax = l_SystemVariable.GetData<int>(SystemVariable.GoldenArrowMax);
                    /// 화살표 개수
                    lblValues[(int)E_TYPE.GOLDARROW].text
                        = string.Format("{0}/{1}", Cache.Me.SelectedPlayer.GoldenArrow, nMax);
                }
                catch (System.Exception)
                {
                    lblValues[(int)E_TYPE.GOLDARROW].text
                        = string.Format("{0}", Cache.Me.SelectedPlayer.GoldenArrow);
                }
            }
        }
    }

    private void Update()
	{
		// While honor is below _maxHonor and the countdown has expired, the fill count is added
		// and the next deadline is carried over from the overshoot. For example, a remaining time
		// of -0.2 with a refill time of 300 becomes 299.8, so intervals do not drift. At or above
		// the maximum, the local countdown is set to -1.
		float ralteiTime = SilverArrowTime;
		if (_maxHonor > curHonor)
		{
			if (ralteiTime <= 0f)
			{
				curHonor += l_SystemVariable.GetData<int>("HonorFillCount");
                ralteiTime += l_SystemVariable.GetData<int>("HonorRefillTime");
                SilverArrowTime = ralteiTime;
			}
		}
		else
        {
			ralteiTime = -1f;
        }

        /// UI 업데이트를 일시적으로 막는다
        if (false == this.isUpdateLock)
		{
			// A currency change while unlocked arms an animated count: the lock is set and the
			// counting lock is cleared for the block below.
			if (true == IsChangeGoods())
			{
				this.isUpdateLock = true;

                this.isCountingLock = false;

			}
        }
		
		// Setting the counting lock first lets MoneyCounting's own isCountingLock check pass, and
		// keeps later frames from starting the same coroutines again.
		if (true == this.isUpdateLock && false == this.isCountingLock)
		{
			this.isCountingLock = true;
			if (null != Cache.Me.SelectedPlayer)
			{
				MoneyCounting();
			}
		}

        // Reached only when nothing changed since the last snapshot. The labels are written
        // directly once, then relocked until UpdateUnLock runs again.
        if (false == this.isUpdateLock)
        {
            /// 돈은 조금만 지연해서 지급하는 케이스도 있기 때문에
            /// 코루틴이 끼어 들지 못하게 하는 효과 발견
            /// 그래서 > 루틴 외부에서 강제 출력 처리
            MoneyInfoUpdate(Cache.Me.SelectedPlayer.Gold, Cache.Me.TotalCash());
            GoldenArrowInfoUpdate();            
            tempLblSetting(E_TYPE.ARENASTONE, Cache.Me.SelectedPlayer.ArenaToken1.ToString());
            this.isUpdateLock = true;
        }

        /// 우편함 상단 알림 표시 갱신
        if (PostNewMark.activeSelf != Cache.Me.newPostFlag)
        {
            PostNewMark.SetActive(Cache.Me.newPostFlag);
        }
	}
    /// <summary>
    /// Start at a value the real amounts are not expected to match, so the first call writes both
    /// labels. After that, each label is rewritten only when its amount changes.
    /// </summary>
    long m_oldGold = -999999;
    long m_oldCash = -999999;
    public void MoneyInfoUpdate( long Gold, long Cash)
    {
        if (isUpdateLocks[(int)E_TYPE.GOLD]) return;
        if (isUpdateLocks[(int)E_TYPE.GOLDBAR]) return;

        if (m_oldGold != Gold)
        {
            tempLblSetting(E_TYPE.GOLD, GameInfoParser.NumberUnitParse(Gold));
            m_oldGold = Gold;
        }

        if(m_oldCash != Cash)
        {
            tempLblSetting(E_TYPE.GOLDBAR, GameInfoParser.NumberUnitParse(Cash));
            m_oldCash = Cash;
        }
    }

    /// <summary>
    /// Index-guarded label write; a type beyond the list's length is ignored without error.
    /// </summary>
    void tempLblSetting(E_TYPE type, string str)
    {
        if (lblValues != null && (int)type < lblValues.Count)
        {
            lblValues[(int)type].text = str;
        }
    }

    //게임머니 정보에 변화가 일어났는가?
    private bool IsChangeGoods()
    {
        if (_GoodsValueList == null) return false;

        bool bIsChange = false;

        for (int i = 0; i < _GoodsValueList.Length; ++i)
        {
            if (_GoodsValueList[i] != GetGoodsValue((E_TYPE)i))
            {
                bIsChange = true;
                break;
            }
        }

        return bIsChange;
    }

    /// <summary>
    /// 상단바 표시용 그동안 보관한 값을 업데이트 합니다
    /// </summary>
    private void SetGoodsValue()
    {
        for (int i = 0; i < _GoodsValueList.Length; ++i)
        {
            long value = GetGoodsValue((E_TYPE)i);
            
            if (_GoodsValueList[i] != value)
            {
                _GoodsValueList[i] = value;
            }
        }
    }

    /// <summary>
    /// Only four types have live sources. Silver arrow, mystery crystal and golden arrow return 0,
    /// matching their fixed 0 slots in the snapshot. Without a selected player, every type returns
    /// 0.
    /// </summary>
    private long GetGoodsValue(E_TYPE goodsType)
    {
        if (null == Cache.Me.SelectedPlayer)
        {
            return 0;
        }

        long ret = 0;

        switch (goodsType)
        {
            case E_TYPE.GOLD:
                {
                    ret = Cache.Me.SelectedPlayer.Gold;
                }
                break;
            case E_TYPE.GOLDBAR:
                {
                    ret = Cache.Me.TotalCash();
                }
                break;
            case E_TYPE.ARENASTONE:
                {
                    ret = Cache.Me.SelectedPlayer.ArenaToken1;
                }
                break;
            case E_TYPE.EVENTCOIN:
                {
                    ret = Cache.Me.SelectedPlayer.EventCoin;
                }
                break;
        }
      
        return ret;
    }
    
    private float _TimeTick = 1f;

    /// <summary>
    /// 머니정보 시간상 카운팅이 문제없는지
    /// </summary>
    private bool isCountingLock = true;

    /// <summary>
    /// End point of a counting cycle and of the energy-info reply. The refreshed snapshot stops
    /// IsChangeGoods from reporting the same change again.
    /// </summary>
    private void UpdateUnLock()
    {
        SetGoodsValue();
        isUpdateLock = false;
        isCountingLock = false;
    }
    /// <summary>
    /// Animates the gold, cash, arena-token and event-coin labels from their snapshot values to the
    /// live ones. Only the cash animation carries UpdateUnLock, so the locks are released when that
    /// counter finishes. The up/down sounds play for gold and cash only.
    /// </summary>
    public void MoneyCounting()
    {
        if (isCountingLock)
        {
            vt_Player player = Cache.Me.ListPlayer.Find(e => e.PlayerId == Cache.Me.Account.LastPlayerId);
            l_Character currCharacterInfo = l_Character.List.Find(e => e.Level == player.Level);
            
            StartCoroutine(UILabelAnimation.Instance.LabelCounting(lblValues[(int)E_TYPE.GOLD], _GoodsValueList[(int)E_TYPE.GOLD], Cache.Me.SelectedPlayer.Gold, true, "{0}", null));
            StartCoroutine(UILabelAnimation.Instance.LabelCounting(lblValues[(int)E_TYPE.GOLDBAR], _GoodsValueList[(int)E_TYPE.GOLDBAR], Cache.Me.TotalCash(), true, "{0}", UpdateUnLock));

            StartCoroutine(UILabelAnimation.Instance.LabelCounting(lblValues[(int)E_TYPE.ARENASTONE], _GoodsValueList[(int)E_TYPE.ARENASTONE], Cache.Me.SelectedPlayer.ArenaToken1, false, "{0}", null));            
            StartCoroutine(UILabelAnimation.Instance.LabelCounting(lblValues[(int)E_TYPE.EVENTCOIN], _GoodsValueList[(int)E_TYPE.EVENTCOIN], Cache.Me.SelectedPlayer.EventCoin, false, "{0}", null));

            UISoundPlayer.PlayLadelUpDownSound(_GoodsValueList[(int)E_TYPE.GOLD], Cache.Me.SelectedPlayer.Gold);
            UISoundPlayer.PlayLadelUpDownSound(_GoodsValueList[(int)E_TYPE.GOLDBAR], Cache.Me.TotalCash());
        }
    }

	// 상점상
	private void OpenShop(DirectType type)
	{
        // Maps the direct type to a shop tab index and opens the shop on that tab.
        int index = ShopDataHelp.ShopDataHelper.GetShopTabIndex(type);
		ShopDataHelp.ShopDataHelper.OpenShop(index, 0);
	}

    /// <summary>
    /// Opens the same consumable tab as HonorShopOpen.
    /// </summary>
    public void MyteryCrytalShopOpen()
    {
        OpenShop(DirectType.Consumable);
    }

    public void HonorShopOpen()
    {
        OpenShop(DirectType.Consumable);
    }

    public void GoldCoinShopOpen()
    {
        // While a survival match has started, a toast replaces opening the shop.
        if(SurvivalUtil.bMatchStart)
        {
            string strMessage = LocalSwitch.GetLocalUIString(1935);
            SimpleToastPopup.CreateSimpleToastPopup(strMessage);
            return;
        }

        OpenShop(DirectType.Money);
    }

    public void GoldBarShopOpen()
    {
        if (SurvivalUtil.bMatchStart)
        {
            string strMessage = LocalSwitch.GetLocalUIString(1935);
            SimpleToastPopup.CreateSimpleToastPopup(strMessage);
            return;
        }
        OpenShop(DirectType.Cash);
    }

    /// <summary>
    /// Refreshes lobby data and closes any open character stat popup before switching to the mail
    /// form.
    /// </summary>
    public void OnShowMail()
    {
        if (Cache.ControlTower != null)
        {
            Cache.ControlTower.LobbyMinimalRefresh();
        }
        
        CheckCharacterInfoPopup();
        baseScene.ShowFormType(EFormType.PostForm);
    }

    public void OnShowChat()
    {
        CheckCharacterInfoPopup();
        baseScene.ShowFormType(EFormType.ChattingForm);
    }
    
    /// <summary>
    /// Leaves survival mode first, then fades to the form and closes the quick menu through the
    /// completion callback.
    /// </summary>
    public void OnShowInven()
    {
        SurvivalUtil.LeaveSurvivalForm();
		StartCoroutine(baseScene.FadeShowFormHistory(EFormType.SurvivalInventoryForm, false, false, OnCloseQuickMenu));
    }

    public void OnShowSkill()
    {
        SurvivalUtil.LeaveSurvivalForm();
		StartCoroutine(baseScene.FadeShowFormHistory(EFormType.SurvivalSkillForm, false, false, OnCloseQuickMenu));
    }

    public void OnShowAchievement()
    {
		StartCoroutine(baseScene.FadeShowFormHistory(EFormType.ChallengeForm, false, false, OnCloseQuickMenu));
    }

    /// <summary>
    /// Opens the same challenge form as OnShowAchievement.
    /// </summary>
    public void OnShowDaily()
    {
        StartCoroutine(baseScene.FadeShowFormHistory(EFormType.ChallengeForm, false, false, OnCloseQuickMenu));
    }


    public void OnShowShop()
    {
        SurvivalUtil.LeaveSurvivalForm();
		ShopDataHelp.ShopDataHelper.OpenShop();
    }

    public void OnShowArena()
    {
        SurvivalUtil.LeaveSurvivalForm();
		StartCoroutine(baseScene.FadeShowFormHistory(EFormType.ArenaInfoForm, false, false, OnCloseQuickMenu));
    }

    public void OnShowAdventureForm()
    {
        SurvivalUtil.LeaveSurvivalForm();

        if (SurvivalUtil.SurvivalOpen() == true)
            StartCoroutine(baseScene.FadeShowFormHistory(EFormType.SurvivalAdventureForm, false, false, OnCloseQuickMenu));
        else
			StartCoroutine(baseScene.FadeShowFormHistory(EFormType.AdventureForm, false, false, OnCloseQuickMenu));

    }
	public void OnLobbyMainForm()
	{
        SurvivalUtil.LeaveSurvivalForm();
		StartCoroutine(baseScene.FadeShowFormHistory(EFormType.LobbyMainForm2, false, false, OnCloseQuickMenu));
    }
	public void OnShowEvent()
	{
        StartCoroutine(baseScene.FadeShowFormHistory(EFormType.AttendancePopup, false, false, OnCloseQuickMenu));
	}
	public void OnShowQuest()
	{
        StartCoroutine(baseScene.FadeShowFormHistory(EFormType.QuestPopup, false, false, OnCloseQuickMenu));
	}

	/// <summary>
	/// Below the guild join level, the click is ignored without feedback; OnShowQuickMenu grays
	/// this entry in that case.
	/// </summary>
	public void OnShowGuild()
	{
        if(UIHelper.GetSystemVariable(SystemVariable.GuildJoinNeedLevel) > Cache.Me.SelectedPlayer.Level)
        {
            return;
        }

		SurvivalUtil.LeaveSurvivalForm();

		StartCoroutine(baseScene.FadeShowFormHistory(EFormType.GuildForm, false, false, OnCloseQuickMenu));
	}

	public void OnShowOption()
	{
		// Unlike the other entries, this closes the quick menu at once instead of through the fade
		// callback.
		StartCoroutine(baseScene.FadeShowForm(EFormType.OptionForm, false, null));
		OnCloseQuickMenu();
	}

    /// <summary>
    /// Contributes the configured minimum amount. On success, it refreshes lobby data, updates the
    /// coin label and button, and shows a confirmation; on failure, it shows the error popup.
    /// </summary>
    public void OnGiveGuildCoin()
    {
        int guildCoinDefault = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinGiveMin);

        GuildRpcHelper.GuildContributionCoin(guildCoinDefault, (Exception e) =>
        {
            if (e == null)
            {
                if (null != Cache.ControlTower)
                {
                    Cache.ControlTower.LobbyMinimalRefresh();
                }

                UpdateGuildCoin();
                showGiveGuildCoin(guildCoinDefault);
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    // open quick menu
    public void OnShowQuickMenu()
    {
		QuickMenuActive(true);        

        // check disable state conduct
        bool inven = UIManager.BaseScene.GetActiveForm<InventoryForm>() != null;
        inven |= UIManager.BaseScene.GetActiveForm<CharDetailInfo>() != null;
        SetQuickMenuStat(EQuickMenuNum.Inven, inven);

        var skill = UIManager.BaseScene.GetActiveForm<SkillStatForm>();
        SetQuickMenuStat(EQuickMenuNum.Skill, skill != null);
        

        var shop = UIManager.BaseScene.GetActiveForm<ShopForm2>();
        SetQuickMenuStat(EQuickMenuNum.Shop, shop != null);

        var arena = UIManager.BaseScene.GetActiveForm<ArenaInfoForm>();
        SetQuickMenuStat(EQuickMenuNum.ArenaInfo, arena != null);

        var adventure = UIManager.BaseScene.GetActiveForm<AdventureForm>();
        SetQuickMenuStat(EQuickMenuNum.Adventure, adventure != null);

        bool guild = UIHelper.GetSystemVariable(SystemVariable.GuildJoinNeedLevel) > Cache.Me.SelectedPlayer.Level
            || UIManager.BaseScene.GetActiveForm<GuildForm>() != null;
        SetQuickMenuStat(EQuickMenuNum.Guild, guild);

        CheckCharacterInfoPopup();
    }

    /// <summary>
    /// Closes the character stat detail popup if it is open, so it does not remain over the form
    /// being opened.
    /// </summary>
    private void CheckCharacterInfoPopup()
    {
        CharacterStatInfoDetailPopup popup = UIManager.BaseScene.GetActiveForm<CharacterStatInfoDetailPopup>();
        if (popup != null)
        {
            popup.OnClose();
        }
    }

    private void showGiveGuildCoin(int coinMin)
    {
        string title = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.StealResultPopupTitle);
        string strMessage = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.TempGuildCoinGiveSuccess, coinMin);
        Singleton<UIManager>.I.ShowLabelOnlyPopup(title, strMessage, E_BUTTONSTYLE.BUTTON_OKONLY, E_LABELSTYLE.LABEL_ONLY);
    }

    /// <summary>
    /// Here active means the target is already open: the icon and name turn gray and clicks are
    /// blocked. When false, it restores white and re-enables the collider.
    /// </summary>
    private void SetQuickMenuStat(EQuickMenuNum type, bool active)
    {
        Color colerActiveCover = active ? Color.gray : Color.white;
        QuickInfoList[((int)type)].IconSprite.color = colerActiveCover;
        QuickInfoList[((int)type)].MenuName.color = colerActiveCover;
        QuickInfoList[((int)type)].Collider.enabled = !active;
    }

	/// <summary>
	/// One serialized entry per quick-menu button. QuickInfoList must follow EQuickMenuNum order,
	/// since SetQuickMenuStat indexes it by that enum.
	/// </summary>
	[System.Serializable]
	private class QuickInfo
	{
		public UISprite IconSprite;

		public UILabel MenuName;

		public Collider Collider;
	}

	private enum EQuickMenuNum
	{
		Inven,
		Skill,
		ArenaInfo,
		Daily,
		Quest,
		Shop,
		Adventure,
		Option,
		Guild
	}

    /// <summary>
    /// Sets the menu button's visibility directly, without the survival-match check that
    /// QuickMenuActive applies.
    /// </summary>
    public void SetActiveQuickMenuButton(bool active)
    {
        if (MenuObj != null)
            MenuObj.SetActive(active);
    }

	public void OnCloseQuickMenu()
	{
		QuickMenuActive(false);
	}

	/// <summary>
	/// The menu button shows only while the quick menu is closed and no survival match has started.
	/// </summary>
	private void QuickMenuActive(bool active)
	{
        if (QuickMenuObj != null)
        {
            QuickMenuObj.SetActive(active);
        }

        if (MenuObj != null)
        {
            MenuObj.SetActive(!SurvivalUtil.bMatchStart && !active);
        }
	}

	/// <summary>
	/// Inside survival mode, the button is always hidden. Whenever it ends up hidden, any settings
	/// popup opened by ClickFriendlyMatch is closed.
	/// </summary>
	public void SetFriendlyMatch(bool bFlag)
	{
		bool bActive = bFlag;
		if (SurvivalUtil.bInnerSurvival)
		{
			bActive = false;
		}

		if (_friendlyMatchObject != null)
		{
			NGUITools.SetActive(_friendlyMatchObject, bActive);
		}

		if (!bActive && FriendlyMatcRpcHelper._settingPopup != null)
		{
			FriendlyMatcRpcHelper._settingPopup.AllClose();
		}
	}

	/// <summary>
	/// Ignored while a dialog or base popup is open. The opened popup is stored so that
	/// SetFriendlyMatch(false) can close it later.
	/// </summary>
	public void ClickFriendlyMatch()
	{
		if (UIManager.BaseScene.IsDialog())
			return;

		if (UIManager.BaseScene.IsBasePopup())
			return;

		FriendlyMatcRpcHelper._settingPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.FriendlymatchSettingPopup, null) as FriendlymatchSettingPopup;
	}
}
