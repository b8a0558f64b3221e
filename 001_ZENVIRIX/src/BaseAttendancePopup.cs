/*
 * Base class for attendance popups that lays reward cards into ItemPosList slots. It creates the
 * reward list and loads the shared ItemCardBig pool object the first time they are needed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseAttendancePopup : BaseDialog 
{
    [SerializeField]
    protected List<Transform> ItemPosList;
    [SerializeField]
    protected GameObject RewardItem;
    [SerializeField]
    protected UILabel DayNumLabel;
	
	protected GameObject itemCard;
	protected vt_Attendance attendanceInfo;
	protected List<AttendanceRewardItem> attendanceRewardList;

	public override void Show()
	{
		base.Show();
	}

	public override void OnClose()
	{
		base.OnClose();
	}
	
	public override void OnHide()
	{
		base.OnHide();
	}
	
	public override void OnHideAnim()
	{
		base.OnHideAnim();
	}

    protected void FindItemSlot(List<l_ItemGroup> group, int day)
    {
		if (attendanceRewardList == null)
			attendanceRewardList = new List<AttendanceRewardItem>();
		if (itemCard == null)
			itemCard = ResourceLoader.LoadPool("ItemCardBig", "commonui.assetbundle", false);

		int count = 0;
        // Slots are filled in order until either slots or group entries run out. Here count equals
        // i, which gives 1-based numbers, and count < day marks the first day entries as claimed,
        // so day 3 marks items 1 to 3.
        for (int i = 0; i < ItemPosList.Count; i++)
        {
            if (group.Count <= count)
                break;

            GameObject Obj = Instantiate(RewardItem) as GameObject;
            AttendanceRewardItem item = NGUITools.AddMissingComponent<AttendanceRewardItem>(Obj);
            item.transform.SetParent(ItemPosList[i], false);
			
			item.InitReswardItem(this, itemCard, group[count], count+1, count < day);
			attendanceRewardList.Add(item);
            count++;
        }
    }
}
