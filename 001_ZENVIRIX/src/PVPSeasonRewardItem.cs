using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a season reward list: up to four rewards side by side, each with its description
/// and its item card; slots past the rewards given are hidden. Rank rewards come from the arena
/// or national rank reward tables; accrue and streak rewards are the player's arena achievements,
/// shown with their progress, their reward from the season reward table and a mark once complete.
/// </summary>
public class PVPSeasonRewardItem : MonoBehaviour
{
	[SerializeField] private GameObject[] slots = new GameObject[0];
	[SerializeField] private UILabel[] descLabels = new UILabel[0];
	[SerializeField] private ItemCard[] rewardCards = new ItemCard[0];
	[SerializeField] private GameObject[] completeMarks = new GameObject[0];

	public int Index { get; private set; }

	public void OnSetItemData(int index, List<l_ArenaRankReward> rewards)
	{
		Fill(index, rewards.Count, i => rewards[i].Desc, i => rewards[i].RewardItemId, i => rewards[i].RewardItemCount, i => false);
	}

	public void OnSetItemData(int index, List<l_NationalRankReward> rewards)
	{
		Fill(index, rewards.Count, i => rewards[i].Desc, i => rewards[i].RewardItemId, i => rewards[i].RewardItemCount, i => false);
	}

	public void OnSetItemData(int index, List<vv_ArenaAchievement> achievements)
	{
		Func<int, l_ArenaSeasonReward> reward = i => l_ArenaSeasonReward.List.Find(x => x.Id == achievements[i].AchievementId);
		Fill(index, achievements.Count,
			i => string.Format("{0} ({1}/{2})", reward(i) != null ? reward(i).Desc : string.Empty, achievements[i].CurrentCount, achievements[i].GoalCount),
			i => reward(i) != null ? reward(i).RewardItemId : 0,
			i => reward(i) != null ? reward(i).RewardItemCount : 0,
			i => achievements[i].IsComplete);
	}

	private void Fill(int index, int count, Func<int, string> desc, Func<int, int> itemId, Func<int, int> itemCount, Func<int, bool> complete)
	{
		Index = index;
		for (int i = 0; i < slots.Length; i++)
		{
			bool used = i < count;
			slots[i].SetActive(used);
			if (!used)
				continue;
			if (i < descLabels.Length)
				descLabels[i].text = desc(i);
			if (i < rewardCards.Length)
			{
				rewardCards[i].gameObject.SetActive(itemId(i) != 0);
				if (itemId(i) != 0)
					rewardCards[i].UpdateItem(ItemCard.ItemCardSize.Small, new vt_PlayerItem { ItemId = itemId(i), Count = itemCount(i) }, true, BodyType.None);
			}
			if (i < completeMarks.Length)
				completeMarks[i].SetActive(complete(i));
		}
	}
}
