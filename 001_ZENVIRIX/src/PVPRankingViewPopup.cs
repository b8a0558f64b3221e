/*
 * Shows a paged leaderboard with four arena tabs and one guild tab, plus a pinned row for the
 * player or their guild. Start fetches the player's arena ranking info, and their guild ranking
 * info when a guild is selected. After that reply, OnSelectTab resets paging and asks for the
 * first page. RequestRanking picks the RPC from the active toggle, and each reply goes to an
 * AddRankingList overload that fills or appends rows and clears HoldRequest. Later pages come from
 * NotiTtoH, when the scroll reports its tail at the last loaded row.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

public class PVPRankingViewPopup : BasePopupForm
{
	/// <summary>
	/// Page size per request. Awake falls back to 30 when the variable reads as 0.
	/// </summary>
	private int ONCE_COUNT = 0;		//1회 Request 갯수
	/// <summary>
	/// Cap on loaded rows, with a fallback of 999. Once it is reached, AddRankingList sets
	/// EndRanking.
	/// </summary>
	private int MAXLIST_COUNT = 0;	//최대 리스트 갯수
	/// <summary>
	/// Size of the next request. OnSelectTab resets it to ONCE_COUNT, and RequestRanking shrinks it
	/// near the cap.
	/// </summary>
	private int RequestRange = 0;	//최대 요청 갯수
	
	public UIDraggablePanel2 rankingScroll;
	public UIDraggablePanel2 guildRankingScroll;
	/// <summary>
	/// Read by RequestRanking as 0 local, 1 global, 2 LastGlobal, 3 AccureGlobal and 4 guild. Index
	/// 4 is checked first, then the first active arena toggle wins.
	/// </summary>
	public UIToggle[] m_RankingTab;		// 0 Local, 1 Global

	public GameObject MyRankPositionObj;

	public GameObject ListOnObj;
	public GameObject ListOffObj;

	public UILabel NoGuildDescLabel;		// 길드 가입을 안한 경우 다른메세지 출력

	private PVPRankingListItem myRankingItem;
	private GuildRankingListItem_Big myGuildRankingItem;
	private GameObject MyRankingObj = null;

	/// <summary>
	/// Equals the number of rows loaded for the current tab, which is also the offset of the next
	/// request.
	/// </summary>
	private int RequestLastOffset = 0;			// 리더보드 마지막 Request Index
	private bool EndRanking = false;			// 모든 리더보드를 불러왔는가
	/// <summary>
	/// Set while a page request is in flight, so NotiTtoH does not send a duplicate.
	/// </summary>
	private bool HoldRequest = false;			// 리더보드 요청중 상태인가.

	private List<vArenaRanking> rankinfolist = new List<vArenaRanking>();
	private List<vGuildRanking> guildRankinfolist = new List<vGuildRanking>();

	public override EFormType Type
	{
		get{ return EFormType.PVPRankingViewPopup; }
	}

	void Awake()
	{
		NoGuildDescLabel.gameObject.SetActive(false);
		ListOnObj.SetActive(false);
		ListOffObj.SetActive(false);

		
		//랭킹 리스트 리퀘스트 개수 받아오기
		ONCE_COUNT = l_SystemVariable.GetData<int>("RankListLoadCount");
		if(ONCE_COUNT == 0){
			//변수가 세팅이 되지 않으면 String을 Int로 캐스팅하지 못함 0이 리턴됨
			ONCE_COUNT = 30;
		}
		
		//랭킹 로딩 최대 개수 
		MAXLIST_COUNT = l_SystemVariable.GetData<int>("RankListLoadLimit");
		if(MAXLIST_COUNT == 0){
			MAXLIST_COUNT = 999;
		}
	}
	
	// Use this for initialization
	void Start () {
		RequestMyRankingInfo ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	



	#region 내 랭킹 조회
	/// <summary>
	/// 리더보드 페이지가 보여지기 시작할 때 가장 처음 호출한다.
	/// </summary>
	public void RequestMyRankingInfo()
	{
		// On error, the common popup is shown and no list is loaded.
		ArenaRpcHelper.GetArenaRankingInfo(delegate(vArenaRankingInfo info, System.Exception e) {
			if(e != null) {
				RpcExceptionHandling.ShowCommonPopup(e);
			} else {
				// 길드 조회 시 길드 랭킹 리퀘스트
				vt_Guild myGuildInfo = Cache.Me.GetSelectedGuildInfo();
				if(myGuildInfo != null)
				{
					// The first page is only requested once this guild reply arrives, so the guild
					// tab's pinned row is built after it.
					GuildRpcHelper.GetGuildRankingInfo(myGuildInfo.GuildId, delegate(vGuildRankingInfo guildRankInfo, System.Exception e1) {
							OnSelectTab();
						});
				}
				else
				{
					OnSelectTab();
				}
			}
		});
	}
	#endregion



	#region 리더보드 관련
	/// <summary>
	/// Resets all paging state and empties both lists and both scrolls, then requests page one of
	/// whichever tab is active.
	/// </summary>
	public void OnSelectTab()
	{
		NoGuildDescLabel.gameObject.SetActive(false);
		RequestLastOffset = 0;
		EndRanking = false;
		HoldRequest = false;
		RequestRange = ONCE_COUNT;
		
		rankinfolist.Clear();
		rankingScroll.RemoveAll();
		guildRankinfolist.Clear();
		guildRankingScroll.RemoveAll();
		
		RequestRanking (true);
	}
	
	/// <summary>
	/// 리더보드 요청
	/// </summary>
	/// <param name="force">If set to <c>true</c> force.</param>
	private void RequestRanking( bool force)
	{
		// Only scroll-triggered calls pass force false, so a finished list stops further paging.
		if(!force && EndRanking)
			return;

		// Keeps the request within the cap. For example, with a cap of 999, offset 990 and range
		// 30, the range becomes 9.
		if(RequestLastOffset + RequestRange > MAXLIST_COUNT) {
			RequestRange = MAXLIST_COUNT - RequestLastOffset;
		}
		
		HoldRequest = true;

		// The pinned row is rebuilt for the matching kind (guild or arena) before the page RPC
		// goes out.
		if(m_RankingTab[4].value == true) {
			MakeMyGuildRanking();
			SelectTabGuildRanking();
		} else {
			MakeMyRanking();

			if(m_RankingTab[0].value == true) {
				SelectTabLocal();
			}
			else if(m_RankingTab[1].value == true) {
				SelectTabGlobal();
			}
			else if(m_RankingTab[2].value == true) {
				SelectTabLastGlobal();
			}
			else if(m_RankingTab[3].value == true) {
				SelectTabAccureGlobal();
			}
		}
	}

	/// <summary>
	/// The four arena tabs differ only in which GetRankings flag they set and in which cached rank
	/// and point refresh the pinned row. Global sets none, LastGlobal the first, AccureGlobal the
	/// second and Local the third.
	/// </summary>
	private void SelectTabGlobal()
	{
		ArenaRpcHelper.GetRankings(RequestLastOffset, RequestRange, false, false, false, delegate(List<vArenaRanking> r, System.Exception e) {
			if (e == null) {
				AddRankingList(r);
				RefreshMyRanking(Cache.Me.ArenaRankingInfo.GlobalRanking, Cache.Me.ArenaInfo.ArenaPoint);
			}
			else{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
	
	private void SelectTabLocal()
	{
		ArenaRpcHelper.GetRankings(RequestLastOffset, RequestRange, false, false, true, delegate(List<vArenaRanking> r, System.Exception e) {
			if (e == null) {
				AddRankingList(r);
				RefreshMyRanking(Cache.Me.ArenaRankingInfo.LocalRanking, Cache.Me.ArenaInfo.ArenaPoint);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
	
	private void SelectTabLastGlobal()
	{
		ArenaRpcHelper.GetRankings(RequestLastOffset, RequestRange, true, false, false, delegate(List<vArenaRanking> r, System.Exception e) {
			if (e == null) {
				AddRankingList(r);
				RefreshMyRanking(Cache.Me.ArenaRankingInfo.GlobalPrevRanking, Cache.Me.ArenaRankingInfo.ArenaPrevPoint);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
	
	private void SelectTabAccureGlobal()
	{
		ArenaRpcHelper.GetRankings(RequestLastOffset, RequestRange, false, true, false, delegate(List<vArenaRanking> r, System.Exception e) {
			if (e == null) {
				AddRankingList(r);
				RefreshMyRanking(Cache.Me.ArenaRankingInfo.GlobalAccureRanking, Cache.Me.ArenaRankingInfo.ArenaAccurePoint);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}


	private void SelectTabGuildRanking()
	{
		GuildRpcHelper.GetGuildRankings(RequestLastOffset, RequestRange, false, delegate(List<vGuildRanking> r, System.Exception e) {
			if (e == null) {
				AddRankingList(r);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	/// <summary>
	/// 리더보드로 받아온 ranking list를 Append
	/// </summary>
	/// <param name="list">List.</param>
	private void AddRankingList(List<vArenaRanking> list)
	{
		// An empty page ends paging. Reaching MAXLIST_COUNT below does the same, even if the
		// server has more rows.
		if(list.Count == 0)
			EndRanking = true;

		// Offset 0 means the first page. The received list replaces the stored one, and
		// RefreshList adds its count to the offset, so 30 rows give offset 30.
		if(RequestLastOffset == 0) {
			rankinfolist = list;
			RefreshList();
		} else {
			for(int i = 0; i < list.Count; i++)
				rankinfolist.Add(list[i]);

			// A later page is appended and the offset becomes the total. For example, 30 rows plus
			// 30 more give 60, and the scroll simply grows to that count.
			RequestLastOffset = rankinfolist.Count;
			rankingScroll.SetCount(RequestLastOffset);
		}

		if(rankinfolist.Count >= MAXLIST_COUNT)
			EndRanking = true;
		
		HoldRequest = false;
	}

	/// <summary>
	/// Guild rows go through the same paging steps and share RequestLastOffset, EndRanking and
	/// HoldRequest with the arena rows.
	/// </summary>
	private void AddRankingList(List<vGuildRanking> list)
	{
		if(list.Count == 0)
			EndRanking = true;
		
		if(RequestLastOffset == 0) {
			guildRankinfolist = list;
			RefreshGuildList();
		} else {
			for(int i = 0; i < list.Count; i++)
				guildRankinfolist.Add(list[i]);
			
			RequestLastOffset = guildRankinfolist.Count;
			guildRankingScroll.SetCount(RequestLastOffset);
		}
		
		if(guildRankinfolist.Count >= MAXLIST_COUNT)
			EndRanking = true;
		
		HoldRequest = false;
	}
	#endregion
	
	#region 나의 리더보드 관련
	/// <summary>
	/// 나의 리더보드 생성
	/// </summary>
	private void MakeMyRanking()
	{
		// The existing instance is reused only if it carries PVPRankingListItem. A guild item left
		// over from the guild tab is replaced with the arena prefab.
		if(MyRankingObj == null) {
			CreateMyRankObject("PVPRankingListItem_Big");
		} else {
			myRankingItem = MyRankingObj.GetComponent<PVPRankingListItem>();
			if(myRankingItem == null)
				CreateMyRankObject("PVPRankingListItem_Big");
		}

		myRankingItem = MyRankingObj.GetComponent<PVPRankingListItem>();
		vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();
		string name = string.Empty;
		if(guildInfo != null)
			name = guildInfo.Name;

		// Filled with the local rank and arena point. The active tab's reply then overwrites both
		// through RefreshMyRanking.
		myRankingItem.OnSetItemData(Cache.Me.SelectedPlayer.PlayerId, 
		                            UIHelper.GetMyNationalAthleteName(),
			                        Cache.Me.SelectedPlayer.Level,
			                        name, 
		                        	 Cache.Me.ArenaRankingInfo.LocalRanking, 
		                        	 Cache.Me.ArenaInfo.ArenaPoint, 
		                        	 Singleton<OptionInfo>.I.Country,
			                        Cache.Me.SelectedPlayer.ProfileImage,
			                        Cache.Me.SelectedPlayer.ArenaRank,
			                        false
		                        );

		myRankingItem.CheckMyItem(Cache.Me.SelectedPlayer.PlayerId);

	}

	private void MakeMyGuildRanking()
	{
		vt_Guild guildInfo = Cache.Me.GetSelectedGuildInfo();
		// Without a guild, the pinned slot is removed and the explanation label is shown. The
		// guild page request still goes out.
		if(guildInfo != null) {
			if(MyRankingObj == null) {
				CreateMyRankObject("GuildRankingListItem_Big");
			} else {
				myGuildRankingItem = MyRankingObj.GetComponent<GuildRankingListItem_Big>();
				if(myGuildRankingItem == null)
					CreateMyRankObject("GuildRankingListItem_Big");
			}

			myGuildRankingItem = MyRankingObj.GetComponent<GuildRankingListItem_Big>();
			myGuildRankingItem.SetData(guildInfo, Cache.Me.GuildRankingInfo.GlobalRanking, Cache.Me.GuildRankingInfo.Point);
		}
		else
		{
			DestroyMyRankObject();
			NoGuildDescLabel.gameObject.SetActive(true);
		}
	}

	private void CreateMyRankObject(string prefabName)
	{
		// The old instance is destroyed first, so at most one pinned row exists. The new one is
		// loaded from the common UI bundle and its local transform is reset under
		// MyRankPositionObj.
		DestroyMyRankObject();
		MyRankingObj = GameObjectAllocator.Allocate(prefabName, "commonui.assetbundle");
		MyRankingObj.transform.SetParent(MyRankPositionObj.transform);
		MyRankingObj.transform.localPosition = Vector3.zero;
		MyRankingObj.transform.localScale = Vector3.one;
	}

	private void DestroyMyRankObject()
	{
		if(MyRankingObj != null) {
			GameObjectAllocator.Destroy(MyRankingObj);
			// Both component references pointed into the destroyed object, so both are cleared.
			myGuildRankingItem = null;
			myRankingItem = null;
			MyRankingObj = null;
		}
	}
	
	private void RefreshMyRanking(int ranking, int point)
	{
		if(myRankingItem != null)
			myRankingItem.UpdateData(ranking, point);
	}

	#endregion
	
	#region ListScroll 갱신
	/// <summary>
	/// 스크롤 초기화
	/// </summary>
	public void RefreshList()
	{
		ListOnObj.SetActive(false);
		ListOffObj.SetActive(false);


		int count = rankinfolist.Count;
		RequestLastOffset = RequestLastOffset + count;

		if(rankinfolist != null) {
			if(count > 0) {
				ListOnObj.SetActive(true);
				// Called for each visible row with its data index. Rows are read from
				// rankinfolist, and the head and tail callbacks drive paging.
				rankingScroll.Init(count, delegate(UIListItem item, int index){
					PVPRankingListItem scriptItem = item.Target.GetComponent<PVPRankingListItem>();
					if(scriptItem == null)
						return;
					
					if(index >= 0) {
						vArenaRanking info = rankinfolist[index];
						if(info == null)
							return;
						
						scriptItem.OnSetItemData(info, false);
						
					}
					
				}, NotiHtoT, NotiTtoH);
				
				rankingScroll.ResetPosition();
			} else {
				ListOffObj.SetActive(true);
			}
		}

	}


	public void RefreshGuildList()
	{
		ListOnObj.SetActive(false);
		ListOffObj.SetActive(false);


		int count = guildRankinfolist.Count;
		RequestLastOffset = RequestLastOffset + count;

		if(guildRankinfolist != null) {
			if(count > 0) {
				ListOnObj.SetActive(true);
				guildRankingScroll.Init(count, delegate(UIListItem item, int index){
					GuildRankingListItem_Big scriptItem = item.Target.GetComponent<GuildRankingListItem_Big>();
					if(scriptItem == null)
						return;
					
					if(index >= 0) {

						vGuildRanking info = guildRankinfolist[index];

						if(info == null)
							return;

						scriptItem.SetData(info.Guild, info.Ranking, info.Point);
					}
					
				}, NotiHtoT, NotiTtoH);

				guildRankingScroll.ResetPosition();
			}else{
				ListOffObj.SetActive(true);
			}
		}

	}
	#endregion

	public void NotiHtoT(int headindex)
	{
	}
	
	public void NotiTtoH(int tailindex)
	{
		if(HoldRequest)
			return;
		
		// Requests the next page when the tail index is the last loaded row, for example offset 30
		// with tail index 29. HoldRequest blocks repeats until that reply is handled.
		if(RequestLastOffset - tailindex == 1)
		{
			RequestRanking(false);
		}
	}

	#region Close
	/// <summary>
	/// If the pinned arena row is held, its object is destroyed before the base close.
	/// </summary>
	public override void OnClose ()
	{
		if(myRankingItem != null)
			GameObjectAllocator.Destroy(myRankingItem.gameObject);

		base.OnClose ();
	}
	#endregion
}
