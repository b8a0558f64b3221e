/*
 * Schedules local notifications for chest timers when the app is paused or quit, and clears them
 * on start and resume. PushListSetting reads the push options, sets a server-aligned current time,
 * and has the three chest routines queue entries through AddPush. AddPush drops entries that fall
 * at night, unless night pushes are allowed, and entries whose time has already passed. Push then
 * sends every queued entry and empties the queue, so PushListSetting must run before it.
 * isBackground stops a quit that follows a pause from scheduling the same reminders twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalPushController : MonoBehaviour
{
	/// <summary>
	/// Set while the app is paused; OnApplicationQuit checks it because the pause already scheduled
	/// the notifications.
	/// </summary>
	private bool isBackground;

	private bool pushEnable;

	private bool nightPushEnable;

	private DateTime _nowTime;

	private TimeSpan _coolSpan;

	/// <summary>
	/// Night window bounds in hours: any hour from 21 up to 23, or from 0 up to 7, counts as night.
	/// </summary>
	private int nightTime = 21;

	private int morningTime = 8;

	private List<PushInfo> _pushList = new List<PushInfo>();

	private void Start()
	{
		PushClear();
	}

	private void OnApplicationQuit()
	{
		// If the app is already backgrounded, OnPauseGame has already queued and sent the
		// reminders.
		if (!isBackground)
		{
			PushListSetting();
			Push();
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			OnPauseGame();
		}
		else
		{
			OnResumeGame();
		}
	}

	private void OnPauseGame()
	{
		isBackground = true;
		PushListSetting();
		Push();
	}

	private void OnResumeGame()
	{
		isBackground = false;
		// Coming back to the foreground cancels pending reminders, since the player can now see
		// the chests directly.
		PushClear();
	}

	private void PushClear()
	{
		AndroidHelper.AllClearPush();
		AndroidHelper.RemoveLocalNotification();
		IOSHelper.RemoveLocalNotification();
	}

	private void PushListSetting()
	{
		// Refreshes both flags from the options first, so a change made during play applies to
		// this round of scheduling.
		SetPushEnable();
		if (!pushEnable)
		{
			return;
		}
		if (Cache.Me.ListTimeBox == null || Cache.Me.ListTimeBox.Count == 0)
		{
			return;
		}
		// Moves the device clock onto the server's timeline so it can be compared with server
		// timestamps such as OpenTime; AddPush also measures delays from this value, so it must be
		// set before the chest routines run.
		_nowTime = DateTime.Now - Cache.Me.ServerTimeInterval;
		StarChestPushSetting();
		FreeChestPushSetting();
		ArenaChestPushSetting();
	}

	private void StarChestPushSetting()
	{
		if (Cache.Me.GetStarChestBox() == null)
		{
			return;
		}
		string message = LocalSwitch.GetLocalSystemMassage(171);
		// While the star box cooldown is still running, the reminder fires when it ends; otherwise
		// it fires 10 seconds after now.
		if (Cache.Me.StarBoxRewardCoolTimeStamp > _nowTime)
		{
			AddPush(message, Cache.Me.StarBoxRewardCoolTimeStamp);
		}
		else
		{
			AddPush(message, _nowTime.AddSeconds(10.0));
		}
	}

	private void FreeChestPushSetting()
	{
		// Uses the first box whose State is 2 and reminds the player at that box's OpenTime.
		TimeBox timeBox = Cache.Me.ListTimeBox.Find((TimeBox x) => x.State == 2);
		if (timeBox != null)
		{
			string message = LocalSwitch.GetLocalSystemMassage(173);
			AddPush(message, timeBox.OpenTime);
		}
	}

	private void ArenaChestPushSetting()
	{
		bool hasOpeningBox = false;
		bool hasLockedBox = false;
		TimeBox timeBox = null;
		List<TimeBox> listTimeBox = Cache.Me.ListTimeBox;
		// A lone star box leaves nothing to remind about.
		if (listTimeBox.Count == 1 && listTimeBox[0].State == TimeBox.cnst_iBoxStateStarBox)
		{
			return;
		}
		int i = 0;
		for (int count = listTimeBox.Count; i < count; i++)
		{
			// Because the loop breaks at the first opening box, timeBox still refers to that box
			// when the loop ends.
			timeBox = listTimeBox[i];
			if (timeBox.State == TimeBox.cnst_iBoxStateStarBox || timeBox.State == TimeBox.cnst_iBoxVacancy)
			{
				continue;
			}
			if (timeBox.State == TimeBox.cnst_iBoxStateLocked)
			{
				hasLockedBox = true;
				continue;
			}
			if (timeBox.State == TimeBox.cnst_iBoxStateOpening)
			{
				hasOpeningBox = true;
				break;
			}
		}
		// The first opening box takes priority. Locked boxes only give a reminder
		// WaitSecPushArenBoxOpen seconds from now.
		if (hasOpeningBox)
		{
			string message = LocalSwitch.GetLocalSystemMassage(169);
			AddPush(message, timeBox.OpenTime);
		}
		else if (hasLockedBox)
		{
			int data = l_SystemVariable.GetData<int>("WaitSecPushArenBoxOpen");
			string message = LocalSwitch.GetLocalSystemMassage(170);
			AddPush(message, _nowTime.AddSeconds(data));
		}
	}

	/// <summary>
	/// Computes the delay as pushTime minus _nowTime and passes it on as hours, minutes and
	/// seconds. For example, a now of 10:00:00 and a pushTime of 12:30:15 give a delay of 2, 30 and
	/// 15. A pushTime at 22:10 is dropped when night pushes are off.
	/// </summary>
	private void AddPush(string message, DateTime pushTime)
	{
		if (!nightPushEnable && (pushTime.Hour >= nightTime || pushTime.Hour < morningTime))
		{
			return;
		}
		_coolSpan = pushTime - _nowTime;
		// A delay of zero or less means the moment has passed, so nothing is queued.
		if (_coolSpan.TotalSeconds > 0.0)
		{
			_pushList.Add(new PushInfo(LocalSwitch.GetLocalUIString(1168), message, _coolSpan.Hours, _coolSpan.Minutes, _coolSpan.Seconds));
		}
	}

	private void Push()
	{
		int i = 0;
		for (int count = _pushList.Count; i < count; i++)
		{
			PushInfo pushInfo = _pushList[i];
			// Sends only through AndroidHelper; the queue is cleared afterward so the next pause
			// starts from an empty list.
			AndroidHelper.SendLocalNotification(pushInfo.title, pushInfo.message, pushInfo.hour, pushInfo.minute, pushInfo.second);
		}
		_pushList.Clear();
	}

	/// <summary>
	/// Options store 1 for on. When the option singleton is missing, both general and night pushes
	/// are treated as off.
	/// </summary>
	public void SetPushEnable()
	{
		if (Singleton<OptionInfo>.I == null)
		{
			pushEnable = false;
			nightPushEnable = false;
		}
		else
		{
			pushEnable = Singleton<OptionInfo>.I.Push == 1;
			nightPushEnable = Singleton<OptionInfo>.I.NightPush == 1;
		}
	}
}
