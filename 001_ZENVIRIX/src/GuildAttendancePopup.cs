/*
 * Shows a guild attendance popup that compares yesterday's and today's attendance counts against
 * the tier thresholds in the l_GuildDailyReward table. Init stores the parent form and whether the
 * cached entrance state is Done, then requests reward info over RPC. On success the callback
 * stores the result and fills both halves of the panel. Each half finds a table row by level, sets
 * the threshold labels and a progress slider, and fills the reward slots. A slot is hidden when
 * its reward has no positive id and count, and RPC errors go either to the guild reentry popup or
 * to a common error popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIHelp;

public class GuildAttendancePopup : BasePopupForm
{
    private GuildForm_AfterJoin AfterJoinForm;

    public UILabel AttendanceLevelLabel;
    public UILabel YesterdayAttCountLabel;
    public UISlider YesterdaySlider;
    public UILabel YesterdayStep2CountLabel;
    public UILabel YesterdayStep3CountLabel;

    public UILabel TodayAttCountLabel;
    public UISlider TodaySlider;
    public UILabel TodayStep2CountLabel;
    public UILabel TodayStep3CountLabel;

    public GameObject[] YesterdayRewardItemPositions;
    public GameObject[] TodayRewardItemPositions;
    public GameObject[] YesterdayRewardItemAniObj;

    GuildAttendanceReward RewardInfo;
    /// <summary>
    /// Set in Init; when true, the yesterday reward animation objects are switched on once
    /// yesterday's slots are filled.
    /// </summary>
    bool AlreadyReceiveReward;

    public override EFormType Type
    {
        get
        {
            return EFormType.GuildAttendancePopup;
        }
    }

    /// <summary>
    /// Clears labels and sliders so nothing shows until the RPC result arrives, and starts every
    /// yesterday animation object hidden.
    /// </summary>
    void Awake()
    {
        AttendanceLevelLabel.text = string.Empty;
        YesterdayAttCountLabel.text = string.Empty;
        YesterdaySlider.value = 0;
        YesterdayStep2CountLabel.text = string.Empty;
        YesterdayStep3CountLabel.text = string.Empty;

        TodayAttCountLabel.text = string.Empty;
        TodaySlider.value = 0;
        TodayStep2CountLabel.text = string.Empty;
        TodayStep3CountLabel.text = string.Empty;

        foreach (GameObject aniObject in YesterdayRewardItemAniObj)
            aniObject.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void Init(GuildForm_AfterJoin parentForm)
    {
        AfterJoinForm = parentForm;
		// Has to be set before the request starts, because the callback reads it while filling
		// yesterday's rewards.
		AlreadyReceiveReward = Cache.Me.CachedGuildEnterance.State == GuildAttendanceRewardState.Done;
        GetGuildAttendanceInfo();
    }

    private void GetGuildAttendanceInfo()
    {
        GuildRpcHelper.GetAttendanceRewardInfo((r, e) =>
            {
                if (e == null)
                {
                    RewardInfo = r;
                    SetGuildAttendanceInfo();
                }
                else
                {
                    if (e is Hwal2Exception)
                    {
                        Hwal2Exception hwalE = e as Hwal2Exception;
						// A reentry-required error goes through the guild error popup, which is
						// given the parent's ChangeGuildForm, and the return skips the common
						// popup below.
						if (hwalE.ErrorCode == ContentsErrorCode.GuildReentryRequired)
						{
							GuildForm.ShowErrorPopup(hwalE, AfterJoinForm.ParentForm.ChangeGuildForm);
							return;
						}
					}
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
			}
        );
    }

    private void SetGuildAttendanceInfo()
    {
        AttendanceLevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, RewardInfo.AttendanceLevel);

        SetYesterdayGuildAttendanceInfo();
        SetTodayGuildAttendanceInfo();
    }

    private void SetYesterdayGuildAttendanceInfo()
    {
        // If no row matches yesterday's level, the row for the current level is used instead.
        l_GuildDailyReward rewardInfo = l_GuildDailyReward.List.FirstOrDefault(x => x.Level == RewardInfo.YesterdayAttendanceLevel);
        if (rewardInfo == null)
            rewardInfo = l_GuildDailyReward.List.FirstOrDefault(x => x.Level == RewardInfo.AttendanceLevel);

        if (rewardInfo != null)
        {
            YesterdayStep2CountLabel.text = rewardInfo.Condition2.ToString();
            YesterdayStep3CountLabel.text = rewardInfo.Condition3.ToString();
            YesterdayAttCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildAttendencePopupYesterdayCount, new System.Object[] { RewardInfo.YesterdayAttendanceCount });
			// The fill is the count divided by the top threshold: 6 attendances with Condition3 =
			// 10 gives 0.6, and counts past Condition3 give a value above 1.
			YesterdaySlider.value = (RewardInfo.YesterdayAttendanceCount / (float)rewardInfo.Condition3);

		    for (int i = 0; i < YesterdayRewardItemPositions.Length; ++i)
		    {
		        GameObject positionObj = YesterdayRewardItemPositions[i];

			    // Slot 0 asks for the tier's item reward and every other slot asks for gold, so
			    // each slot after the first gets the same gold reward.
			    vt_PlayerItem yesterRewardItem = GetRewardItemAndRewardGold(rewardInfo, RewardInfo.YesterdayAttendanceCount, i == 0);
			    if (yesterRewardItem != null)
			    {
				    positionObj.SetActive(true);
				    ItemCard item = null;
					// item is null here, so each filled slot takes a fresh card from the pool.
					MakeAttendanceRewardItemCard(positionObj, ref item);
					item.UpdateItem(ItemCard.ItemCardSize.Small, yesterRewardItem, false, Cache.Me.SelectedPlayer.BodyType);
				}
				else
				{
					positionObj.SetActive(false);
				}
			}

			// This only switches the animations on; nothing in this class switches them off after
			// Awake.
			if (AlreadyReceiveReward)
			{
				foreach (GameObject aniObject in YesterdayRewardItemAniObj)
					aniObject.SetActive(true);
			}
		}
    }

    private void SetTodayGuildAttendanceInfo()
    {
        l_GuildDailyReward rewardInfo = l_GuildDailyReward.List.FirstOrDefault(x => x.Level == RewardInfo.AttendanceLevel);
        if (rewardInfo != null)
        {
            TodayStep2CountLabel.text = rewardInfo.Condition2.ToString();
            TodayStep3CountLabel.text = rewardInfo.Condition3.ToString();
			TodayAttCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildAttendencePopupTodayCount, new System.Object[] { RewardInfo.AttendanceCount });
			TodaySlider.value = (RewardInfo.AttendanceCount / (float)rewardInfo.Condition3);

		    for (int i = 0; i < TodayRewardItemPositions.Length; ++i)
		    {
		        GameObject positionObj = TodayRewardItemPositions[i];

			    // Same slot rule as yesterday: slot 0 gets the item and every later slot gets
			    // gold, all based on today's attendance count.
			    vt_PlayerItem todayRewardItem = GetRewardItemAndRewardGold(rewardInfo, RewardInfo.AttendanceCount, i == 0);
			    if (todayRewardItem != null)
			    {
				    positionObj.SetActive(true);
				    ItemCard item = null;
					MakeAttendanceRewardItemCard(positionObj, ref item);
					item.UpdateItem(ItemCard.ItemCardSize.Small, todayRewardItem, false, Cache.Me.SelectedPlayer.BodyType);
				}
				else
				{
					positionObj.SetActive(false);
				}
			}
		}
    }

    /// <summary>
    /// rewardItem chooses between the tier's item and its gold. The method returns null when the
    /// chosen id or count is not positive, and callers use that null to hide the slot.
    /// </summary>
    private vt_PlayerItem GetRewardItemAndRewardGold(l_GuildDailyReward rewardInfo, int attendanceCount, bool rewardItem)
    {
	    // The first item definition whose SubCategory is Gold supplies the id for the gold reward.
	    var goldInfo = l_Item.List.Find(x => x.SubCategory == ItemSubCategory.Gold);

		int id = 0;
	    int count = 0;

        if (rewardItem)
        {
            id = GetRewardItemIdWithAttCount(rewardInfo, attendanceCount);
            count = GetRewardItemCountWithAttCount(rewardInfo, attendanceCount);
        }
        else
        {
			id = goldInfo.Id;
			// The gold amount is a long and is narrowed to int to become an item count.
			count = (int)GetRewardGoldWithAttCount(rewardInfo, attendanceCount);
        }

		vt_PlayerItem rewardItem1 = null;
		if (id > 0 && count > 0)
		{
			rewardItem1 = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, id, count, false);
		}

		return rewardItem1;
	}

	/// <summary>
	/// Allocates a small item card from the common UI pool only when item is null. It then parents
	/// the card under the slot, keeping the card's local transform, and activates it.
	/// </summary>
	private void MakeAttendanceRewardItemCard(GameObject positionObj, ref ItemCard item)
	{
		if (item == null)
		{
			GameObject itemObj = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
			item = itemObj.GetComponent<ItemCard>();
		}

		item.transform.SetParent(positionObj.transform, false);
		item.gameObject.SetActive(true);
	}

	/// <summary>
	/// Tiers are checked from the highest down, so the best tier reached wins. With Condition2 = 5
	/// and Condition3 = 10, a count of 7 gets RewardGold2 and a count of 3 gets RewardGold1.
	/// </summary>
	private long GetRewardGoldWithAttCount(l_GuildDailyReward rewardInfo, int attendanceCount)
    {
        long reward = 0;
        if (rewardInfo.Condition3 <= attendanceCount)
            reward = rewardInfo.RewardGold3;
        else if (rewardInfo.Condition2 <= attendanceCount)
            reward = rewardInfo.RewardGold2;
        else
            reward = rewardInfo.RewardGold1;

        return reward;
    }

    /// <summary>
    /// Uses the same tier order as the gold lookup, so for a given count the item id comes from the
    /// same tier as the gold.
    /// </summary>
    private int GetRewardItemIdWithAttCount(l_GuildDailyReward rewardInfo, int attendanceCount)
    {
        int id = 0;
        if (rewardInfo.Condition3 <= attendanceCount)
            id = rewardInfo.RewardItem3;
        else if (rewardInfo.Condition2 <= attendanceCount)
            id = rewardInfo.RewardItem2;
        else
            id = rewardInfo.RewardItem1;

        return id;
    }

    /// <summary>
    /// Uses the same tier order again, so the count always pairs with the id from
    /// GetRewardItemIdWithAttCount.
    /// </summary>
    private int GetRewardItemCountWithAttCount(l_GuildDailyReward rewardInfo, int attendanceCount)
    {
        int count = 0;
        if (rewardInfo.Condition3 <= attendanceCount)
            count = rewardInfo.RewardItemCount3;
        else if (rewardInfo.Condition2 <= attendanceCount)
            count = rewardInfo.RewardItemCount2;
        else
            count = rewardInfo.RewardItemCount1;

        return count;
    }
}
