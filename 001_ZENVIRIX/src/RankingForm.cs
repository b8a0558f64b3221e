/*
 * Builds the ranking screen from a list of ranking tab data objects, loading the selected tab on
 * demand before showing its data. Show calls Initialize, which rebuilds the tab list and then
 * either loads the current left tab directly or, when CreateRankingForm stored a requested tab,
 * goes through ChangeLeftTabToggle to set the toggles first. When the tab reports it is
 * initialized, LeftTabInitialize forces the top tab back to 0 and TopTabInitialize refreshes the
 * pinned "my ranking" item and the scroll list. The two selection indices are shared state that
 * the getters and the row callbacks read at fill time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankingForm : BaseForm
{
	/// <summary>
	/// The integer value of each entry is used directly as an index into leftTabInfoList and the
	/// left toggle list, matching the order Initialize adds tabs (NationalTeamMember 0 through
	/// SurvivalRanking 6); None (-1) means no tab was requested.
	/// </summary>
	public enum TAB_ID
	{
		None = -1,
		NationalTeamMember,
		DomesticRanking,
		WorldRanking,
		LastSeasonWorldRanking,
		AccumulatedWorldRanking,
		GuildRanking,
		SurvivalRanking
	}
	/// <summary>
	/// The same form reports a different form type while survival is open; CreateRankingForm makes
	/// the same check, so the type it asks to show matches this value.
	/// </summary>
	public override EFormType Type {
		get {
			if (SurvivalUtil.SurvivalOpen()) {
				return EFormType.SurvivalRankingForm;
			}
			return EFormType.RankingForm;
		}
	}
	
	[SerializeField]
	private List<UIToggle> TopTabList;
	[SerializeField]
	private List<UIToggle> LeftGlobalTabList;
	[SerializeField]
	private List<UIToggle> LeftChinaTabList;
	
	[SerializeField]
	private GameObject TopTabsObj;
	
	[SerializeField]
	private GameObject NatianalAthleteObj;
	[SerializeField]
	private GameObject MyRankPositionObj;
	
	[SerializeField]
	private GameObject GuildEmptyObj;
	
	[SerializeField]
	private GameObject ListOnObj;
	[SerializeField]
	private GameObject ListOffObj;

	[SerializeField]
	private UIDraggablePanel2 RankingScroll;//기본,건너던에 대한 스크롤
	[SerializeField]
	private UIDraggablePanel2 RankingGuildScroll;//길드랭킹 스크롤

	[SerializeField]
	private GameObject GlobalTabObj;//GlobalTab이 보여질 부모Object
	[SerializeField]
	private GameObject ChinaTabObj;//ChanaTab이 보여질 부모object
	
	/// <summary>
	/// topTabSelectNum is passed to the tab's GetMyRanking and GetRankingList; leftTabSelectNum
	/// indexes leftTabInfoList. Neither is reset by Initialize, so a reopened form starts on the
	/// left tab it last showed.
	/// </summary>
	private int topTabSelectNum = 0;
	private int leftTabSelectNum = 0;
	
	private List<Ranking_BaseTab> leftTabInfoList = new List<Ranking_BaseTab>();
	private Ranking_BaseTab selectRankingTab;
	
	/// <summary>
	/// Both pinned items are created once on first use and then reused across tab changes; until
	/// then they are null, which is why the visibility code checks them.
	/// </summary>
	private PVPRankingListItem myRankingItem;
	private GuildRankingListItem_Big myGuildRankingItem;

	/// <summary>
	/// Carries the requested tab from the static CreateRankingForm call to the next Show;
	/// ChangeLeftTabToggle sets it back to None after applying it, so only one opening honours it.
	/// </summary>
	private static TAB_ID startleftTabSelectNum = TAB_ID.None;

    public static void CreateRankingForm(TAB_ID tapId) {
        // Set before the fade coroutine starts, so Initialize finds it when the form is shown.
        startleftTabSelectNum = tapId;
        GameManager.I.StartCoroutine(UIManager.BaseScene.FadeShowFormHistory(SurvivalUtil.SurvivalOpen() ? EFormType.SurvivalRankingForm : EFormType.RankingForm, false, true));
    }
    public override void Show() {
        base.Show();
        Initialize();
    }
    /// <summary>
    /// Uses the first top toggle that is on; if none is on, -1 is stored and passed to the tab
    /// getters. Only the header item and the list are rebuilt; the left tab stays as it is.
    /// </summary>
    public void ChangeTobTabToggle()
	{
		int valuenum = -1;
		
		for(int i = 0; i < TopTabList.Count; ++i)
		{
			if(TopTabList[i].value == true)
			{
				valuenum = i;
				break;
			}
		}
		
		topTabSelectNum = valuenum;
		
		TopTabInitialize();
	}
	
	/// <summary>
	/// Has two modes. With no requested tab it takes the first left toggle that is on. With a
	/// requested tab it turns on only the toggle at that index and keeps the requested value, e.g.
	/// GuildRanking (5) turns toggle 5 on and the others off and loads tab 5. Only
	/// LeftGlobalTabList is read.
	/// </summary>
	public void ChangeLeftTabToggle()
	{
		int valuenum = (int)startleftTabSelectNum;
		List<UIToggle> leftTab = LeftGlobalTabList;

		for(int i = 0; i < leftTab.Count; ++i)
		{
            if(startleftTabSelectNum == TAB_ID.None)//일반흐름
            {
                if(leftTab[i].value == true)
			    {
				    valuenum = i;
				    break;
			    }
            }
            else//타입지정 호출일 경우
            {
                leftTab[i].value = (i == (int)startleftTabSelectNum);
            }
		}
        
        // Clearing here makes later toggle changes fall back to reading the toggles.
        startleftTabSelectNum = TAB_ID.None;
        leftTabSelectNum = valuenum;

        StartCoroutine(InitializeCoroutine(leftTabSelectNum));
	}

	/// <summary>
	/// New tab objects are created on every show, so the on-demand load in InitializeCoroutine runs
	/// against these fresh instances.
	/// </summary>
	private void Initialize()
	{
		
		GlobalTabObj.SetActive(true);
		ChinaTabObj.SetActive(false);

		leftTabInfoList.Clear();
		leftTabInfoList.Add(new Ranking_NationalAthleteTab());
		leftTabInfoList.Add(new Ranking_LocalTab());
		leftTabInfoList.Add(new Ranking_GlobalTab());
		leftTabInfoList.Add(new Ranking_PreGlobalTab());
		leftTabInfoList.Add(new Ranking_AccuGlobalTab());
		leftTabInfoList.Add(new Ranking_GuildTab());
		// Index 6 exists only while survival is open.
		if(SurvivalUtil.SurvivalOpen()) {
			leftTabInfoList.Add(new Ranking_SurvivalTab());
		}

        if (startleftTabSelectNum == TAB_ID.None)//정상적인 흐름
        {
            StartCoroutine(InitializeCoroutine(leftTabSelectNum));
        }
        else//타입지정 호출일 경우
        {
            ChangeLeftTabToggle();
        }
	}
	
	/// <summary>
	/// Calls the tab's Initialize only when it has not run yet, then waits frame by frame until the
	/// tab's flag is set, so the view never reads data before the tab has finished loading it.
	/// </summary>
	private IEnumerator InitializeCoroutine(int index)
	{
		if(leftTabInfoList[index].IsInitailize == false)
		{
			leftTabInfoList[index].Initialize();
		}

		yield return new WaitUntil(()=> leftTabInfoList[index].IsInitailize == true);

		LeftTabInitialize();

	}

	/********************************************************************************************/
	/*	TapSelect Initialize
	/********************************************************************************************/
	private void LeftTabInitialize()
	{
		selectRankingTab = leftTabInfoList[leftTabSelectNum];
		
		TopViewSetting();
		
		// TopTab은 무조건 일반탭으로
		topTabSelectNum = 0;
		
		// The top tab is forced to 0 on every left tab change, and TopTabInitialize is called
		// right after so the view reflects that choice.
		TopTabList[topTabSelectNum].Set(true);
		
		TopTabInitialize();
	}
	
	private void TopTabInitialize()
	{
		// 탑탭에대한 정보들 초기화
		TopInfoItemSetting();
		
		// 스크롤뷰 초기화
		ScrollViewSetting();
	}
	
	
	
	/// <summary>
	/// For the national athlete tab the my-rank area is hidden; created pinned items are parented
	/// to this area, so they are hidden with it.
	/// </summary>
	private void TopViewSetting()
	{
		// 탑탭을 표시해야하는지 
		SetObjectActive(TopTabsObj, selectRankingTab.IsTopTab);
		
		// 국가대표에 대한 옵션
		SetObjectActive(NatianalAthleteObj, selectRankingTab.IsNationalAthlete);
		
		// 국가대표는 아래에 표시될 부분이 없다
		SetObjectActive(MyRankPositionObj, !selectRankingTab.IsNationalAthlete);
	}

	/********************************************************************************************/
	/*	TopinfoItem
	/********************************************************************************************/
	private void TopInfoItemSetting()
	{
		// On the guild tab the empty marker is shown first, and TopMyGuildRankingSetting then
		// corrects it depending on whether guild data exists. The national athlete tab runs
		// neither setting.
		SetObjectActive(GuildEmptyObj, selectRankingTab.IsGuild);
		if(myRankingItem != null)
		{
			SetObjectActive(myRankingItem.gameObject, !selectRankingTab.IsGuild);
		}
		if(myGuildRankingItem != null)
		{
			SetObjectActive(myGuildRankingItem.gameObject, selectRankingTab.IsGuild);
		}

		if (selectRankingTab.IsGuild)
		{
			TopMyGuildRankingSetting();
		}
		else if (!selectRankingTab.IsNationalAthlete)
		{
			TopMyRankingSetting();
		}
		
	}
	
	private void TopMyRankingSetting()//리스트 최상단에 표시되는 나의 상세 리스트아이템
	{
		CreateMyRankingItem();

		// The survival tab supplies its own "my ranking" without a top tab index; every other tab
		// is asked with the current top tab index.
		if (selectRankingTab is Ranking_SurvivalTab) {
			myRankingItem.OnSetItemData(selectRankingTab.GetSurvivalMyRanking(), false);
		}
		else {
			myRankingItem.OnSetItemData(selectRankingTab.GetMyRanking(topTabSelectNum), false);
		}
	}

	private void TopMyGuildRankingSetting()//리스트 최상단에 표시되는 나의 길드랭킹 아이템
	{
		// A null value means the player has no guild ranking: the empty marker is shown, the guild
		// item is hidden, and the item is created only once data exists.
		vGuildRanking myGuildRanking = selectRankingTab.MyGuildRankingData;

		SetObjectActive(GuildEmptyObj, myGuildRanking == null);

		if(myGuildRankingItem != null)
		{
			SetObjectActive(myGuildRankingItem.gameObject, !(myGuildRanking == null));
		}

		if(myGuildRanking != null)
		{
			CreateMyGuildRankingItem();
			myGuildRankingItem.OnSetItemData(myGuildRanking);
		}
	}

	private void CreateMyRankingItem()
	{
		if(myRankingItem != null)
			return;

		// Built from the list's own row prefab, so the pinned item looks like a row of the list.
		myRankingItem = CreateRankingItem<PVPRankingListItem>(RankingScroll.TemplatePrefab);
	}
	private void CreateMyGuildRankingItem()
	{
		if(myGuildRankingItem != null)
			return;

		myGuildRankingItem = CreateRankingItem<GuildRankingListItem_Big>(RankingGuildScroll.TemplatePrefab);
	}
	/********************************************************************************************/
	/*	ScrollView
	/********************************************************************************************/
	private void ScrollViewSetting()
	{
		if (selectRankingTab.IsGuild)
		{
			GuildScrollViewSetting();
		}
		else if (selectRankingTab is Ranking_SurvivalTab) {
			SurvivalScrollViewSetting();
		}
		else
		{
			RankingScrollViewSetting();
		}
	}

	/// <summary>
	/// With an empty list the "no data" object is shown, and the method returns before the scroll
	/// objects are touched.
	/// </summary>
	private void RankingScrollViewSetting()//일반,중국탭에 대한 리스트
	{
		List<vArenaRanking> rankingList = selectRankingTab.GetRankingList(topTabSelectNum);
		
		
		SetObjectActive(ListOnObj, rankingList.Count != 0);
		SetObjectActive(ListOffObj, rankingList.Count == 0);
		
		
		if(rankingList.Count == 0)
			return;
		
		int itemCount = rankingList.Count;

		SetObjectActive(RankingScroll.gameObject, !selectRankingTab.IsGuild);
		SetObjectActive(RankingGuildScroll.gameObject, selectRankingTab.IsGuild);

		// Init takes the row count and a fill callback. The callback reads the captured
		// rankingList and the current leftTabSelectNum, so the flag is true only on the national
		// athlete tab (index 0); negative indices are skipped.
		RankingScroll.Init(itemCount,
		                   (item,index)=>
		{
			
			PVPRankingListItem rankingListItem = item.Target.GetComponent<PVPRankingListItem>();
			
			if(rankingListItem == null)
				return;

			
			if(0 <= index)
			{
				vArenaRanking rankingData = rankingList[index];

				if(rankingData != null)
				{
					rankingListItem.OnSetItemData(rankingData, leftTabSelectNum == 0);//Rank[0] == Nation
				}
			}

		});

		RankingScroll.ResetPosition();

	}
	private void GuildScrollViewSetting()//길드랭킹에 대한 리스트
	{
		List<vGuildRanking> guildRankingList = selectRankingTab.GetGuildRankingList();
		
		SetObjectActive(ListOnObj, guildRankingList.Count != 0);
		SetObjectActive(ListOffObj, guildRankingList.Count == 0);
		
		
		if(guildRankingList.Count == 0)
			return;
		
		int itemCount = guildRankingList.Count;

		SetObjectActive(RankingScroll.gameObject, !selectRankingTab.IsGuild);
		SetObjectActive(RankingGuildScroll.gameObject, selectRankingTab.IsGuild);

		RankingGuildScroll.Init(itemCount, 
		                        (item,index)=>
		{
			GuildRankingListItem_Big guildRankingListItem = item.Target.GetComponent<GuildRankingListItem_Big>();
			
			if(guildRankingListItem == null)
				return;
			
			if(0 <= index)
			{
				vGuildRanking guildRankingData = guildRankingList[index];

				if(guildRankingData != null)
				{
					guildRankingListItem.OnSetItemData(guildRankingData);
				}
			}
		});

		RankingGuildScroll.ResetPosition();
	}

    private void SurvivalScrollViewSetting()
    {
		List<vSurvivalRanking> survivalrankingList = selectRankingTab.GetSurvivalRankingList();
		
		SetObjectActive(ListOnObj, survivalrankingList.Count != 0);
		SetObjectActive(ListOffObj, survivalrankingList.Count == 0);
		
		
		if(survivalrankingList.Count == 0)
			return;
		
		int itemCount = survivalrankingList.Count;

		// This path runs only for the survival tab, so the normal scroll is the one shown here.
		SetObjectActive(RankingScroll.gameObject, selectRankingTab is Ranking_SurvivalTab);
		SetObjectActive(RankingGuildScroll.gameObject, !(selectRankingTab is Ranking_SurvivalTab));

		RankingScroll.Init(itemCount,
		                   (item,index)=>
		{
			// Survival rows are taken from item.ScrollList by cast rather than GetComponent; rows
			// that are not a PVPRankingListItem are skipped.
			PVPRankingListItem rankingListItem = item.ScrollList as PVPRankingListItem;
			
			if(rankingListItem == null)
				return;


			if(0 <= index)
			{
				vSurvivalRanking rankingData = survivalrankingList[index];

				if(rankingData != null)
				{
					rankingListItem.OnSetItemData(rankingData, false);
				}
			}

		});

		RankingScroll.ResetPosition();

	}


	/// <summary>
	/// Instantiates the prefab under MyRankPositionObj and keeps its local layout
	/// (worldPositionStays false). It returns the T component, which is null if the prefab has
	/// none.
	/// </summary>
	private T CreateRankingItem<T>(GameObject tempObj)
	{
		GameObject itemObj = Instantiate(tempObj) as GameObject;
		itemObj.transform.SetParent(MyRankPositionObj.transform, false);
		T item = itemObj.GetComponent<T>();
		return item;
	}
	
	/********************************************************************************************/
	/*	Tool
	/********************************************************************************************/
	private void SetObjectActive(GameObject obj, bool active)//활성화여부 체크후 셋팅
	{
		// Null objects are ignored, and SetActive is called only when the state actually changes.
		if (obj != null && obj.activeSelf != active)
		{
			obj.SetActive(active);
		}
	}
}
