/*
 * Fills an arena-rank info panel: name, number, a promotion-point tip, an item tip, a flag object,
 * and a horizontal scroll of reward cards. SetArenaData drives all of it, and the reward scroll is
 * rebuilt even when the rank is not in l_ArenaRank. Awake records the scroll panel's original
 * anchors and width, which RefreshRewardScroll uses to either shrink and center the panel or
 * restore it.
 */
using System.Linq;
using UnityEngine;
using UIHelp;

public class PVPInfoPopupListItem : MonoBehaviour
{
	public UILabel ArenaNameLabel;
	public UILabel ArenaLabel;
	public UILabel ArenaPointTipLabel;
	public UILabel ArenaItemTipLabel;
	public GameObject FlagPositionOb;

	private GameObject ArenaFlagObj;

	public UIDraggablePanel2 ScrollContent;
	private UIPanel ScrollPanel;
	private float MaxScrollWidth;
	private int OriginScrollLeftAnchor;
	private int OriginScrollRightAnchor;


	/// <summary>
	/// Needs ScrollContent assigned before Awake; the recorded values are the full-width layout
	/// that RefreshRewardScroll restores.
	/// </summary>
	private void Awake()
	{
		ScrollPanel = ScrollContent.GetComponent<UIPanel>();
		OriginScrollLeftAnchor = ScrollPanel.leftAnchor.absolute;
		OriginScrollRightAnchor = ScrollPanel.rightAnchor.absolute;
		MaxScrollWidth = ScrollPanel.width;
	}

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// 아레나 레벨에 맞는 정보들로 설정
	/// </summary>
	public virtual void SetArenaData(int arenaRank)
	{
		l_ArenaRank arenaRankInfo = l_ArenaRank.List.FirstOrDefault(x => x.ArenaRankId == arenaRank);

		if (arenaRankInfo != null)
		{
			ArenaNameLabel.text = LocalSwitch.GetArenaRankMessage(arenaRankInfo.ArenaRankId).ArenaName;
			ArenaLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaNum, arenaRankInfo.ArenaRankId);
			// The point tip reads PromotionArenaPoint from the rank below this one; when that rank
			// does not exist, the label keeps its previous text.
			l_ArenaRank currentArenaRankInfo = l_ArenaRank.List.FirstOrDefault(x => x.ArenaRankId == (arenaRank - 1));

			if (currentArenaRankInfo != null)
			{
				ArenaPointTipLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfoPopup_01, currentArenaRankInfo.PromotionArenaPoint);
			}

			ArenaItemTipLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.OpenArenaItem, arenaRankInfo.ArenaRankId);

			// The previous flag is destroyed first, so only one flag exists under FlagPositionOb.
			if (ArenaFlagObj != null)
			{
				GameObjectAllocator.Destroy(ArenaFlagObj);
			}
			ArenaFlagObj = UIHelper.MakeArenaFlag(arenaRank, this.FlagPositionOb.transform, 5);
			// 깃발 ani
			if (ArenaFlagObj != null)
			{
				ArenaFlagObj.GetComponent<AnimationWrapper>().PlayForMode();
			}
		}
		RefreshRewardScroll(arenaRank);
	}

	private void RefreshRewardScroll(int arenaRank)
	{
		ScrollContent.RemoveAll();

		// Rewards are the l_RewardUI rows with Type 1 whose ContentsId equals the arena rank.
		var rewardUIList = l_RewardUI.List.FindAll(x => x.Type == 1 && x.ContentsId == arenaRank);
		var length = rewardUIList.Count;

		float contentSize = ScrollContent.CellWidth * length;

		// With a CellWidth of 100 and 3 rewards, the content is 300 wide; if that fits, the
		// anchors become -151 and 151, centering a panel just wider than the cards. Otherwise the
		// original anchors return and the panel scrolls.
		if (contentSize <= MaxScrollWidth)
		{
			ScrollPanel.leftAnchor.absolute = -((int)(contentSize * 0.5f) + 1);
			ScrollPanel.rightAnchor.absolute = (int)(contentSize * 0.5f + 1);
			ScrollPanel.UpdateAnchors();
		}
		else
		{
			ScrollPanel.leftAnchor.absolute = OriginScrollLeftAnchor;
			ScrollPanel.rightAnchor.absolute = OriginScrollRightAnchor;
			ScrollPanel.UpdateAnchors();
		}

		// Negative indexes are skipped, and a reward whose ItemId is missing from l_Item leaves
		// its card unchanged.
		ScrollContent.Init(length, (item, index) =>
		{
			if (index >= 0)
			{
				var reward = rewardUIList[index];
		
				var targetCard = item.Target.GetComponent<ItemCard>();
				l_Item theItem = l_Item.List.Find(x => x.Id == reward.ItemId);
				SetRewardItemInfo(theItem, targetCard);
			}
		});
		ScrollContent.ResetPosition();
		
	}

	void SetRewardItemInfo(l_Item _item, ItemCard targetCard)
	{
		if (_item != null)
		{
			// The card is drawn for a synthesized item at level 1 with the catalog rank and the
			// selected player's body type.
			vt_PlayerItem PlayerItemInfo = new vt_PlayerItem();

			PlayerItemInfo.ItemId = _item.Id;
			PlayerItemInfo.Elv = 1;
			PlayerItemInfo.Rank = _item.Rank;

			targetCard.gameObject.SetActive(true);

			targetCard.UpdateItem(
				ItemCard.ItemCardSize.Big,
				PlayerItemInfo,
				true,
				Cache.Me.SelectedPlayer.BodyType);
		}
	}

	// 깃발을 파괴 한다.
	public void Destroy()
	{
		// Removes the flag created by SetArenaData; the reward cards are left in the scroll.
		if (ArenaFlagObj != null)
		{
			GameObjectAllocator.Destroy(ArenaFlagObj);
		}
	}
}
