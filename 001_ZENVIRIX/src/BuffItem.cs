/*
 * Shows a buff icon with its remaining time or use count, plus a tooltip on long press.
 * SetBuffItem looks up the l_Buff row and sets the effect and guild tag by buff type. It then
 * either writes a fixed remaining-seconds label once or starts timeloop, which recomputes the
 * label every second against server time. Server time is the local clock minus the given interval.
 * One static tooltip is shared by every BuffItem, created on the first long press and hidden when
 * the press is released.
 */
using System;
using System.Collections;
using UnityEngine;
using UIHelp;


public class BuffItem : UIScrollListBase
{
	private const float cClearTime = -1f;
	[SerializeField] private UITexture _buffTexture;
	[SerializeField] private UILabel _buffTimeLabel;

	[SerializeField] private GameObject	_buffFx;
	[SerializeField] private GameObject _timeObj;
	[SerializeField] private GameObject _guildTagObj;

	[SerializeField] private ClickController _ClickController;
	[SerializeField] private ToolTipController ToolTipPrefab;
	/// <summary>
	/// Static, so all BuffItems share one tooltip instance.
	/// </summary>
	private static	 ToolTipController _ToolTip;
	private float _Time = cClearTime;
	private Int64 _buffIndex;
	private DateTime _untilBuffTime;
	private int _remainCount;
	private long _remainSecond;
	private TimeSpan _serverIntervalSpan;
	private Boolean _bCommaFlag;
	private bool _Press;
	private Vector3 _ClickPos;
	private EtcMessage _etcName;
	private EtcMessage _etcDesc;

	private l_Buff Buff;

	void Awake()
	{
		_timeObj.SetActive(false);
		_guildTagObj.SetActive(false);
	}
	
	public void SetBuffItemIcon(Int64 selectBuff)
	{
		var buff = l_Buff.List.Find(x => x.Id == selectBuff);
		if (buff == null)
		{
			_buffTimeLabel.gameObject.SetActive(false);
			_buffTexture.gameObject.SetActive(false);
			return;
		}

		_buffTexture.gameObject.SetActive(true);
		_buffTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(buff.Icon, "image.assetbundle");
	}

	public void SetBuffItem(Buff data, TimeSpan serverInterval)
	{
		SetBuffItem(data.BuffId, data.BuffUntil, data.RemainCount, data.RemainSecond, serverInterval);
	}

	public void SetBuffItem(Int64 selectBuff, DateTime untilTime, int remainCount, long remainSecond, TimeSpan serverTimeInterval)
	{
		Buff = l_Buff.List.Find(x => x.Id == selectBuff);
		
		// A buff with no table row or with NameMsgId 0 is hidden entirely, and no timer or tooltip
		// is set up.
		if (Buff == null || Buff.NameMsgId == 0)
		{
			_buffTimeLabel.gameObject.SetActive(false);
			_buffTexture.gameObject.SetActive(false);
			_buffFx.SetActive(false);
			_guildTagObj.SetActive(false);
			return;
		}

		_guildTagObj.SetActive(false);
		if (Buff.BuffType == (int)BUFF_TYPE.Party)
		{
			_buffFx.SetActive(false);
		}
		else
		{
			_buffFx.SetActive(true);
			if (Buff.BuffType == (int)BUFF_TYPE.Guild)
				_guildTagObj.SetActive(true);
		}

		_buffTexture.gameObject.SetActive(true);
		_buffTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(Buff.Icon, "image.assetbundle");

		_buffTimeLabel.gameObject.SetActive(true);
		_untilBuffTime = untilTime;
		_remainCount = remainCount;
		_remainSecond = remainSecond;
		_serverIntervalSpan = serverTimeInterval;
		_bCommaFlag = true;
		// With a positive remainSecond, the label is written once from that span and is not
		// refreshed. For example, 3700 seconds is 1 hour 1 minute.
		if (_remainSecond > 0L)
		{
			var now = getNowServerTime();
			var leftTime = now.AddSeconds(_remainSecond) - now;
			_timeObj.SetActive(true);
			setTimeLabel(leftTime);
		}
		else
			StartCoroutine(timeloop());
	 

		_etcName = EtcMessage.GetMessage(Buff.NameMsgId);
		_etcDesc = EtcMessage.GetMessage(Buff.DecsMsgId);
		_ClickController.SetLongClick(null, LongClikc);
	}

	private DateTime getNowServerTime()
	{
		return (DateTime.Now - _serverIntervalSpan);
	}

	private void setTimeLabel(TimeSpan tempSpan)
	{
		// Days are shown alone. The hours branch switches between Time2 and Time2_1 on each call.
		// Under an hour it shows minutes and seconds, and a span of zero or less leaves the label
		// unchanged.
		if (tempSpan.Days != 0)
		{
			_buffTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.AttendanceNum, tempSpan.Days);
		}
		else if (tempSpan.Hours > 0)
		{
			if (_bCommaFlag)
				_buffTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Time2, tempSpan.Hours,tempSpan.Minutes);
			else
				_buffTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Time2_1, tempSpan.Hours, tempSpan.Minutes);
			_bCommaFlag = !_bCommaFlag;
		}
		else if (tempSpan.Minutes > 0)
		{
			_buffTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Time2, tempSpan.Minutes, tempSpan.Seconds);
		}
		else if (tempSpan.Seconds > 0)
		{
			_buffTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Time2, 0, tempSpan.Seconds);
		}
	}

	private IEnumerator timeloop()
	{
		WaitForSeconds loopCoolTime = new WaitForSeconds(1f);

		while (true)
		{
			var nowTime = getNowServerTime();
			// A deadline more than a year away with no count (-1) is treated as unlimited: the
			// timer is hidden and the loop ends.
			if (_untilBuffTime > nowTime.AddYears(1) && _remainCount == -1)
			{
				_timeObj.SetActive(false);
				yield break;
			}
			_timeObj.SetActive(true);

			// Once the deadline passes, the label shows "0" and the loop stops.
			if (_untilBuffTime < nowTime)
			{
				_buffTimeLabel.text = "0";
				yield break;
			}

			// Count-based buffs show the remaining count instead of time, still checked every
			// second against the deadline.
			if (_remainCount != -1)
			{
				_buffTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuffLeftCount, _remainCount);
			}
			else
			{
				var tempSpan = _untilBuffTime - nowTime;
				setTimeLabel(tempSpan);
				
			}
			yield return loopCoolTime;
		}
	}

	private void LongClikc(object item, ItemCard card)
	{
		if (_ToolTip == null)
		{
			// Created once under the UI camera with unit scale, then reused.
			_ToolTip = ((ToolTipController)UnityEngine.Object.Instantiate(ToolTipPrefab)).GetComponent<ToolTipController>();
			_ToolTip.transform.parent = UIManager.BaseScene.uiCamera.transform;			//툴팁 보여질 카메라 
			_ToolTip.transform.localScale = Vector3.one;			//로컬 스케일
		}

		if (_ToolTip != null)
		{
			_ToolTip.SetToolTipDirect((int)ToolTipController.ToolTipType.Buff, base.gameObject, _etcName.ETC_MSG, _etcDesc.ETC_MSG);
		}
	}

	private void OnPress(bool isPress)
	{
		if (_ToolTip != null)
		{
			// Releasing a press hides the shared tooltip, whichever item opened it.
			if (!isPress)
			{
				_ToolTip.Active(false);
			}
		}
	}
}
