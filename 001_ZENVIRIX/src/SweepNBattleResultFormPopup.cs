/*
 * Shows one run of a quick-clear sweep as a list row: run number, experience gained, buff items
 * used, and a scroll of rewards. SweepResultInfo carries the run number and its battle result. The
 * reward list is built from the result's item rewards, then destroyed-parts rewards, then a gold
 * entry, and is handed to the scroll view, which fills each cell with a small item card.
 */
using System;
using System.Collections.Generic;
using ActionItemHelp;
using UnityEngine;

public class SweepResultInfo
{
    /// <summary>
    /// Run number shown through the EnchantNum string.
    /// </summary>
    public int Count;
    public BattlePVESingleImmediateEachResult Result;
    public List<int> BuffList;
}
#region Item
public class BattleEliminateListItem : UIScrollListBase
{
    [SerializeField] private UILabel CountLabel;
    [SerializeField] private UILabel ExpLabel;
    [SerializeField] private UIDraggablePanel2 Scrollview;
    [SerializeField] private UILabel BuffListLabel;

    public void SetItem(SweepResultInfo info)
    {
        if (info == null)
        {
            Debug.LogError("SweepResultInfo is NULL! Check it!");
            return;
        }

        CountLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.EnchantNum, info.Count);
        ExpLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.QuickClear_ResultExp, info.Result.IncreaseExperience);
        BuffSetting(info);
        List<RewardInfo> rlist = new List<RewardInfo>();
        // Replaces the empty list made on the line above with the built reward list.
        rlist = GetRewardList(info.Result);
        SetScrollview(rlist);
    }

    private void BuffSetting(SweepResultInfo info)
    {
        string getString = string.Empty;

        // Each buff that was used adds one localized line; the last one has no trailing newline.
        if (info.Result.UseExperienceBuffItem)
        {
            getString += string.Format("{0}\n", UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.StageBattleReadyForm_08));
        }

        if (info.Result.UseGoldBuffItem)
        {
            getString += string.Format("{0}\n", UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.StageBattleReadyForm_07));
        }

        if (info.Result.UseItemBuffItem)
        {
            getString += string.Format("{0}", UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.StageBattleReadyForm_09));
        }

        BuffListLabel.text = getString;
    }

    private void SetScrollview(List<RewardInfo> rewardList)
    {
        if (rewardList == null)
        {
            Debug.LogError("SweepReward List is NULL!");
            return;
        }

        // An empty list leaves the scroll untouched, though GetRewardList always adds gold, so
        // lists from SetItem hold at least one entry.
        if (rewardList.Count <= 0)
        {
            return;
        }

        // Init takes the cell count and a callback that fills each cell from rewardList by index.
        Scrollview.Init(rewardList.Count, (item, index) =>
        {
            if (index >= 0)
            {
                ItemCard card = item.Target.GetComponent<ItemCard>();
                if (card != null)
                {
                    card.UpdateItem(ItemCard.ItemCardSize.Small, rewardList[index].PlayerItem, true);
                    card.CheckSpecialReward(rewardList[index].isPartsReward);
                    card.ColliderActive(false);
                }
            }
        });

    }

    private List<RewardInfo> GetRewardList(BattlePVESingleImmediateEachResult result)
    {
        List<RewardInfo> list = new List<RewardInfo>();

        // 아이템 리워드 보상 리스트 추가
        foreach (var item in result.Rewards)
        {
            var target = GetRewardInfo(item);
            if (!list.Contains(target))
            {
                list.Add(target);
            }
        }

        // 부품 파괴 보상 리스트 추가
        foreach (var item in result.DestroyedPartsRewards)
        {
            var target = GetRewardInfo(item);
            if (!list.Contains(target))
            {
                list.Add(target);
            }
        }

        // 골드 보상 리스트 추가
        var gold = new RewardInfo();
        gold.isPartsReward = false;
        // Gold uses the item id from QuickClearGoldOutput and IncreaseGold cast to int, and is
        // appended even when the amount is zero.
        int goldId = l_SystemVariable.GetData<int>("QuickClearGoldOutput");
        var g = new vt_PlayerItem
        {
            ItemId = goldId, Count = (int)result.IncreaseGold
        };
        gold.PlayerItem = g;
        list.Add(gold);
        return list;
    }

    /// <summary>
    /// Copies id and count into a new vt_PlayerItem, so the displayed entry does not share the
    /// result's object.
    /// </summary>
    private RewardInfo GetRewardInfo(vt_PlayerItem item)
    {
        RewardInfo r = new RewardInfo();
        var i = new vt_PlayerItem
        {
            ItemId = item.ItemId, Count = item.Count
        };
        r.PlayerItem = i;
        r.isPartsReward = false;
        return r;
    }

    private class RewardInfo
    {
        public vt_PlayerItem PlayerItem;
        public bool isPartsReward;
    }
}
#endregion Item
