/*
 * Fills one row of a scrolling achievement list from either a daily achievement, given by
 * ChallengeDailyTab, or an event achievement, given by EventModule_Quest, through one of the two
 * OnSetItemData overloads. Each overload finds the reward in a static table and builds the reward
 * item. It then writes the title and tip text and sets the progress bar, count labels, item card,
 * button state and all-clear tween state, in that order. The receive button calls ReceiveReward,
 * which picks the RPC from whichever data field is set. On success the parent list is refreshed
 * and a toast names the stored reward item.
 */
using UnityEngine;
using UIHelp;
using System;

public class DailyListItem : UIScrollListBase
{
    /// <summary>
    /// Created once, on the first SetItemCard call, and reused for every later data update of this
    /// row.
    /// </summary>
    ItemCard itemCard;
    vv_AchievementDaily dailyData;
    vv_AchievementEvent eventData;

    ChallengeDailyTab parentDailyTab;
    EventModule_Quest parentEventPopup;

    /// <summary>
    /// Reward item built in OnSetItemData; the item card draws it and the toast after a successful
    /// reward RPC names it.
    /// </summary>
    vt_PlayerItem itemInfo;

    public Transform ItemCardPosition;
    public UILabel titleLabel;
    public UILabel tipLabel;
    public UILabel AccuAchiLabel;
    public UILabel MaxAchiLabel;
    public UILabel SlashLabel;
    public UISlider progressSlider;
    public GameObject ItemBG;
    public GameObject ReceiveStateSprite; //보상받기 전
    public GameObject receiveButton; //보상받기 버튼
    public GameObject CompletedStateSprite; //보상 받기 완료


    [SerializeField]
    GameObject BGTexture;

    [SerializeField]
    TweenAlpha tweenAlpha;

    [SerializeField]
    TweenPosition tweenPosition;

