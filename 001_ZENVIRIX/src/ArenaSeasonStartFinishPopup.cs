/*
 * Shows the arena season popup in one of two modes picked by SetData: the start panel after an
 * arena info request succeeds, or the finish panel after a rank reward request succeeds. Both
 * modes fill their labels from the selected player's rank in Cache.Me plus either cached arena
 * points or the reward response, then play a sound. The finish path also looks up the rank reward
 * and item tables, shows pooled item cards for the rank and nation rewards, spawns an animated
 * arena flag and raises a toast. OnClose hands the rank reward card and the flag back to
 * GameObjectAllocator and then runs OnCloseCallback.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaSeasonStartFinishPopup : BasePopupForm
{
	public GameObject				StartObj;
	public GameObject				FinishObj;
	public UILabel					StartArenaNameLabel;
	public UILabel					StartArenaPointLabel;
	
	public GameObject				GlobalRewardObj;
	public GameObject				FinishGlobalRewardPosObj;
	public GameObject				FinishGlobalRewardObj;
	public GameObject				FinishGlobalRewardNationPosObj;
	public UILabel					FinishGlobalArenaNameLabel;
	public UILabel					FinishGlobalArenaPointLabel;
	public UILabel					FinishGlobalRewardPerLabel;
	public UILabel					FinishGlobalLocalRankLabel;
	public UILabel					FinishGlobalRankLabel;
	public UILabel					FinishGlobalNationRankLabel;
	public UILabel					FinishGlobalRewardNationLabel;
	
	public GameObject				ChinaRewardObj;
	public GameObject				FinishChinaRewardPosObj;
	public UILabel					FinishChinaArenaNameLabel;
	public UILabel					FinishChinaArenaPointLabel;
	public UILabel					FinishChinaRewardPerLabel;
	public UILabel					FinishChinaLocalRankLabel;
	
	/// <summary>
	/// Card for the rank reward; reassigned by every SetItemCard call and released in OnClose.
	/// </summary>
	private ItemCard				RewardItemCard;
	/// <summary>
	/// Card for the nation reward; created on first use in NationRewardSetting and reused after
	/// that.
	/// </summary>
	private ItemCard				RewardNationItemCard;

	/// <summary>
	/// Invoked at the very end of OnClose, after the base form has closed.
	/// </summary>
	public System.Action			OnCloseCallback;
	public GameObject				FlagPositionOb;
	/// <summary>
	/// Flag spawned by MakeArenaFlag under FlagPositionOb; destroyed in OnClose.
	/// </summary>
	GameObject ArenaFlagObj;

	public override EFormType Type
	{
		get { return EFormType.ArenaSeasonStartFinishPopup; }
	}
	
	public override E_STYLE Style
	{
		get { return E_STYLE.POPUP; }
	}

	/// <summary>
	/// Hides both panels and both reward groups and blanks the start labels, so nothing from the
	/// prefab shows until a request callback turns one branch on.
	/// </summary>
	void Awake()
	{
		StartObj.SetActive(false);
		FinishObj.SetActive(false);
	
		StartArenaNameLabel.text		= string.Empty;
		StartArenaPointLabel.text		= string.Empty;
		
		GlobalRewardObj.SetActive(false);
		ChinaRewardObj.SetActive(false);
	}
	
	void Start()
	{
	}

	void Update()
	{
	}
	
	/// <summary>
	/// True fetches arena info for the start panel, false requests the season reward for the finish
	/// panel; panels are filled only inside the RPC callbacks, so they stay hidden until a reply
	/// arrives.
	/// </summary>
	public	void	SetData(bool isStart)
	{
		if (isStart)
		{
			RequestArenaInfo();
		}
		else
		{
			RequestRankReward();
		}
	}
	
	public	void	RequestArenaInfo()
	{
		ArenaRpcHelper.GetArenaInfo((r, ex) =>
		{
			// On failure nothing is shown and no error popup is raised, unlike RequestRankReward.
			if (ex == null)
			{
				SetStartData();
			}
		});
	}
	
	private	void 	SetStartData()
	{
		StartObj.SetActive(true);
		
		// The RPC result r is not read here; rank and points come from Cache.Me.
		int			rank = Cache.Me.SelectedPlayer.ArenaRank;
		string		name = LocalSwitch.GetArenaRankMessage(rank).ArenaName;
		
		StartArenaNameLabel.text		= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeDesc, name, rank);
		StartArenaPointLabel.text		= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_002, Cache.Me.ArenaInfo.ArenaPoint);

		FmodAudioController.Instance.playOneShot("UI", "UI_Arena_Start", 0);
	}
	
	
	private	void	RequestRankReward()
	{
		ArenaRpcHelper.RequestRankReward((r, ex) =>
		{
			if (ex == null)
			{
				// Response fields are passed straight through; the arena rank itself is read from
				// Cache.Me inside SetFinishGlobalData.
				SetFinishData(r.ArenaPoint, r.LocalRanking, r.GlobalRanking, r.RankRewardId, r.NationRanking);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(ex);
			}
		});
	}
	
	private	void	SetFinishData(int arenaPoint, int localRanking, 
		int globalRanking, int arenaRankRewardId, int nationRanking)
	{
		FinishObj.SetActive(true);


		SetFinishGlobalData(arenaPoint, localRanking, globalRanking, arenaRankRewardId, nationRanking);
	}
	
	private	void	SetFinishGlobalData(int arenaPoint, int localRanking, 
		int globalRanking, int arenaRankRewardId, int nationRanking)
	{
		GlobalRewardObj.SetActive(true);
		
		int			rank = Cache.Me.SelectedPlayer.ArenaRank;
		string		name = LocalSwitch.GetArenaRankMessage(rank).ArenaName;
		
		FinishGlobalArenaNameLabel.text	= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeDesc, name, rank);
		FinishGlobalArenaPointLabel.text= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_002, arenaPoint);
		FinishGlobalLocalRankLabel.text	= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, localRanking);
		FinishGlobalRankLabel.text		= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, globalRanking);
		
		// The reward id comes from the server response; if either the reward row or its item row
		// is missing, the reward card, its description and both achievement calls are skipped
		// while the rest of the panel still fills.
		l_ArenaRankReward reward		= l_ArenaRankReward.List.Find (x => x.Id == arenaRankRewardId);
		if (reward != null)
		{
			l_Item				item	= l_Item.List.Find (x => x.Id == reward.RewardItemId);
			if (item != null)
			{
				FinishGlobalRewardPosObj.SetActive(true);
				
				// SetItemCard has to run first, because SetRewardItemInfo writes to the
				// RewardItemCard it assigns.
				SetItemCard(FinishGlobalRewardPosObj);
				SetRewardItemInfo(item, reward.RewardItemCount);	
				FinishGlobalRewardPerLabel.text = LocalSwitch.GetArenaRankRewardMessage(reward.Id).Desc;
				
				AchievementUtil.IncreaseAchievementCount(AchievementCode.FirstGetRank, 1);
				SocialAchievementUtil.GetArenaPresent();
			}
		}
		NationRewardSetting(nationRanking);
		// A null flag skips the animation call; whatever is stored here is destroyed in OnClose.
		ArenaFlagObj = UIHelp.UIHelper.MakeArenaFlag(rank, FlagPositionOb.transform, 5);
		if (ArenaFlagObj != null)
		{
			ArenaFlagObj.GetComponent<AnimationWrapper>().PlayForMode();
		}

		FmodAudioController.Instance.playOneShot("UI", "UI_Arena_End", 0);

		SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SeasonRankingRewardToastPopup), 0, false, null, 2300);
	}

	/// <summary>
	/// Takes the first table row whose RewardValue is at least the ranking, so table order decides
	/// the match: with rows ordered 10, 50, 100, ranking 30 takes the 50 row, while ranking 120
	/// finds none and hides FinishGlobalRewardObj. The rank label is written in both cases.
	/// </summary>
	private	void	NationRewardSetting(int ranking)
	{
		l_NationalRankReward reward = null;
		List<l_NationalRankReward> List = l_NationalRankReward.List;
		FinishGlobalNationRankLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, ranking);
		for(int i = 0; i < List.Count; i++)
		{
			if(List[i].RewardValue>=ranking)
			{
				reward = List[i];
				break;
			}
		}
		FinishGlobalRewardObj.SetActive(( reward != null ));
		if(reward != null)
		{
			// Allocated once, so repeated calls update the same card.
			if( RewardNationItemCard == null )
				RewardNationItemCard = GetItemCardComponent( FinishGlobalRewardNationPosObj );

			// Built directly from the table's item id and count, unlike SetRewardItemInfo, which
			// also copies the rank from l_Item.
			vt_PlayerItem	item = vt_PlayerItem.CreateItem(0, reward.RewardItemId, reward.RewardItemCount);
			RewardNationItemCard.UpdateItem(ItemCard.ItemCardSize.Big, item, false, Cache.Me.SelectedPlayer.BodyType, 0);
			FinishGlobalRewardNationLabel.text = LocalSwitch.GetLocalItemMessage(item.ItemId).Name;
		}
	}
	
	private	void	SetFinishChinaData(int arenaPoint, int localRanking, 
	int globalRanking, int arenaRankRewardId, int nationRanking)
	{
		ChinaRewardObj.SetActive(true);
		
		int			rank = Cache.Me.SelectedPlayer.ArenaRank;
		string		name = LocalSwitch.GetArenaRankMessage(rank).ArenaName;
		
		FinishChinaArenaNameLabel.text	= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeDesc, name, rank);
		FinishChinaArenaPointLabel.text	= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_002, arenaPoint);
		FinishChinaLocalRankLabel.text	= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, localRanking);
		
		l_ArenaRankReward reward = l_ArenaRankReward.List.Find (x => x.Id == arenaRankRewardId);
		if (reward != null)
		{
			l_Item	item = l_Item.List.Find (x => x.Id == reward.RewardItemId);
			if (item != null)
			{
				FinishChinaRewardPosObj.SetActive(true);
				SetItemCard(FinishChinaRewardPosObj);
				SetRewardItemInfo(item, reward.RewardItemCount);	
				FinishChinaRewardPerLabel.text = LocalSwitch.GetArenaRankRewardMessage(reward.Id).Desc;
				
				AchievementUtil.IncreaseAchievementCount(AchievementCode.FirstGetRank, 1);
				SocialAchievementUtil.GetArenaPresent();
			}
		}
		ArenaFlagObj = UIHelp.UIHelper.MakeArenaFlag(rank, FlagPositionOb.transform, 5);
		if (ArenaFlagObj != null)
		{
			ArenaFlagObj.GetComponent<AnimationWrapper>().PlayForMode();
		}
		
		FmodAudioController.Instance.playOneShot("UI", "UI_Arena_End", 0);

		SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SeasonRankingRewardToastPopup), 0, false, null, 2300);
	}
	
	/// <summary>
	/// Takes a big item card from the pool, parents it under targetObj keeping its local transform,
	/// and leaves it hidden until SetRewardItemInfo fills and shows it.
	/// </summary>
	private	void	SetItemCard(GameObject targetObj)
	{	
		GameObject		cardObject = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
		RewardItemCard		= cardObject.GetComponent<ItemCard>();

		RewardItemCard.transform.SetParent(targetObj.transform, false);

		RewardItemCard.gameObject.SetActive(false);
	}

	//Nation에 사용되는 ItemCard
	private	ItemCard	GetItemCardComponent(GameObject targetObj)
	{	
		// Same pooled allocation as SetItemCard, but the card is returned and left active instead
		// of being stored in RewardItemCard.
		GameObject		cardObject = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
		ItemCard itemCard = cardObject.GetComponent<ItemCard>();
		
		itemCard.transform.SetParent(targetObj.transform, false);
		
		return itemCard;
	}
	
	/// <summary>
	/// A null item does nothing; otherwise a display item is built at level 1 with the table rank
	/// and the reward count, and the card is shown with its collider disabled.
	/// </summary>
	private	void	SetRewardItemInfo(l_Item _item, int count)
	{
		if (_item != null)
		{
			vt_PlayerItem	item = new vt_PlayerItem();
			item.ItemId		= _item.Id;
			item.Elv		= 1;
			item.Rank		= _item.Rank;
			item.Count		= count;
		
			RewardItemCard.gameObject.SetActive(true);
			RewardItemCard.ColliderActive(false);
			RewardItemCard.UpdateItem(ItemCard.ItemCardSize.Big, item, false, Cache.Me.SelectedPlayer.BodyType, 0);
		}
	}
	
	/// <summary>
	/// Pooled objects go back to GameObjectAllocator before the base close, and the callback runs
	/// last.
	/// </summary>
	public override void OnClose()
	{
		if (RewardItemCard != null)
		{
			GameObjectAllocator.Destroy(RewardItemCard.gameObject);
		}
		if (ArenaFlagObj != null)
		{
			GameObjectAllocator.Destroy(ArenaFlagObj);
		}
		base.OnClose();
		if (OnCloseCallback != null)
		{
			OnCloseCallback();
		}
	}
}
