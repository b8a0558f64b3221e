/*
 * Shows a quest event's achievement list once the server has returned the event's achievement
 * data. The cached accumulated list is split into one all-clear mission, drawn in its own slot at
 * tran_AllCearPos, and the rest, which are sorted and bound to the scroll view. SetData loads the
 * shared item card prefab once and then requests the data, while RefreshScroll repeats only the
 * request and the redraw. The list and the all-clear entry persist between refreshes in achiveList
 * and allClearMission.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventModule_Quest : EventModuleBase
{
    [SerializeField] private Transform tran_AllCearPos;
    [SerializeField] private UIDraggablePanel2 scroll_Content;

    /// <summary>
    /// True only for the first scroll fill after SetData. It is passed to the scroll's Init and
    /// then cleared.
    /// </summary>
    private bool removeItem;
    private GameObject itemCardTemp;
    private vv_AchievementEvent allClearMission;
    private DailyListItem allClearMissionItem;

    private List<vv_AchievementEvent> achiveList = new List<vv_AchievementEvent>();

    public override void SetData()
    {
        if (itemCardTemp == null)
            itemCardTemp = ResourceLoader.LoadPool("ItemCardSmall", "commonui.assetbundle", false);

        removeItem = true;
        setting_EndTimer();
        setting_Scroll();
    }
    public override void Hide()
    {
        
    }
    public void RefreshScroll()
    {
        setting_Scroll();
    }

#region Setting
    private void setting_EndTimer()
    {
        if (remainTime > DateTime.Now)
            StartCoroutine(startEndTimer(remainTime));
        else
            StartCoroutine(startEndTimer(eventElement.EndTime));
    }
    private void setting_Scroll()
    {
        EventAchievementRpcHelper.GetAchieveEventList(eventElement.EventId, err =>
        {
            // Unity's overloaded == is true once this component is destroyed, so a reply that
            // arrives after the panel is gone is dropped. An error leaves the current list as it
            // is.
            if (this == null) return;

            if (err == null)
                checkClearAccruMission();
        });
    }
    private void checkClearAccruMission()
    {
        vv_AchievementEvent line = null;

        // Rebuilds achiveList from the cache on every call. The entry with ActionCode 102 goes to
        // allClearMission instead; if there are several, the last one wins, and if there are none,
        // the value from an earlier call stays.
        achiveList.Clear();

        for (int i = 0; i < Cache.Me.vEventAchievementAccumList.Count; i++)
        {
            line = Cache.Me.vEventAchievementAccumList[i];

            if (line.ActionCode == 102)
                allClearMission = line;
            else
                achiveList.Add(line);
        }

        clearAchiveMissionCallback();
    }
    private void clearAchiveMissionCallback()
    {
        // Marks the all-clear mission completed as soon as its count reaches the goal, for example
        // 5 of 5, so its slot is drawn as finished.
        if (allClearMission != null
            && (allClearMission.CurrentCount >= allClearMission.GoalCount) 
            && !allClearMission.Completed)
            allClearMission.Completed = true;

        sortAchiveList();
    }
    private void sortAchiveList()
    {
        // Unrewarded entries come before rewarded ones. Within the same reward state, completed
        // entries come before incomplete ones, and among incomplete entries those with progress
        // come before those at zero. Ties go by ascending AchievementId. So an unrewarded
        // completed entry, one at 3/10, one at 0/10 and a rewarded one come out in that order.
        achiveList.Sort((item1, item2) =>
        {
            if (item1.IsReward)
            {
                if (!item2.IsReward)
                    return 1;
            }
            else
            {
                if (item2.IsReward)
                    return -1;
            }

            if (!item1.Completed)
            {
                if (item2.Completed)
                    return 1;
            }

            if (item1.Completed)
            {
                if (!item2.Completed)
                    return -1;
            }

            if (!item1.Completed && !item2.Completed)
            {
                if (item1.CurrentCount == 0 && item2.CurrentCount != 0)
                    return 1;
            }

            if (!item1.Completed && !item2.Completed)
            {
                if (item1.CurrentCount != 0 && item2.CurrentCount == 0)
                    return -1;
            }

            return item1.AchievementId.CompareTo(item2.AchievementId);
        });
        updateDailyList();
    }
    private void updateDailyList()
    {
        refreshAllClearMission();
        refreshMissionList();
    }
    private void refreshAllClearMission()
    {
        if (allClearMission != null)
        {
            // The all-clear slot is created once from the scroll's template prefab and then
            // reused. Later refreshes only rebind its data, with the title flag set to true.
            if (allClearMissionItem == null)
            {
                GameObject item = Instantiate(scroll_Content.TemplatePrefab, tran_AllCearPos, false) as GameObject;
                allClearMissionItem = item.transform.GetComponent<DailyListItem>();
                allClearMissionItem.OnSetTitleMission();
            }

            allClearMissionItem.OnSetItemData(this, allClearMission, itemCardTemp, true);
        }
    }
    private void refreshMissionList()
    {
        int length = achiveList.Count;

        // Row index maps to achiveList[index], and negative indexes are skipped.
        scroll_Content.Init(length, (item, index) =>
        {
            DailyListItem daiyTemp  = item.Target.GetComponent<DailyListItem>();

            if (index >= 0)
            {
                vv_AchievementEvent info = achiveList[index];
                daiyTemp.OnSetItemData(this, info, itemCardTemp, false);
            }
        }, null, null, removeItem);

        removeItem = false;
        scroll_Content.ResetPosition();
    }
#endregion
}
