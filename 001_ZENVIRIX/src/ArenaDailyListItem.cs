/*
 * Shows one arena's daily participation rewards as a row of item cards, each with a
 * participation-count label, a claim button and a completed marker. Awake pools one small item
 * card per slot. SetData then sorts the rewards by required join count, and RefreshRewardData
 * fills each slot and decides its state. Reward i uses label, card, button and completed object i
 * of the parallel inspector arrays. The claim buttons call OnReceiveReward with their index, which
 * requests the reward and, on success, refreshes the row and shows a toast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ArenaDailyListItem : UIScrollListBase
{
    // Inspector
    public UILabel ArenaNameLabel;
    public UILabel ArenaNumLabel;
    public UILabel[] ArenaParticipateCntLabels;
    public GameObject[] ItemCardPositionObjs;


    public GameObject[] CompletedAnimObjs;
    public GameObject[] RewardButtonObjs;

    
    private ItemCard[] RewardItemCards;
    private List<int> DailyRewardReceivedIds;
    private vEnterArena ArenaInfo;
    private List<l_ArenaDailyReward> Rewards;
    /// <summary>
    /// Set once a claim button is shown during a refresh, so the later slots skip the button check
    /// and at most one button is active.
    /// </summary>
    private bool isExistReward;


    void Awake()
    {
        // Cards are created here, ahead of SetData, because RefreshRewardData indexes
        // RewardItemCards by reward position.
        RewardItemCards = new ItemCard[ItemCardPositionObjs.Length];

        for (int i = 0; i < ItemCardPositionObjs.Length; i++)
        {
            SetItemCard(ItemCardPositionObjs[i], ref RewardItemCards[i]);
        }
    }
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {	
	}



    public void SetData(List<l_ArenaDailyReward> rewardList)
    {

        // Rewards must match the label slots one to one; otherwise the row keeps its previous
        // contents.
        if (ArenaParticipateCntLabels.Length != rewardList.Count)
        {
            return;
        }

        Rewards = rewardList;
        // The arena name and number for the whole row come from the first reward.
        int Arena = Rewards[0].Arena;
        
        //아레나 이름 & 번호
        ArenaNameLabel.text = LocalSwitch.GetArenaRankMessage(Arena).ArenaName;
        ArenaNumLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfoPopup_02, Arena);

        // Ascending by NeedJoinCount, e.g. 10, 3, 5 becomes 3, 5, 10. Together with the one-button
        // rule, the claim button then lands on the lowest unclaimed threshold that has been
        // reached.
        Rewards.Sort((reward1, reward2) => 
        {
            if (reward1.NeedJoinCount > reward2.NeedJoinCount)
                return 1;
            else if (reward1.NeedJoinCount < reward2.NeedJoinCount)
                return -1;
            else
                return 0;
        });
        RefreshRewardData();
    }

    private void RefreshRewardData()
    {
        isExistReward = false;

        for (int i = 0; i < Rewards.Count; i++)
        {
            l_ArenaDailyReward reward = Rewards[i];

            ArenaParticipateCntLabels[i].text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaDailyParticipateNum, reward.NeedJoinCount);
            // When no item matches the id, SetRewardItemInfo does nothing and the card keeps what
            // it showed before.
            l_Item item = l_Item.List.Find(x => x.Id == reward.RewardItemId);
            SetRewardItemInfo(item, RewardItemCards[i], reward.RewardItemCount);
            CheckDailyRewardState(reward, i);
        }
    }

    private void SetItemCard(GameObject targetObj ,ref ItemCard item)
    {
        GameObject cardObj = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
        item = cardObj.GetComponent<ItemCard>();
        // Passing false keeps the card's local position, rotation and scale relative to its slot.
        item.transform.SetParent(targetObj.transform, false);
    }

    private void SetRewardItemInfo(l_Item _item , ItemCard targetCard ,int count)
    {
        if (_item != null)
        {
            vt_PlayerItem vt_item = new vt_PlayerItem();
            vt_item.ItemId = _item.Id;
            vt_item.Elv = 1;
            vt_item.Rank = _item.Rank;
            vt_item.Count = count;

            targetCard.ColliderActive(true);
            targetCard.UpdateItem(ItemCard.ItemCardSize.Small, vt_item, true, Cache.Me.SelectedPlayer.BodyType, 0);
        }
    }

    private void OnDestroy()
    {
        if (RewardItemCards == null)
            return;
        for (int i = 0; i < RewardItemCards.Length; i++)
        {
            // Returns each pooled card to the allocator.
            GameObjectAllocator.Destroy(RewardItemCards[i].gameObject, false);
        }
    }

    private void CheckDailyRewardState(l_ArenaDailyReward dailyReward,int index)
    {
        // Both markers are hidden first, so a refresh clears states left over from the previous
        // one.
        RewardButtonObjs[index].SetActive(false);
        CompletedAnimObjs[index].SetActive(false);
        if (isExistReward)
            return;

        if (dailyReward == null)
            return;

        // Received rewards are the entries whose Id appears in DailyRewardReceivedIds.
        List<l_ArenaDailyReward> ReceivedRewards = l_ArenaDailyReward.List.FindAll(FindReceivedDailyReward);//획득한 보상들

        for (int i = 0; i < ReceivedRewards.Count; i++)
        {
            int rewardID = ReceivedRewards[i].Id;

            //완료한 애니메이션 설정
            if (rewardID == dailyReward.Id)
            {
                CompletedAnimObjs[index].SetActive(true);
                return;
            }
        }

        //버튼 on/off
        if (ReceivedRewards.Count == CompletedAnimObjs.Length)//모든보상 받았을 경우
            return;

        // Monday to Saturday map to 1 to 6, and Sunday (0) maps to 7.
        int today = ConvertDayOfWeek(System.DateTime.Now.DayOfWeek);
        if (dailyReward.DayOfWeek == today && dailyReward.Arena == ArenaInfo.ArenaRank)
        {
            int receivedRewardMaxCount = 0;
            if (ReceivedRewards.Count > 0)
                receivedRewardMaxCount = ReceivedRewards.Max(x => x.NeedJoinCount);//가장 높은 수행완료도 확인


            // E.g. the highest received threshold is 5 and this reward needs 10: with 12 plays
            // today the button shows, with 8 it stays hidden.
            if (receivedRewardMaxCount < dailyReward.NeedJoinCount && dailyReward.NeedJoinCount <= ArenaInfo.DailyTotalCount)
            {
                isExistReward = true;
                RewardButtonObjs[index].SetActive(true);
            }
        }
    }

    private int ConvertDayOfWeek(System.DayOfWeek week)
    {
        int day = (int)week;
        if (day == 0)//일요일
            day = 7;
    
        return day;
    }

    public bool FindReceivedDailyReward(l_ArenaDailyReward reward)
    {
        bool isExist = false;
        for (int i = 0; i < DailyRewardReceivedIds.Count; i++)
        {
            if (reward.Id == DailyRewardReceivedIds[i])
            {
                isExist = true;
                break;
            }
        }
        return isExist;
    }

    /// <summary>
    /// Button handlers with fixed slot indexes 0 to 3.
    /// </summary>
    public void OnReceiveReward1()
    {
        OnReceiveReward(0);
    }

    public void OnReceiveReward2()
    {
        OnReceiveReward(1);
    }

    public void OnReceiveReward3()
    {
        OnReceiveReward(2);
    }

    public void OnReceiveReward4()
    {
        OnReceiveReward(3);
    }

    private void OnReceiveReward(int index)
    {
        // On success the row is refreshed and a toast shows the item name and count. On failure
        // the common error popup is shown.
        ArenaRpcHelper.RequestDailyReward(Rewards[index].Id, (int id, Exception e) => 
        {
            if (e == null)
            {
                RefreshRewardData();
                SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalItemMessage(Rewards[index].RewardItemId).Name, Rewards[index].RewardItemCount, true, null, 2300);
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e, null);
            }
        });
    }
}
