/*
 * Shows the arena daily participation rewards for one weekday in a popup. Awake selects today's
 * weekday, and Start fills in the reset hour. Show turns on selection handling, then selects that
 * tab. OnSelect filters rewards by the selected day, then updates the tab list, count label and
 * slider against the largest join count. Closing runs an optional callback.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UIHelp;

public class ArenaDailyPopup : BaseTabForm
{
    #region SerializeField
    public ArenaDailyTab ArenaDailyTab;

    public UILabel ResetTimeLabel;
    public UILabel DailyRewardCountLabel;

    public UISlider DailyRewardSlider;
    #endregion

    [System.NonSerialized]
    public System.Action OnCloseCallBack;

    /// <summary>
    /// Stops OnSelect from refreshing until Show has run; Show clears it before selecting the tab.
    /// </summary>
    bool Init = true;
    public override EFormType Type
    {
        get { return EFormType.ArenaDailyPopup; }
    }

    public override BaseForm.E_STYLE Style
    {
        get { return BaseForm.E_STYLE.POPUP; }
    }

    void Awake()
    {
        ResetTimeLabel.text = string.Empty;
        DailyRewardCountLabel.text = string.Empty;

        DailyRewardSlider.value = 0;

        int DayOfWeek = ConvertDayOfWeek(DateTime.Now.DayOfWeek);

        currentType = DayOfWeek;
    }

    /// <summary>
    /// Maps .NET's Sunday=0 numbering to a Monday-first index: Sunday (0) becomes 6, Monday (1)
    /// becomes 0, Saturday (6) becomes 5.
    /// </summary>
    int ConvertDayOfWeek(DayOfWeek week)
    {
        int Type = (int)week;

        if (Type == 0)
        {
            Type = 6;
        }
        else
        {
            Type = Type - 1;
        }
        return Type;
    }

    protected void Start()
    {
        int hour = l_SystemVariable.GetData<int>("InitializeArenaDailyReward");
        string hourStr = hour.ToString();

        // Pads to two digits, e.g. 7 becomes "07", to replace the "00" in the localized text.
        if (hour < 10)
        {
            hourStr = "0" + hourStr;
        }
        ResetTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaDailyParticipateReset).Replace("00", hourStr);
    }

    void Update()
    {

    }
    public override void Show()
    {
        base.Show();
        Init = false;
        SetToggleChange(currentType);
    }
    public override void OnSelect()
    {
        base.OnSelect();

        if (Init == false && ArenaDailyTab != null)
        {
            // Reward rows number days 1 to 7, one above the zero-based tab index, so Monday (0)
            // matches DayOfWeek 1.
            List<l_ArenaDailyReward> DailyRewardList = l_ArenaDailyReward.List.FindAll(x => x.DayOfWeek == currentType + 1);

            ArenaDailyTab.SetArenaDailyReward(DailyRewardList);

            int currentCount = 0;
            int maxCount = 0;

            if (DailyRewardList.Count > 0)
            {
                maxCount = DailyRewardList.Max(x => x.NeedJoinCount);
            }

            if (currentCount > maxCount)
            {
                currentCount = maxCount;
            }
            
            DailyRewardCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPBattleReadyFormTab_07, currentCount, maxCount);

            // If the day has no rewards, maxCount stays 0 and the slider shows full instead of
            // dividing by zero.
            if (maxCount > 0)
            {
                DailyRewardSlider.value = currentCount / (float)maxCount;
            }
            else
            {
                DailyRewardSlider.value = 1f;
            }
        }
    }

    public override void OnClose()
    {
        base.OnClose();

        if (OnCloseCallBack != null)
        {
            OnCloseCallBack();
        }
    }
}
