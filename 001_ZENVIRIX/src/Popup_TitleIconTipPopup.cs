/*
 * Reward popup with a title, subtitle, tip and one or two small item cards. CreateIconTipPopup
 * opens it through the base scene and initializes it. A single item uses the first reward group at
 * card position 0, and two items use the second group at positions 1 and 2. Closing runs the
 * optional callback, refreshes the base scene's new marks, then closes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Thrift.Collections;

//보상 지급 팝업(타이틀 + 보상 이미지 + 안내사항 팝업)
public class Popup_TitleIconTipPopup : BaseDialog
{

	[SerializeField]
	private UILabel TitleLabel;

	[SerializeField]
	private UILabel SubTitleLabel;

	[SerializeField]
	private UILabel TipLabel;

	[SerializeField]
	private GameObject RewordItem1;

	[SerializeField]
	private GameObject RewordItem2;

	private System.Action closeCallback;

	[SerializeField]
	private List<UITexture> ItemTextureList = new List<UITexture>();

	[SerializeField]
	private List<Transform> ItemCardPositionList = new List<Transform>();

	public override EPopUpType Type
	{
		get { return EPopUpType.Popup_TitleIconTipPopup; }
	}

	public static Popup_TitleIconTipPopup CreateIconTipPopup(
		string title, 
		string subTitle, 
		string tip, 
		vt_PlayerItem item1, 
		vt_PlayerItem item2 = null)
	{	
		Popup_TitleIconTipPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_TitleIconTipPopup) as
			Popup_TitleIconTipPopup;
		popup.Initialize(title, subTitle, tip, item1, item2);

		return popup;
	}

	public override void Show()
	{
		base.Show();
	}

	public override void OnClose()
	{
		if (closeCallback != null) {
			// The callback is not cleared, so it runs again on any later close.
			closeCallback();
		}

		UIManager.BaseScene.RefreshNewMark(true);
		
		base.OnClose();
	}

	public void Initialize(string title, 
		string subTitle, 
		string tip, 
		vt_PlayerItem item1, 
		vt_PlayerItem item2)
	{
		TitleLabel.text = title;
		SubTitleLabel.text = subTitle;
		TipLabel.text = tip;

		// Every texture in the list is hidden, and nothing shown here turns them back on.
		foreach(var item in ItemTextureList)
		{
			item.gameObject.SetActive(false);
		}

		//아이템 지정(1개만 지급 시 Position 1번 사용)
		if (item2 == null)
			UpdateRewordItemSlot1(item1);
		else
			UpdateRewordItemSlot2(item1, item2);
	}

	public void SetCloseCallback(System.Action _callback)
	{
		closeCallback = _callback;
	}

	void UpdateRewordItemSlot1(vt_PlayerItem item1)
	{
		RewordItem1.SetActive(true);
		RewordItem2.SetActive(false);
		
		// The position list needs at least one entry for one item and three for two.
		CreateItemCard(item1, ItemCardPositionList[0]);
	}

	void UpdateRewordItemSlot2(vt_PlayerItem item1, vt_PlayerItem item2)
	{
		RewordItem1.SetActive(false);
		RewordItem2.SetActive(true);
		
		CreateItemCard(item1, ItemCardPositionList[1]);
		CreateItemCard(item2, ItemCardPositionList[2]);
	}

	void CreateItemCard(vt_PlayerItem item, Transform position)
	{
		// Each call takes a new card from the pool; nothing here returns cards placed by earlier
		// Initialize calls.
		GameObject _item = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
		ItemCard _itemCardView = _item.GetComponent<ItemCard>();
		_itemCardView.transform.SetParent(position, false);
		_itemCardView.UpdateItem(ItemCard.ItemCardSize.Small, item, false);
	}
}
