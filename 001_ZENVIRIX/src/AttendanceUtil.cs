using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Attendance boards of the lobby. The popups come one after another: the accrue (month) board
/// while its reward is new, then the continue (week) board while its reward is new; each board's
/// close shows the next, and the last one ends with LobbyPopupEndCallback. Opened from the lobby
/// button, the month board shows even when nothing is new.
/// </summary>
public static class AttendanceUtil
{
	public static AttendancePopup_Month AttendPopup_Month = null;
	public static AttendancePopup_CBT AttendPopup_Week = null;

	// The month board was shown in the running sequence, so the next call goes on to the week board.
	private static bool monthShown = false;

	public static void ShowAttendancePopup(bool byUser)
	{
		if (AttendPopup_Month != null || AttendPopup_Week != null)
			return;
		if (byUser)
			monthShown = false;
		bool month = !monthShown && (byUser || Cache.Me.newAttendance_Accrue);
		bool week = !month && Cache.Me.newAttendance_Continue;
		if (!month && !week)
		{
			LobbyPopupEndCallback();
			return;
		}
		AttendanceRpcHelper.GetAttendanceList((list, e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			vt_Attendance att = list == null ? null : list.Find(x => x.Type == (month ? AttendanceType.Accrue : AttendanceType.Continue));
			if (month)
			{
				monthShown = true;
				AttendPopup_Month = UIManager.BaseScene.ShowPopUpType<AttendancePopup_Month>(EPopUpType.AttendancePopup_Month);
				AttendPopup_Month.Init(att);
			}
			else
			{
				AttendPopup_Week = UIManager.BaseScene.ShowPopUpType<AttendancePopup_CBT>(EPopUpType.AttendancePopup_CBT);
				AttendPopup_Week.Initialize(att, true, null);
			}
		});
	}

	/// <summary>The attendance popups are over: the sequence starts again next time and the lobby's new marks follow the cache.</summary>
	public static void LobbyPopupEndCallback()
	{
		monthShown = false;
		if (UIManager.BaseScene != null)
			UIManager.BaseScene.RefreshNewMark();
	}

	/// <summary>The board of the type that runs today, else the first of that type.</summary>
	public static l_AttendanceMaster GetAttendanceMasterInfo(AttendanceType type)
	{
		DateTime now = LobbyArenaBoxUtil.GetNowServerTime();
		return l_AttendanceMaster.List.Find(x => x.Type == type && x.StartDate <= now && now <= x.EndDate)
			?? l_AttendanceMaster.List.Find(x => x.Type == type);
	}

	/// <summary>The days of a board, in day order.</summary>
	public static List<l_Attendance> GetAttendanceList(l_AttendanceMaster master)
	{
		return l_Attendance.List.FindAll(x => x.AttendanceGroup == master.AttendanceGroup).OrderBy(x => x.CountValue).ToList();
	}

	/// <summary>The rewards of the days, one list entry per reward row of each day's group.</summary>
	public static List<l_ItemGroup> GetItemGroupList(List<l_Attendance> days)
	{
		List<l_ItemGroup> result = new List<l_ItemGroup>();
		foreach (l_Attendance day in days)
			result.AddRange(l_ItemGroup.DicTable[new ItemGroupKey(day.RewardGroup, -1)]);
		return result;
	}

	/// <summary>Days already stamped; no record counts as none.</summary>
	public static int GetLastRewardDay(vt_Attendance att)
	{
		return att != null ? att.Day : 0;
	}

	public static vt_PlayerItem createPlayerItem(l_ItemGroup itemGroup)
	{
		return new vt_PlayerItem { ItemId = itemGroup.ItemID, Count = itemGroup.Count };
	}

	/// <summary>Toasts the reward item ("got N x name" when more than one); callback runs when the toast ends.</summary>
	public static void OnToastPopup(vt_PlayerItem item, Action callback)
	{
		string name = LocalSwitch.GetLocalItemMessage(item.ItemId).Name;
		string msg = item.Count > 1
			? string.Format(LocalSwitch.GetLocalUIString((int)UI_MESSAGE.SIMPLETOAST_ITEMGET_MORE), item.Count, name)
			: string.Format(LocalSwitch.GetLocalUIString((int)UI_MESSAGE.SIMPLETOAST_ITEMGET), name);
		SimpleToastPopup.CreateSimpleToastPopup(msg, callback);
	}
}
