/*
 * Scroll-list row showing a category's name, win rate and accuracy text. Clicking it passes the
 * stored category to the callback given to SetData, and OnSelectItem toggles the highlight object.
 */
using System;
using UnityEngine;

public class CharacterStatistics_ListItem : UIScrollListBase
{
    #region Field
    public UILabel NameLabel;
    public UILabel WinRateLabel;
    public UILabel AccuracyLabel;
    public GameObject SelectObj;

    [HideInInspector]
    public ItemSubCategory Category;

    private Action<ItemSubCategory> OnClickCallback;
    #endregion
    #region 상속 Method

    private void Start()
    {
    }

    private void Update()
    {

    }
    #endregion
    #region Method

    public void SetData(ItemSubCategory category, string name,  string winRate, string accuracy, Action<ItemSubCategory> onClickCallback)
    {
        this.Category = category;
        this.OnClickCallback = onClickCallback;

        NameLabel.text = name;
        WinRateLabel.text = winRate;
        AccuracyLabel.text = accuracy;
    }

    #endregion
    #region UI 이벤트

    /// <summary>
    /// 래이더망 카매고리 선택 이벤트
    /// </summary>
    public void OnClickItem()
    {
        // Until SetData has stored a callback, a click does nothing.
        if(OnClickCallback != null)
        {
            OnClickCallback(this.Category);
        }
    }

    /// <summary>
    /// 카테고리 선택 된 경우
    /// </summary>
    /// <param name="select"></param>
    public void OnSelectItem( bool select )
    {
        // Turning the object off first and back on only for true leaves its state equal to select.
        SelectObj.SetActive(false);

        if(select == true)
        {
            SelectObj.SetActive(true);
        }
    }
    #endregion
}
