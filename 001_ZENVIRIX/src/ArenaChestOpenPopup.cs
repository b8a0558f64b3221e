using System;
using UnityEngine;

/// <summary>
/// Arena chest popup: the chest's name and the time left to open it (a locked chest, not yet
/// started, its whole l_Item CoolTime), with the price to open it now and buttons to start
/// opening a locked chest (when no other chest is opening), to open it at once for gold bars, and,
/// in the ad variant, to open it by watching an ad.
/// </summary>
public class ArenaChestOpenPopup : BaseDialog
{
	public UILabel NameLabel;
	public UILabel TimeLabel;
	public UILabel PriceLabel;
	public GameObject StartOpenButton;
	public GameObject OpenNowButton;

	private TimeBox boxInfo;
	private int lastRemainSecs = -1;

	public override EPopUpType Type { get { return EPopUpType.ArenaChestOpenPopup; } }

	public void SetBoxInfo(TimeBox box, bool anyOpening)
	{
		boxInfo = box;

		if (NameLabel != null && l_Item.DicTable.ContainsKey(box.ItemId))
			NameLabel.text = LocalSwitch.GetLocalItemMessage(box.ItemId).Name;

		bool locked = box.State == TimeBox.cnst_iBoxStateLocked;
		if (StartOpenButton != null)
			StartOpenButton.SetActive(locked && !anyOpening);

		lastRemainSecs = -1;
		RefreshTime();
	}

	void Update()
	{
		if (boxInfo != null)
			RefreshTime();
	}

	private void RefreshTime()
	{
		int remain = Locked ? CoolTime : boxInfo.RemainSecsToOpen();
		if (remain == lastRemainSecs)
			return;
		lastRemainSecs = remain;

		if (TimeLabel != null)
		{
			TimeSpan ts = TimeSpan.FromSeconds(remain);
			TimeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
		}
		if (PriceLabel != null)
			PriceLabel.text = Price.ToString("n0");
	}

	private bool Locked
	{
		get { return boxInfo.State == TimeBox.cnst_iBoxStateLocked; }
	}

	private int CoolTime
	{
		get { return l_Item.DicTable.ContainsKey(boxInfo.ItemId) ? l_Item.DicTable[boxInfo.ItemId].CoolTime : 0; }
	}

	/// <summary>The gold bars for the time left; a locked chest is priced for its whole CoolTime.</summary>
	private int Price
	{
		get
		{
			DateTime now = LobbyArenaBoxUtil.GetNowServerTime();
			DateTime openTime = Locked ? now.AddSeconds(CoolTime) : boxInfo.OpenTime;
			return Math.Max(0, LobbyArenaBoxUtil.CalcChargeForChagne(openTime, ItemSubCategory.Goldbar).MoneyAmount);
		}
	}

	public void OnStartOpen()
	{
		LobbyArenaBoxUtil.OpenBoxStartTimeRpc(boxInfo, LobbyArenaBoxUtil.RequestTimeBoxes);
		OnClose();
	}

	public void OnOpenNow()
	{
		LobbyArenaBoxUtil.OpenBoxCashRpc(Price, boxInfo, LobbyArenaBoxUtil.RequestTimeBoxes);
		OnClose();
	}

	/// <summary>Opens the chest when the player has watched an ad to its end.</summary>
	public void OnShowAd()
	{
		TimeBox box = boxInfo;
		Singleton<AdsManager>.I.GetModule().show(Cache.Me.SelectedPlayer.PlayerId.ToString(), null, (finished) =>
		{
			if (finished)
				LobbyArenaBoxUtil.OpenBoxShowAdRpc(box, LobbyArenaBoxUtil.RequestTimeBoxes);
		});
		OnClose();
	}
}
