/*
 * Shows the cumulative attendance month board. SetAttendanceInfo loads the accrue master data,
 * fills one card per day slot and sets the labels. Then, if the cached player has a new
 * attendance, it requests today's reward and plays that card's animation. OnClose refuses to close
 * until canClose is set, which happens when nothing is new, the reward call fails, the animation
 * ends, or a close attempt shows the pending reward toast.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AttendancePopup_Month : BaseDialog
{
	[SerializeField]
	UILabel ResetLabel;
	
	[SerializeField]
	UILabel TitleLabel;
	
	[SerializeField]
	List<DayInfo> DayInfoList;
	
	[SerializeField]
	GameObject DayPrefab;
	
	[SerializeField]
	Animation Ani;

	bool canClose = false;
	vt_PlayerItem _Reward;

	public override EPopUpType Type
	{
		get { return EPopUpType.AttendancePopup_Month; }
	}
	public override void Show()
	{
		base.Show();
		canClose = false;
	}

	public void Init(vt_Attendance attendInfo)
	{
		SetAttendanceInfo(attendInfo);
	}

	void SetAttendanceInfo(vt_Attendance attendInfo)
	{
		l_AttendanceMaster masterInfo = AttendanceUtil.GetAttendanceMasterInfo(AttendanceType.Accrue);
		List<l_Attendance> attendenceData = AttendanceUtil.GetAttendanceList(masterInfo);
		List<l_ItemGroup> rewardData = AttendanceUtil.GetItemGroupList(attendenceData);

		int lastDay = AttendanceUtil.GetLastRewardDay(attendInfo);
		CreateDayCard(rewardData, lastDay);
		
		SetLabel(masterInfo.ResetValue, lastDay);

		if (Cache.Me.newAttendance_Accrue)
			GetReward(lastDay);
		else
			canClose = true;
	}

	void GetReward(int lastDay)
	{
		// A failure is taken as the reward already being claimed, so it only unlocks closing.
		AttendanceRpcHelper.GetAttendanceReward((vt_PlayerItem result, Exception e) =>
		{
			if (e != null)
			{
				Debug.LogWarning("Already get reward item.");
                canClose = true;
				return;
			}
			_Reward = result;
			StartCoroutine(RewardAni(result, lastDay));
		});
	}

	IEnumerator RewardAni(vt_PlayerItem reward, int lastDay)
	{
		//보상 애니메이션	
		if (lastDay < DayInfoList.Count)
		{
			// Cards are zero-based while labels show i + 1, so lastDay 3 animates the fourth card,
			// labelled day 4.
			AttendanceMonthItem item = DayInfoList[lastDay].pos.GetComponentInChildren<AttendanceMonthItem>();
			if (item != null)
			{
				item.PlayAnimation();
				while (item.IsAniPlaying())
				{
					yield return null;
				}
			}
		}

		// A close attempt that already showed the toast also set canClose, so the toast never
		// shows twice.
		if (reward != null && !canClose)
			AttendanceUtil.OnToastPopup(reward, null);
		
		canClose = true;
	}
		
	void SetLabel(int resetValue, int lastDay)
	{
		// Today's new attendance counts, so resetValue 28 and lastDay 5 show day 6 and 22 days
		// left.
		if (Cache.Me.newAttendance_Accrue)
			lastDay++;
		int diffDay = resetValue - lastDay;
		ResetLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.AttandanceResetDay, new object[] { diffDay });
		TitleLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.AttendanceTip, new object[] { lastDay });
	}

	void CreateDayCard(List<l_ItemGroup> itemList, int lastDay)
	{
		//Day카드에 정보 셋팅. Day의 숫자를 붙여준다. 그리고 보상을 해당 칸에 넣어준다.
		for (int i = 0; i < DayInfoList.Count; i++)
		{
			int dayNum = i + 1;
			DayInfoList[i].dayLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.AttendanceNum, new object[] { dayNum }); 

			// itemList is indexed per slot, so it needs an entry for every card.
			GameObject card = GameObjectAllocator.Allocate(DayPrefab, DayInfoList[i].pos);
			if (card != null)
			{
				AttendanceMonthItem monthItem = card.GetComponent<AttendanceMonthItem>();
				if (monthItem != null)
					monthItem.SetItem(i, itemList[i], lastDay, DayInfoList.Count);
			}
		}
	}

	public override void OnBack()
	{
		if (Ani.isPlaying)
			return;
		base.OnBack();
	}
	
	public override void OnClose()
	{
		// With no reward yet, the close is dropped.
		if (!canClose)
		{
			if (_Reward != null)
			{
				canClose = true;
				AttendanceUtil.OnToastPopup(_Reward, null);
			}
			return;
		}
		
		AttendanceUtil.AttendPopup_Month = null;
		AttendanceUtil.ShowAttendancePopup(false);
		base.OnClose();		
	}	
	
    [System.Serializable]
    private struct DayInfo
    {
		public Transform pos;
		public UILabel dayLabel;
    }
}
