/*
 * Shows a popup for a currency the player lacks. ChargeLabelSetting fills the icon, the main text
 * and a caption built from the shortfall and the item name for a coin type, and it keeps that coin
 * type for OnOpenShop. SetButtonType picks which of the Ok or Charge buttons is visible and stores
 * an optional callback. OnOkFunc runs that callback once and then closes the popup. Coin types are
 * matched to item-table rows by sub-category, both for the icon asset and for the localized item
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Thrift.Collections;

/// <summary>
/// 재화 부족시 나타나는 팝업
/// </summary>
public class Popup_IconLabelPopup : BaseDialog
{
	[SerializeField]
	private UILabel _MainLabel;

	[SerializeField]
	private UILabel _CaptionLabel;

	[SerializeField]
	private UILabel _TitleLabel;

	[SerializeField]
	private UITexture _IconTexture;

	[SerializeField]
	private GameObject _OkButton;

	[SerializeField]
	private GameObject _ChargeButton;

	[SerializeField]
	private GameObject _CloseButton;

	public override EPopUpType Type
	{
		get { return EPopUpType.Popup_IconLabelPopup; }
	}

	private Action _ClickFunc;

	public override void Show()
	{
		base.Show();
		_TitleLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01);
	}

	public void SetButtonType(EButtonType btnType, Action func = null)
	{
		switch (btnType)
		{
			case EButtonType.Ok:
				SetButtonActive(true, false);
				break;

			case EButtonType.Charge:
				SetButtonActive(false, true);
				break;

			default:
				SetButtonActive(false, false);
				break;
		}

		// The callback is stored whatever the button type, but only OnOkFunc ever invokes it.
		_ClickFunc = func;
	}

	public void OnOkFunc()
	{
		if (_ClickFunc != null)
		{
			_ClickFunc();
			// Cleared after one call, so a later OK on the same instance does not repeat it unless
			// SetButtonType sets a new one.
			_ClickFunc = null;
		}

		OnClose();
	}

	private int _CoinType;
	public void ChargeLabelSetting(Texture2D texture, Texture2D alpha, int coinType, long differenceValue, string mainText = "")
	{
		SetIcon(texture, alpha);
		_MainLabel.text = string.IsNullOrEmpty(mainText) ? UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ChargeResourceMessage) : mainText;

		// The "#,0" format groups thousands and keeps a zero, so 12345 becomes "12,345" and 0
		// becomes "0".
		string differenceStr = string.Format("{0:#,0}", differenceValue);
		string differenceType = GetItemName(coinType);
		_CaptionLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.IconLabelPopup_Caption, differenceStr, differenceType);

		// OnOpenShop reads this to choose the shop tab; it stays 0 until ChargeLabelSetting has
		// been called.
		_CoinType = coinType;
	}

	public void SetCloseButtonActive(bool active)
	{
		NGUITools.SetActive(_CloseButton, active);
	}

	public void SetIcon(Texture2D iconTexture, Texture2D alpha = null)
	{
		// A null texture hides the icon object entirely rather than showing an empty widget.
		NGUITools.SetActive(_IconTexture.gameObject, iconTexture != null);

		if (iconTexture != null)
		{
			_IconTexture.mainTexture = iconTexture;

			//알파맵
			if (alpha != null)
			{
				// The alpha map is applied only through the GameUITexture subtype of the icon
				// widget.
				GameUITexture tex = _IconTexture as GameUITexture;
				tex.alphaTexture = alpha;
			}
		}
	}

	private void SetButtonActive(bool okActive, bool chargeActive)
	{
		NGUITools.SetActive(_OkButton, okActive);
		NGUITools.SetActive(_ChargeButton, chargeActive);
	}

	public Texture2D GetIconTexture(int coinType)
	{
		Texture2D texture = null;

		// Takes the first item row whose sub-category, cast to int, equals the coin type; when no
		// row matches, the method returns null without loading anything.
		l_Item itemData = l_Item.List.FirstOrDefault(x => (int)x.SubCategory == coinType);
		if (itemData != null)
		{
			string assetName = itemData.AssetName;
			texture = ResourceLoader.LoadType<Texture2D>(assetName, "image.assetbundle");
		}
		return texture;
	}

	public string GetItemName(int coinType)
	{
		string itemName = string.Empty;

		// GetItemId yields 0 when no row has this sub-category, and that 0 is then passed to the
		// localized item lookup.
		int index = GetItemId((ItemSubCategory)coinType);
		itemName = LocalSwitch.GetLocalItemMessage(index).Name;

		return itemName;
	}

	private int GetItemId(ItemSubCategory category)
	{
		int itemId = 0;
		l_Item itemData = l_Item.List.FirstOrDefault(x => x.SubCategory == category);
		if (itemData != null)
		{
			itemId = itemData.Id;
		}
		return itemId;
	}

	public void OnOpenShop()
	{
		int tabIndex = ShopDataHelp.ShopDataHelper.GetShopTabIndex((ItemSubCategory)_CoinType);

		ShopDataHelp.ShopDataHelper.OpenShop(tabIndex);
	}

	private int GetTabId(DirectType type)
	{
		// Defaults to tab 1 when no tab row has the requested direct type.
		int tabId = 1;
		l_Tab find = l_Tab.List.Find(x => x.DirectType == type);
		if (find != null)
		{
			tabId = find.TabId;
		}
		return tabId;
	}

	public enum EButtonType
	{
		/// <summary>
		/// Ok is 0 and Charge is 1; any other value hides both buttons in SetButtonType.
		/// </summary>
		Ok = 0,
		Charge
	}
}
