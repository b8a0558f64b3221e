/*
 * Shows one weekly survival restriction. The labels give the restricted weekday and the title, and
 * the On/Off objects mark whether that weekday is today by server time. SetData must run first,
 * since init reads every field from _data.
 */
using UnityEngine;

public class SurvivalRestrictionListItem : UIScrollListBase {
	[SerializeField] private UILabel label_Week;
	[SerializeField] private UILabel label_Title;
	[SerializeField] private GameObject obj_On;
	[SerializeField] private GameObject obj_Off;
	
	private l_SurvivalWeekLimit _data = null;
	private enum LIMIT_TYPE
	{
		Week = 1,
	}
	private LIMIT_TYPE limitType = LIMIT_TYPE.Week;
	
	#region Implement
	public void SetData(l_SurvivalWeekLimit data)
	{
		_data = data;
		init();
	}
	
	private void init()
	{
		// LimitDayType is cast straight to the enum. Any value other than Week still reaches the
		// week message through the default branch.
		limitType = (LIMIT_TYPE)_data.LimitDayType;
		setting_Label();
		setting_WeekObj();
	}
	
	private void setting_Label()
	{
		label_Week.text = getLimitDayMessage();
		label_Title.text = LocalSwitch.GetLocalUIString(_data.LimitNameId);
	}
	
	private void setting_WeekObj()
	{
		// LimitDay counts Monday as 1 through Sunday as 7, while DayOfWeek puts Sunday at 0, so
		// each case maps one to the other by hand. For example, on a server Sunday only LimitDay 7
		// turns On.
		switch (UIHelp.UIHelper.GetNowServerTime().DayOfWeek)
		{
		case System.DayOfWeek.Sunday:
			setAciveObj(_data.LimitDay == 7);
			break;
		case System.DayOfWeek.Monday:
			setAciveObj(_data.LimitDay == 1);
			break;
		case System.DayOfWeek.Tuesday:
			setAciveObj(_data.LimitDay == 2);
			break;
		case System.DayOfWeek.Wednesday:
			setAciveObj(_data.LimitDay == 3);
			break;
		case System.DayOfWeek.Thursday:
			setAciveObj(_data.LimitDay == 4);
			break;
		case System.DayOfWeek.Friday:
			setAciveObj(_data.LimitDay == 5);
			break;
		case System.DayOfWeek.Saturday:
			setAciveObj(_data.LimitDay == 6);
			break;
		}
	}
	
	private string getLimitDayMessage()
	{
		switch(limitType)
		{
		case LIMIT_TYPE.Week:
			return getWeekMessage();
		default:
			return getWeekMessage();
		}
	}
	
	private string getWeekMessage()
	{
		// Days outside 1 to 7 give an empty label.
		switch (_data.LimitDay)
		{
		case 1:
			return LocalSwitch.GetLocalUIString(1917);
		case 2:
			return LocalSwitch.GetLocalUIString(1918);
		case 3:
			return LocalSwitch.GetLocalUIString(1919);
		case 4:
			return LocalSwitch.GetLocalUIString(1920);
		case 5:
			return LocalSwitch.GetLocalUIString(1921);
		case 6:
			return LocalSwitch.GetLocalUIString(1922);
		case 7:
			return LocalSwitch.GetLocalUIString(1923);
		default:
			return string.Empty;
		}
	}
	
	private void setAciveObj(bool active)
	{
		// SetActive is called only when the state actually changes.
		if (obj_On.activeSelf != active) obj_On.SetActive(active);
		if (obj_Off.activeSelf != !active) obj_Off.SetActive(!active);
	}
	#endregion Implement
}
