/*
 * Shows the consecutive-attendance reward popup. Initialize picks the current day and loads every
 * reward group of the continuous attendance set into the item slots. It also fills the tip text
 * with the event's end date and time. When a stamp is due, a coroutine calls the server, animates
 * that day's slot and shows a toast, and rewardFinish holds off OnClose until the toast ends.
 * Closing then runs the caller's callback and the lobby cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIHelp;

public class AttendancePopup_CBT : BaseAttendancePopup
{
	[SerializeField]
	private UILabel TipLabel;

	private vt_PlayerItem itemInfo;
	private System.Action endCallback;
	/// <summary>
	/// Starts true so the popup can close when nothing is claimed; only the stamp path in
	/// Initialize clears it.
	/// </summary>
	private bool rewardFinish = true;

	public override EPopUpType Type
	{
		get
		{
			return EPopUpType.AttendancePopup_CBT;
		}
	}

	public override void Show()
	{
		base.Show ();
	}

    public void Initialize(vt_Attendance att, bool stamp, System.Action callback)
	{
		
		endCallback = callback;

		attendanceInfo = att;
		// rewardAccu indexes the slot to animate and the day shown; a null record or a Day above
		// ItemPosList.Count resets it to 0, e.g. Day 9 with 7 positions gives 0.
		int rewardAccu = (attendanceInfo != null)? attendanceInfo.Day : 0;
		if(rewardAccu > ItemPosList.Count)
		{
			rewardAccu = 0;
		}

		l_AttendanceMaster data = l_AttendanceMaster.List.Find(x => x.Type == AttendanceType.Continue);
		List<l_Attendance> attGroup = l_Attendance.List.FindAll (x => x.AttendanceGroup == data.AttendanceGroup);
		List<l_ItemGroup> groupData = new List<l_ItemGroup> ();
		ItemGroupKey itemid;
		for(int i=0; i<attGroup.Count; i++)
		{
			itemid = new ItemGroupKey(attGroup[i].RewardGroup , -1);
			groupData.AddRange(l_ItemGroup.DicTable [itemid]);
		}

		TipLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.DAILY_REWARD_CBTINFO).Replace( new {
			year = data.EndDate.Year,
			month = data.EndDate.Month,
			day = data.EndDate.Day,
			hh = data.EndDate.Hour,
			mm = data.EndDate.Minute
		});

		DayNumLabel.gameObject.SetActive (false);

        FindItemSlot(groupData, rewardAccu);

		if(!stamp)
		{
			ShowAttendanceDayLabel(rewardAccu);
		}
		else
		{
			rewardFinish = false;
			StartCoroutine (GetRewardItem (rewardAccu));
		}
	}

	/// <summary>
	/// Polls each frame until the RPC callback fires. On success the label advances by one and
	/// rewardFinish is set only when the toast ends; otherwise the day stays as it was and closing
	/// is unblocked at once.
	/// </summary>
	IEnumerator GetRewardItem(int rewardAccu)
	{
		bool finish = false;

		AttendanceRpcHelper.GetConsecutiveAttendanceReward( (result, exception) => 
		{
			if(exception != null)
			{
				finish = true;
				return;
			}

			StartCoroutine(attendanceRewardList[rewardAccu].PlayAni());

			itemInfo = result;

			finish = true;
		});

		while(!finish)
		{
			yield return null;
		}

		if(itemInfo != null)
		{
			ShowAttendanceDayLabel(rewardAccu +1);

            AttendanceUtil.OnToastPopup(itemInfo, ToastCallback);
		}
		else
		{
			ShowAttendanceDayLabel(rewardAccu);
			rewardFinish = true;
		}
	}

	void ToastCallback()
	{
		rewardFinish = true;
	}

	void ShowAttendanceDayLabel(int dayNum)
	{
		DayNumLabel.gameObject.SetActive (true);
		DayNumLabel.text = UIHelper.GetLocalSwitchUI (UI_MESSAGE.AttendanceTip, dayNum);
	}

	/// <summary>
	/// Does nothing while a claim is still in progress.
	/// </summary>
	public override void OnClose()
	{
		if(rewardFinish == false)
			return;
		
		if ( endCallback != null)
		{
			endCallback();
		}

		UIManager.BaseScene.RefreshNewMark();
        AttendanceUtil.AttendPopup_Week = null;
        AttendanceUtil.LobbyPopupEndCallback();

        base.OnClose ();
	}
}
