using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gift tab of PostForm: the gifts waiting for the player, each row showing its title, sender and
/// item; tapping a row takes that gift, the take-all button takes them all.
/// </summary>
public class PostGiftTab : BaseTab
{
	public UIDraggablePanel2 scrollContent;
	public GameObject ListOffObj;

	private List<vt_Gift> giftList = new List<vt_Gift>();

	public override void Show()
	{
		base.Show();
		UpdateData();
	}

	public override void UpdateData()
	{
		MailRpcHelper.GetGifts(0, 100, (e) =>
		{
			if (this == null)
				return;
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			giftList = Cache.Me.ListGift != null ? new List<vt_Gift>(Cache.Me.ListGift) : new List<vt_Gift>();
			RefreshList();
			PostForm form = parentForm as PostForm;
			if (form != null)
				form.RefeshNewMarkInPopup();
		});
	}

	private void RefreshList()
	{
		if (ListOffObj != null)
			ListOffObj.SetActive(giftList.Count == 0);

		scrollContent.Init(giftList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			vt_Gift gift = giftList[index];
			UILabel[] labels = item.Target.GetComponentsInChildren<UILabel>(true);
			if (labels.Length > 0)
				labels[0].text = Post_ReceivedItem.TitleMaker(gift.Title);
			if (labels.Length > 1)
				labels[1].text = gift.SenderName;
			if (labels.Length > 2)
				labels[2].text = LocalSwitch.GetLocalItemMessage(gift.ItemId).Name + " x" + gift.Count;
			UIEventListener.Get(item.Target).onClick = (go, parameter) => Receive(gift);
		});
		scrollContent.ResetPosition();
	}

	private void Receive(vt_Gift gift)
	{
		MailRpcHelper.ReceveGift(gift.GiftId, OnReceived);
	}

	public void OnReceiveAll()
	{
		if (giftList.Count == 0)
			return;
		MailRpcHelper.ReceiveAllGifts(OnReceived);
	}

	/// <summary>The inventory and the lobby are refreshed when the form closes (PostForm.NewItem).</summary>
	private void OnReceived(List<vt_PlayerItem> items, Exception e)
	{
		if (e != null)
		{
			RpcExceptionHandling.ShowCommonPopup(e);
			return;
		}
		PostForm form = parentForm as PostForm;
		if (form != null)
			form.NewItem = true;
		SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PostReceiveBox_06), null);
		if (this != null)
			UpdateData();
	}
}
