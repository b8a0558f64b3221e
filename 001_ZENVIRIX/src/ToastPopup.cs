/*
 * Short-lived toast that shows one item, an item plus a hidden item, or plain text. Update closes
 * it once more than two seconds have accumulated. OnClose runs any stored callback before the base
 * close. The item overloads choose between the OneReward layout and the TwoReward layout, load
 * icons from image.assetbundle, and build the notice text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class ToastPopup : BaseDialog
{
	public UILabel NoticeLabel;
	public UITexture getOneMaterial;
	public UITexture getTwoMaterial;
	public UITexture HiddenMaterial;
	public GameObject OneReward;
	public GameObject TwoReward;

	[SerializeField]
	private GameObject				IconObj;

	private Action					closeCallback;
	private float secCount;

	public override EPopUpType Type
	{
		get
		{
			return EPopUpType.ToastPopup;
		}
	}

	public override void Show()
	{
		base.Show();
	}
	/// <summary>
	/// The callback runs before base.OnClose, so it still sees the popup open.
	/// </summary>
	public override void OnClose()
	{
		if (closeCallback != null)
			closeCallback();

		base.OnClose();
	}

	public void Initialize(vt_PlayerItem getItem, Action callback = null)
	{
		IconObj.SetActive(true);
		OneReward.SetActive(true);
		TwoReward.SetActive(false);

		ItemIconViewer(getItem, ref getOneMaterial);
		ItemIconInfoViewer(getItem);

		closeCallback = callback;
	}

	public void Initialize(List<vt_PlayerItem> getItem, List<vt_PlayerItem> hiddenItem, Action callback = null)
	{
		IconObj.SetActive(true);

		// Only the first entry of each list is used. An empty hiddenItem selects the single
		// layout. getItem needs at least one entry in both branches.
		if (hiddenItem.Count == 0)
		{
			OneReward.SetActive(true);
			TwoReward.SetActive(false);
			ItemIconViewer(getItem[0], ref getOneMaterial);
			ItemIconInfoViewer(getItem[0]);
		}
		else
		{
			OneReward.SetActive(false);
			TwoReward.SetActive(true);
			ItemIconViewer(getItem[0], ref getTwoMaterial);
			ItemIconViewer(hiddenItem[0], ref HiddenMaterial);
			ItemIconInfoViewer(getItem[0], hiddenItem[0]);
		}

		closeCallback = callback;
	}

	/// <summary>
	/// The text-only overload leaves closeCallback untouched, so a callback stored by an earlier
	/// Initialize on this instance still runs on close.
	/// </summary>
	public void Initialize(string desc)
	{
		IconObj.SetActive(false);

		NoticeLabel.text = desc;
	}

	private void Update()
	{
		secCount += Time.deltaTime;

		if (secCount > 2f)
		{
			this.OnClose();
		}
	}

	private void ItemIconViewer(vt_PlayerItem item, ref UITexture icon)
	{
		icon.mainTexture = ResourceLoader.LoadType<Texture2D>(item.Item.AssetName, "image.assetbundle");
	}

	/// <summary>
	/// Money items use format 707 with name and count. Other items use format 233 with name, tier
	/// and count. A hidden item adds a second line, also in format 233.
	/// </summary>
	private void ItemIconInfoViewer(vt_PlayerItem item, vt_PlayerItem hiddenItem = null)
	{
		l_Item itemInfo = item.Item;
		if (itemInfo.MainCategory == ItemMainCategory.Money)
		{
			NoticeLabel.text = string.Format(LocalSwitch.GetLocalUIString(707), LocalSwitch.GetLocalItemMessage(itemInfo.Id).Name, item.Count);
		}
		else
		{
			NoticeLabel.text = string.Format(LocalSwitch.GetLocalUIString(233), LocalSwitch.GetLocalItemMessage(itemInfo.Id).Name, itemInfo.Tier, item.Count);
		}

		if (hiddenItem == null)
		{
			return;
		}

		NoticeLabel.text += "\n";
		itemInfo = hiddenItem.Item;
		NoticeLabel.text += string.Format(LocalSwitch.GetLocalUIString(233), LocalSwitch.GetLocalItemMessage(itemInfo.Id).Name, itemInfo.Tier, hiddenItem.Count);
	}
}