    [SerializeField]
    private GameObject newMark;

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }

    /// <summary>
    /// 업적 보상받기 버튼 눌렀을 시
    /// </summary>
    public void ReceiveReward()
    {
        // Daily data is checked first, so a row that has been given both kinds of data requests
        // the daily reward.
        if (dailyData != null)
        {
            AchievementRpcHelper.RequestCompensate(dailyData.AchievementId, RpcResultCallback);
        }
        else if (eventData != null)
        {
            EventAchievementRpcHelper.RequestCompensateAchieveEvent(eventData.EvtId, eventData.AchievementId, RpcEventResultCallback);
        }
    }

    /// <summary>
    /// On success the daily tab reloads its list and a toast names the reward item. That item is
    /// the one built for the data this row held when the callback runs.
    /// </summary>
    private void RpcResultCallback(Exception e)
    {
        if (e == null)
        {
            if (parentDailyTab != null)
            {
                parentDailyTab.RequestDailyList();
            }

            OnToastPopup(itemInfo);
        }
        else
        {
        }
    }

    /// <summary>
    /// On success the event popup refreshes its scroll and the same reward toast is shown.
    /// </summary>
    private void RpcEventResultCallback(Exception e)
    {
        if (e == null)
        {
            if (parentEventPopup != null)
            {
                parentEventPopup.RefreshScroll();
            }

            OnToastPopup(itemInfo);
        }
        else
        {
        }
    }

    /// <summary>
    /// Picks a localized template by stack size. A count above one gets a template filled with the
    /// count and the item name; a count of one or less gets one filled with the name only. For a
    /// stack of 5, the first template receives 5 and the name.
    /// </summary>
    public void OnToastPopup(vt_PlayerItem item)
    {
        string szContext;

        if (item.Count > 1)
        {
            szContext = LocalSwitch.GetLocalUIString(735);
            szContext = string.Format(szContext, item.Count, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
        }
        else
        {
            szContext = LocalSwitch.GetLocalUIString(628);
            szContext = string.Format(szContext, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
        }

        SimpleToastPopup.CreateSimpleToastPopup(szContext, null, 2300);
    }

    public void OnSetTitleMission()
    {
        BGTexture.SetActive(false);
    }

    public void OnSetItemData(ChallengeDailyTab parent, vv_AchievementDaily _data, GameObject itemCardTemp, bool isAllClear)
    {
        // The comparison is by reference, so passing the same data object again skips all
        // redrawing, even if its counts changed inside it.
        if (dailyData == _data)
        {
            return;
        }

        dailyData = _data;
        parentDailyTab = parent;
        // The achievement id must exist in l_Achievement.List, because the reward item id and
        // stack size on the next line are read from the row found here.
        l_Achievement eventItem = l_Achievement.List.Find((l_Achievement r) => r.Id == dailyData.AchievementId);

        itemInfo = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, eventItem.RewardItemId, eventItem.RewardItemStack, false);
        AchievementMessage localMessage = LocalSwitch.GetLocalAchievementMessage(dailyData.AchievementId);

        titleLabel.text = localMessage.TitleText;
        tipLabel.text = localMessage.Text;
        
        SetSlide(dailyData.IsReward, dailyData.CurrentCount, dailyData.GoalCount);
        SetLabel(dailyData.CurrentCount, dailyData.GoalCount);
        SetItemCard(itemCardTemp);
        // isProgressing is true while the count is below the goal. For example, 3 of 5 keeps the
        // receive button hidden, and 5 of 5 shows it unless the reward was already taken.
        SetStateChange(dailyData.CurrentCount < dailyData.GoalCount, dailyData.IsReward);
        SetAllClearSetting(isAllClear);
    }

    public void OnSetItemData(EventModule_Quest parent, vv_AchievementEvent _data, GameObject itemCardTemp, bool isAllClear)
    {
        if (eventData == _data)
        {
            return;
        }

        eventData = _data;
        parentEventPopup = parent;
        // Unlike the daily overload, the localized text is looked up by the table row's Textid,
        // not by the achievement id.
        l_AchievementEvent eventItem = l_AchievementEvent.List.Find((l_AchievementEvent r) => r.Id == eventData.AchievementId);

        itemInfo = vt_PlayerItem.CreateItem(Cache.Me.SelectedPlayer.PlayerId, eventItem.RewardItemId, eventItem.RewardItemStack, false);
        EventAchievementMessage localMessage = LocalSwitch.GetLocalEventAchievementMessage(eventItem.Textid);

        titleLabel.text = localMessage.TitleText;
        tipLabel.text = localMessage.Text;

        SetSlide(eventData.IsReward, eventData.CurrentCount, eventData.GoalCount);
        SetLabel(eventData.CurrentCount, eventData.GoalCount);
        SetItemCard(itemCardTemp);
        SetStateChange(eventData.CurrentCount < eventData.GoalCount, eventData.IsReward);
        SetAllClearSetting(isAllClear);
    }

    void SetLabel(int curCount, int goalCount)
    {
        // The shown count is capped at the goal, so 7 of a goal of 5 is displayed as 5 / 5.
        SlashLabel.text = "/";
        //달성도 레이블
        AccuAchiLabel.text = (curCount > goalCount ? goalCount : curCount).ToString();
        //최대 달성도 레이블
        MaxAchiLabel.text = goalCount.ToString();
    }

    void SetItemCard(GameObject itemCardTemp)
    {
        // The card is instantiated from the template only on the first call, with its collider
        // turned off. Later calls ignore itemCardTemp and only update the existing card.
        if (itemCard == null)
        {
            GameObject eventCard = null;
            eventCard = Instantiate(itemCardTemp) as GameObject;
            eventCard.SetActive(true);
            eventCard.transform.SetParent(ItemCardPosition, false);
            itemCard = eventCard.GetComponent<ItemCard>();
            itemCard.ColliderActive(false);
        }

        itemCard.UpdateItem(ItemCard.ItemCardSize.Small, itemInfo, false, BodyType.None);
    }

    void SetAllClearSetting(bool isAllClear)
    {
        // When everything is cleared, both tweens are jumped to their end values and stopped, so
        // the row appears in its final state at once. When false, the tweens are left untouched.
        if (isAllClear)
        {
            tweenAlpha.value = tweenAlpha.to;
            tweenAlpha.enabled = false;

            tweenPosition.value = tweenPosition.to;
            tweenPosition.enabled = false;
        }
    }

    void SetSlide(bool isReward, int curCount, int maxCount)
    {
        // Progress is capped at the goal, and a taken reward fills the bar whatever the count. For
        // example, 2 of 8 unclaimed gives 0.25, while 10 of 8 gives 1.
        curCount = curCount >= maxCount ? maxCount : curCount;

        if (isReward)
        {
            curCount = maxCount;
            progressSlider.value = 1f;
        }
        else if (curCount > 0)
        {
            progressSlider.value = (float)curCount / maxCount;
        }
        else
        {
            progressSlider.value = 0f;
        }
    }

    void SetStateChange(bool isProgressing, bool isReward)
    {
        // Three exclusive looks: unclaimed and in progress shows the waiting sprite; unclaimed and
        // done shows the receive button; claimed shows the completed sprite. The new mark is
        // hidden in every case.
        if (!isReward) //보상을 받지 않았을 때.
        {
            SetActive(receiveButton, !isProgressing);
            SetActive(ReceiveStateSprite, isProgressing);
            SetActive(CompletedStateSprite, false);
            SetActive(newMark, false);
        }
        else //보상을 받았을 때.
        {
            SetActive(receiveButton, false);
            SetActive(ReceiveStateSprite, false);
            SetActive(CompletedStateSprite, true);
            SetActive(newMark, false);
        }
    }

    void SetActive(GameObject obj, bool active)
    {
        // SetActive is called only when the state actually differs.
        if (obj.activeSelf != active)
        {
            obj.SetActive(active);
        }
    }
}
