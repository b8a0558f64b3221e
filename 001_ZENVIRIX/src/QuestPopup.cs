/*
 * Shows the quest list in two linked scroll views, with groups on the left, the selected group's
 * quests on the right and a detail panel for the selected quest. Show hides the buttons and takes
 * two reward item cards from the pool; one frame later a coroutine builds the data and fills the
 * left list. Clicking a left row calls RefreshSelectLeftItem, which rebuilds the right list. A
 * right row calls RefreshSelectRightItem, which fills the labels, progress bar, reward cards and
 * button state. All of them compare against currentQuest, the player's first unrewarded quest, and
 * index l_Quest.List assuming 1-based, contiguous quest and group ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class QuestPopup : BasePopupForm
{
    public override EFormType Type { get { return EFormType.QuestPopup; } }

    private bool isRequestSuccess = false;

    [SerializeField] private UIDraggablePanel2 LeftScrollView;
    [SerializeField] private UIDraggablePanel2 RightScrollView;
    [SerializeField] private UILabel SpecialRewardTitleLabel;
    [SerializeField] private UILabel ProgressBarLabel;
    [SerializeField] private UILabel QuestTitleLabel;
    [SerializeField] private UILabel QuestTipLabel;
    [SerializeField] private UILabel ClearTipLabel;
    [SerializeField] private UILabel RewordItemLabel;
    [SerializeField] private AnimationWrapper StampAni;
    [SerializeField] private UISlider ProgressBar;
    [SerializeField] private GameObject OkButton_On;
    [SerializeField] private GameObject OkButton_Off;
    [SerializeField] private GameObject LinkButton_On;
    [SerializeField] private GameObject LinkButton_Off;
    [SerializeField] private GameObject CompletedButton_Off;
    [SerializeField] private GameObject QuestClearButton;
    [SerializeField] private Transform ItemCardSmallPosition;
    [SerializeField] private Transform ItemCardBigPosition;
    [SerializeField] private UISprite BlackSprite;

    private int lastGroupIndex = 0;
    private int selectQuestId = 0;
    private int selectGroupId = 0;
    private int selectRightNum = -1;
    private int selectLeftNum = -1;
    private int specialQuestId = 0;

    private Action closeCallback = null;
    private vv_Quest currentQuest;
    private l_Quest currentQuestInfo;
    private l_Quest selectQuest;
    private l_Quest specialQuest;
    private l_Item rewardItem;
    private l_Item specialItem;
    private ItemCard bigItemCard = null;
    private ItemCard smallItemCard = null;
    private List<l_Quest> questList = null;
    protected QuestListItem_Left selectLeftItem;
    protected QuestListItem_Right selectRightItem;

    public override void Show()
    {
        base.Show();
        InitializeView();
        StartCoroutine(Initialize());
    }

    /// <summary>
    /// Notifies QuestHelper and refreshes the scene's new marks before the base close; the this !=
    /// null test uses Unity's destroyed-object comparison, and the stored close callback runs last.
    /// </summary>
    public override void OnClose()
    {
        QuestHelper.CloseQuestPopup();

        UIManager.BaseScene.RefreshNewMark(true);

        if (this != null)
        {
            base.OnClose();
        }

        if (closeCallback != null)
        {
            closeCallback();
        }
    }

    void InitializeView()
    {
        OkButton_On.SetActive(false);
        OkButton_Off.SetActive(false);
        LinkButton_On.SetActive(false);
        LinkButton_Off.SetActive(false);
        CompletedButton_Off.SetActive(false);
        StampAni.gameObject.SetActive(false);
        // The quest-clear shortcut button is visible only when running in the Windows editor.
        QuestClearButton.SetActive(Application.platform == RuntimePlatform.WindowsEditor);

        GameObject go = null;
        // Both reward cards come from the object pool and are parented with worldPositionStays
        // false, so they take their slot's local layout; they stay hidden until SetItemCard fills
        // them.
        go = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
        bigItemCard = go.GetComponent<ItemCard>();
        bigItemCard.transform.SetParent(ItemCardBigPosition, false);

        go = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
        smallItemCard = go.GetComponent<ItemCard>();
        smallItemCard.transform.SetParent(ItemCardSmallPosition, false);

        bigItemCard.gameObject.SetActive(false);
        smallItemCard.gameObject.SetActive(false);

        LabelObjectActiveSetting(false);
    }

    IEnumerator Initialize()
    {
        // Waits one frame after Show before building the data and the lists.
        yield return null; 
        ArrangementData();
        RefreshLeftScrollView();
        QuestHelper.ShowQuestIndicator(gameObject);
    }

    void LabelObjectActiveSetting(bool isActive)
    {
        SpecialRewardTitleLabel.gameObject.SetActive(isActive);
        ProgressBarLabel.gameObject.SetActive(isActive);
        QuestTitleLabel.gameObject.SetActive(isActive);
        QuestTipLabel.gameObject.SetActive(isActive);
        ClearTipLabel.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Derives the state both lists share: the left row count, the current quest and its table
    /// entry, and the next special-reward quest.
    /// </summary>
    void ArrangementData()
    {
        currentQuest = null;
        specialQuest = null;

        questList = l_Quest.List;
        selectQuestId = -1;
        selectGroupId = -1;

        if (questList.Count > 0)
        {
            // The last table entry's group id becomes the number of left rows, so the table must
            // be ordered by group; an empty table keeps the previous count.
            lastGroupIndex = questList[questList.Count - 1].QuestGroupId;
        }

        // Picks the first entry whose reward has not been taken; the break fires only after one
        // has been chosen.
        foreach (vv_Quest v in Cache.Me.vQuestList)
        {
            if (currentQuest != null)
            {
                break;
            }

            if (v.IsReward)
            {
                continue;
            }
            currentQuest = v;
        }

        if (currentQuest == null)
        {
            // When every quest is rewarded the last entry is used, which needs vQuestList to be
            // non-empty.
            currentQuest = Cache.Me.vQuestList[Cache.Me.vQuestList.Count - 1];
        }

        // The lookup runs only while currentQuestInfo is null, so on the same instance it keeps
        // the first value found.
        if (currentQuestInfo == null)
        {
            currentQuestInfo = questList.Find(x => x.Id == currentQuest.QuestId);
        }

        specialQuestId = 0;
        // The special quest is the first table entry at or after the current quest that has a
        // special reward item. For example, with the current quest at 12 and special rewards on 10
        // and 15, quest 15 is chosen. With none, specialQuestId stays 0 and specialQuest null.
        for (int i = 0; i < questList.Count; i++)
        {
            if (questList[i].SpecialRewardItem == 0)
            {
                continue;
            }

            if (questList[i].Id >= currentQuest.QuestId)
            {
                specialQuestId = questList[i].Id;
                specialQuest = questList[i];
                break;
            }
        }
    }

    public void RefreshLeftScrollView()
    {
        if (questList == null)
        {
            return;
        }

        // Group ids are 1-based and rows 0-based, so a current quest in group 3 preselects row 2.
        selectLeftNum = currentQuestInfo.QuestGroupId - 1;
        LeftScrollView.Init(lastGroupIndex, delegate(UIListItem item, int index)
        {
            if (index < 0)
            {
                return;
            }

            QuestListItem_Left group = item.Target.GetComponent<QuestListItem_Left>();
            group.SetItemInfo(this, index);

            // Only the preselected row is clicked and the others released; a negative selection
            // clicks every row built.
            if (selectLeftNum < 0 || selectLeftNum == index)
            {
                group.ClickItem();
            } 
            else
            {
                group.ReleaseItem();
            }
        });
        LeftScrollView.ResetPosition();
    }

    public void RefreshSelectLeftItem(QuestListItem_Left item)
    {
        if (item == null)
        {
            return;
        }

        // Clicking the group that is already selected only updates the stored row reference and
        // does not rebuild the right list.
        if (selectGroupId == item.GroupId)
        {
            if (selectLeftItem != item)
            {
                selectLeftItem = item;
            }
            return;
        }

        // Otherwise the previous row is released, the new group and row index are stored, and the
        // right list is rebuilt for that row.
        if (selectLeftItem != null && selectLeftItem != item)
        {
            selectLeftItem.ReleaseItem();
        }

        selectGroupId = item.GroupId;
        selectLeftNum = item.ListItem.Index;
        
        selectLeftItem = item;
        RefreshRightScrollView(selectLeftNum);
    }

    public void RefreshRightScrollView(int leftIndex)
    {
        List<Quest> localeQuest = LocalSwitch.GetQuestList();
        // Left row leftIndex maps to group leftIndex + 1.
        List<l_Quest> questTable = questList.FindAll(x => x.QuestGroupId == (leftIndex + 1));
        
        //선택된 인덱스 계산
        if (leftIndex == currentQuestInfo.QuestGroupId - 1)
        {
            // This assumes ids within a group are consecutive: if the group starts at quest 21 and
            // the current quest is 24, row 3 is preselected. Other groups get -1.
            selectRightNum = currentQuest.QuestId - questTable[0].Id;
        }
        else
        {
            selectRightNum = -1;
        }

        RightScrollView.Init(questTable.Count, delegate(UIListItem item, int index)
        {
            if (index < 0)
            {
                return;
            }

            l_Quest data = questTable[index];
            Quest localeData = localeQuest.Find(x => x.QuestId == data.Id);
            QuestListItem_Right group = item.Target.GetComponent<QuestListItem_Right>();
            // A quest counts as complete when it comes before the current quest, or is the current
            // quest with its reward taken.
            bool isQuestComplete = data.Id < currentQuest.QuestId || (data.Id == currentQuest.QuestId && currentQuest.IsReward);
            group.SetItemInfo(this, data.Id, string.Format("{0}. {1}", data.Id, localeData.QuestName), isQuestComplete);
           
            // As on the left, -1 makes every row click itself.
            if (selectRightNum < 0 || selectRightNum == index)
            {
                group.ClickItem();
            }
            else
            {
                group.ReleaseItem();
            }
        });

        //테이블 간격에 의해 보이는 갯수가 다르므로
        int resultIndex = selectRightNum;
        // The scroll target is clamped so that a full page of 7 rows stays visible. For example,
        // with 10 quests and the selected row at 8, it scrolls to row 3. When there are fewer than
        // 7 quests, or no row is selected, it scrolls to row 0.
        if (resultIndex > questTable.Count - 7)
        {
            resultIndex = questTable.Count - 7;
        }
        if (resultIndex < 0)
        {
            resultIndex = 0;
        }
        // The position is reset before scrolling to the clamped row.
        RightScrollView.ResetPosition();
        RightScrollView.StartSetPosition((uint)resultIndex);
    }

    /// <summary>
    /// Fills the detail panel for the clicked quest; clicking the same quest id again only
    /// refreshes the stored row reference.
    /// </summary>
    public void RefreshSelectRightItem(QuestListItem_Right item)
    {
        if (item == null)
        {
            return;
        }

        if (selectQuestId == item.QuestID)
        {
            if (selectRightItem != item)
            {
                selectRightItem = item;
            }
            return;
        }

        if (selectRightItem != null && selectRightItem != item)
        {
            selectRightItem.ReleaseItem();
        }

        selectRightItem = item;
        selectRightNum = item.ListItem.Index;
        selectQuestId = item.QuestID;
        // The table is indexed by id - 1, so each quest id must match its 1-based position in the
        // table.
        selectQuest = questList[selectQuestId - 1];

        Quest questMessage = LocalSwitch.GetQuestMessage(selectQuest.Id);
        rewardItem = l_Item.List.Find(x => x.Id == selectQuest.RewardItem);

        // Progress is full for earlier quests, capped at the goal for the current one and 0 for
        // later ones. For example, a goal of 5 with CurrentCount 7 shows 5/5 and appends UI string
        // 889 to the clear tip.
        int goalInt = selectQuest.Data;
        int clearInt = 0;
        if (selectQuest.Id < currentQuest.QuestId)
        {
            clearInt = selectQuest.Data;
        }
        else if (selectQuest.Id == currentQuest.QuestId)
        {
            clearInt = currentQuest.CurrentCount < selectQuest.Data ? currentQuest.CurrentCount : selectQuest.Data;
        }
        
        // The item name and UI string 583 are joined into one template, which is then formatted
        // with RewardCount.
        string rewordString = LocalSwitch.GetLocalItemMessage(selectQuest.RewardItem).Name + " " + LocalSwitch.GetLocalUIString(583);

        LabelObjectActiveSetting(true);
        ProgressBarLabel.text = string.Format("{0}/{1}", clearInt, goalInt);
        RewordItemLabel.text = string.Format(rewordString, (selectQuest.RewardCount));
        QuestTitleLabel.text = questMessage.QuestName;
        QuestTipLabel.text = questMessage.QuestDesc;
        ClearTipLabel.text = questMessage.QuestGoal;

        if (clearInt == goalInt)
        {
            ClearTipLabel.text += " " + LocalSwitch.GetLocalUIString(889);
        }

        ProgressBar.value = clearInt / (float)goalInt;

        // The small card shows the selected quest's reward; SetSpecialItem then refreshes the
        // title and big card for the special-reward quest found by ArrangementData, whatever quest
        // is selected.
        SetItemCard(selectQuest.RewardItem, selectQuest.RewardCount, ItemCard.ItemCardSize.Small, ref smallItemCard, ref ItemCardSmallPosition);
        SetButtonType(selectQuest.Id);
        SetSpecialItem();
    }

    void SetSpecialItem()
    {
        SpecialRewardTitleLabel.gameObject.SetActive(specialQuest != null);

        if (specialQuest != null)
        {
            Quest questMessage = LocalSwitch.GetQuestMessage(specialQuestId);
            specialItem = l_Item.List.Find(x => x.Id == specialQuest.SpecialRewardItem);
            SpecialRewardTitleLabel.text = string.Format(LocalSwitch.GetLocalUIString(621), specialQuestId, questMessage.QuestName);
            SetItemCard(specialQuest.SpecialRewardItem, specialQuest.SpecialRewardCount, ItemCard.ItemCardSize.Big, ref bigItemCard, ref ItemCardBigPosition);
        }
    }

    void SetItemCard(int itemId, int count, ItemCard.ItemCardSize type, ref ItemCard itemCard, ref Transform parent)
    {
        if (itemCard != null)
        {
            // Builds a display-only item with id 0 from the item id and count; the card is shown
            // only when that call returns an item.
            vt_PlayerItem playerItem = vt_PlayerItem.CreateItem(0, itemId, count, false);
            if (playerItem != null)
            {
                itemCard.UpdateItem(type, playerItem);
                itemCard.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resets every button first. Earlier quests, and the current one once rewarded, show the
    /// completed button and stamp; later quests show the disabled OK button. The unrewarded current
    /// quest shows the link button only in the LINK state and the disabled OK button otherwise.
    /// </summary>
    void SetButtonType(int selectQuestID)
    {
        OkButton_On.SetActive(false);
        OkButton_Off.SetActive(false);
        LinkButton_On.SetActive(false);
        LinkButton_Off.SetActive(false);
        CompletedButton_Off.SetActive(false);
        StampAni.gameObject.SetActive(false);

        QUEST_STATE questState = QuestHelper.GetCurrentQuestState();

        if (currentQuest.QuestId > selectQuestID
            || (currentQuest.QuestId == selectQuestID && currentQuest.IsReward))
        {
            CompletedButton_Off.SetActive(true);
            StampAni.gameObject.SetActive(true);
        }
        else if (currentQuest.QuestId < selectQuestID)
        {
            OkButton_Off.SetActive(true);
        }
        else if (questState == QUEST_STATE.LINK)
        {
            LinkButton_On.SetActive(true);
        }
        else if (questState == QUEST_STATE.END || questState == QUEST_STATE.NONE)
        {
            OkButton_Off.SetActive(true);
        }
        else
        {
            OkButton_Off.SetActive(true);
        }
    }

    void LinkQuestCode(QuestCode questCode)
    {
        // base.OnClose binds to the base implementation, so closing through a link skips this
        // class's override: no QuestHelper close, no new-mark refresh and no close callback.
        QuestHelper.LinkHelper.LinkQuestCode(questCode, base.OnClose);
    }

    public void OnStartButton()
    {
        // Marks the quest state as started before linking to the selected quest's code.
        QuestHelper.SetCurrentQuestState(QUEST_STATE.START);
        LinkQuestCode((QuestCode)selectQuest.QuestCode);
    }

    public void OnLinkButton()
    {
        LinkQuestCode((QuestCode)selectQuest.QuestCode);
    }

    public void OnCurrentQuestClear()
    {
        vv_Quest questData = QuestHelper.GetCurrentQuest();
        // Raises the current quest's action counter by its full goal count.
        AchievementUtil.IncreaseQuestCount((QuestCode)questData.ActionCode, true, questData.GoalCount);
    }

    IEnumerator PlayAni()
    {
        // Waits for the end of the frame, then shows the stamp, clears the black overlay and plays
        // the animation from its start.
        yield return new WaitForEndOfFrame();

        StampAni.gameObject.SetActive(true);
        BlackSprite.alpha = 0;
        StampAni.Rewind();
        StampAni.Play();
    }

    void OnToastPopup(vt_PlayerItem item, Action callback)
    {
        string toastMessg;

        // Counts above 1 use UI string 735 with the count and item name; otherwise UI string 628
        // is used with the name only.
        if (item.Count > 1)
        {
            toastMessg = LocalSwitch.GetLocalUIString(735);
            toastMessg = string.Format(toastMessg, item.Count.ToString(), LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
        }
        else
        {
            toastMessg = LocalSwitch.GetLocalUIString(628);
            toastMessg = string.Format(toastMessg, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
        }
        SimpleToastPopup.CreateSimpleToastPopup(toastMessg, callback);
    }

}
