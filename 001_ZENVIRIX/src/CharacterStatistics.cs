using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle statistics tab of CharDetailInfo: one row per weapon category of the viewed
/// character, with its win rate and accuracy in percent. Tapping a row selects that category.
/// </summary>
public class CharacterStatistics : MonoBehaviour
{
    public UIDraggablePanel2 ScrollContent;

    private List<BattleStatisticsInfo> StatisticsList;
    private ItemSubCategory SelectedCategory = ItemSubCategory.None;

    /// <summary>
    /// Shows the list that the parent form has fetched; the first row is selected.
    /// </summary>
    public void Init()
    {
        CharDetailInfo form = GetComponentInParent<CharDetailInfo>();
        StatisticsList = form != null ? form.BattleStatisticsInfoList : null;
        SelectedCategory = (StatisticsList != null && StatisticsList.Count > 0) ? StatisticsList[0].WeaponType : ItemSubCategory.None;
        SetScroll();
    }

    public void SetScroll()
    {
        ScrollContent.RemoveAll();

        if (StatisticsList != null)
        {
            ScrollContent.Init(StatisticsList.Count, (item, index) =>
            {
                CharacterStatistics_ListItem listItem = item.Target.GetComponent<CharacterStatistics_ListItem>();

                if (listItem != null && index >= 0)
                {
                    BattleStatisticsInfo info = StatisticsList[index];
                    listItem.SetData(info.WeaponType, GetCategoryName(info.WeaponType),
                        GetRateString(info.WinCount, info.BattleCount), GetRateString(info.HitCount, info.ShotCount), OnClickCategory);
                    listItem.OnSelectItem(info.WeaponType == SelectedCategory);
                }
            }, null, null);

            ScrollContent.ResetPosition();
        }
    }

    private void OnClickCategory(ItemSubCategory category)
    {
        SelectedCategory = category;

        foreach (UIListItem item in ScrollContent.ItemList)
        {
            CharacterStatistics_ListItem listItem = item.Target != null ? item.Target.GetComponent<CharacterStatistics_ListItem>() : null;
            if (listItem != null)
                listItem.OnSelectItem(listItem.Category == category);
        }
    }

    /// <summary>
    /// The weapon names are the UI texts named like the categories (UI_MESSAGE.ShortBow ...).
    /// </summary>
    private static string GetCategoryName(ItemSubCategory category)
    {
        UI_MESSAGE message;
        if (Enum.TryParse(category.ToString(), out message))
            return UIHelp.UIHelper.GetLocalSwitchUI(message);
        return category.ToString();
    }

    /// <summary>
    /// count of total in percent with one decimal, e.g. 7 of 16 gives "43.8%"; "0%" with no total.
    /// </summary>
    private static string GetRateString(int count, int total)
    {
        if (total <= 0)
            return "0%";
        return string.Format("{0:0.#}%", count * 100f / total);
    }
}
