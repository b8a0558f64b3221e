/*
 * Shows an alarm with a countdown when a different player starts escaping in a survival battle.
 * Start loads the timer format, subscribes to escape-start notifications and hides the alarm. Each
 * notification for another player shows the alarm and restarts the countdown toward the reported
 * success time.
 */
using System.Collections;
using System;
using UnityEngine;

public class SurvivalRunawayAlarm : MonoBehaviour
{
	[SerializeField]
	private GameObject obj_RunawayAlarm;

	[SerializeField]
	private UILabel label_RunawayTimer;

	private string mTimeMsg;

	private DateTime sucTime;

	private DateTime runawayStartTime;

	private Coroutine runawayCoroutine;

	private void Start()
	{
		this.InitRunaway();
	}

	/// <summary>
	/// Unsubscribes so the battle controller no longer calls into a destroyed component.
	/// </summary>
	private void OnDestroy()
	{
		this.setting_NotiRpcCallback(false);
	}


	private void InitRunaway()
	{
		this.mTimeMsg = LocalSwitch.GetLocalUIString(0x75D);
		this.setting_NotiRpcCallback(true);
		this.setting_TimeLabel(default(TimeSpan));
		this.obj_RunawayAlarm.SetActive(false);
	}

	private void setting_NotiRpcCallback(bool active)
	{
		if (MainStorage.ClientBattleController == null)
		{
			return;
		}
		if (active)
		{
			MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart += new Action<long, DateTime>(this.Noti_OnSurvivalBattleRunawayStart);
		}
		else
		{
			MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart -= new Action<long, DateTime>(this.Noti_OnSurvivalBattleRunawayStart);
		}
	}

	/// <summary>
	/// A default TimeSpan shows zeros. Otherwise whole seconds and hundredths are passed, for
	/// example 2 and 50 for 2.5 s.
	/// </summary>
	private void setting_TimeLabel(TimeSpan ts)
	{
		if (ts == default(TimeSpan))
		{
			this.label_RunawayTimer.text = this.get_TimeString(0, 0);
		}
		else
		{
			this.label_RunawayTimer.text = this.get_TimeString((int)ts.TotalSeconds, (int)(ts.TotalSeconds * 100.0) % 100);
		}
	}

	/// <summary>
	/// Unlike SurvivalRunaway, there is no empty check, so this depends on InitRunaway having
	/// loaded mTimeMsg.
	/// </summary>
	private string get_TimeString(int minute, int second)
	{
		return StringUtilEx.Replace(this.mTimeMsg, new MinutesSecondsParams<string, string>(minute.ToString("D2"), second.ToString("D2")));
	}

	/// <summary>
	/// Updates the label every frame until server time passes the success time, then shows zeros;
	/// the alarm object stays visible.
	/// </summary>
	private IEnumerator StartRunaway()
	{
		TimeSpan ts = this.sucTime - this.runawayStartTime;
		float totalTime = (float)ts.TotalMilliseconds;
		for (;;)
		{
			ts = this.sucTime - UIHelp.UIHelper.GetNowServerTime();
			if (ts.TotalSeconds < 0.0)
			{
				break;
			}
			this.setting_TimeLabel(ts);
			yield return null;
		}
		this.setting_TimeLabel(default(TimeSpan));
		yield break;
	}

	/// <summary>
	/// Returns for the local player's own escape, which SurvivalRunaway displays instead.
	/// </summary>
	private void Noti_OnSurvivalBattleRunawayStart(long playerId, DateTime successDate)
	{
		if (playerId == Cache.Me.SelectedPlayer.PlayerId)
		{
			return;
		}
		this.sucTime = successDate;
		this.obj_RunawayAlarm.SetActive(true);
		if (this.runawayCoroutine != null)
		{
			base.StopCoroutine(this.runawayCoroutine);
		}
		this.runawayCoroutine = base.StartCoroutine(this.StartRunaway());
	}
}
