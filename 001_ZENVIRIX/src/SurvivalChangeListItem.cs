/*
 * Fills one row of a survival item-swap list. It shows a candidate item's base stat, how that stat
 * differs from the equipped item, the item's special or normal option, and a big item card. Clicks
 * are reported back through a callback. SetInfo must run before OnClick, because OnClick reads the
 * stored item. The option widget and the item card come from a pool on the first SetInfo and are
 * reused on later calls, so a recycled row keeps its children.
 */
using UnityEngine;
using System;

public class SurvivalChangeListItem : UIScrollListBase {


	[SerializeField] UILabel label_OptionTitle 	= default( UILabel );
	[SerializeField] UILabel label_OptionValue 	= default( UILabel );
	[SerializeField] UILabel label_OptionDiff 	= default( UILabel );
	[SerializeField] Transform tran_SpecialPos = null;
	[SerializeField] Transform tran_ItemCard = null;
	[SerializeField] GameObject obj_On = null;
	[SerializeField] GameObject obj_Off = null;

	ItemCard _itemCard = null;
	vt_PlayerItem _item = null;
	SpecialOption _special = null;
	Action<SurvivalChangeListItem, int> _selectCB;

	public void SetInfo(vt_PlayerItem equipItem, vt_PlayerItem item, Action<SurvivalChangeListItem, int> callback)
	{
		_selectCB = callback;
		_item = item;

		//Option
		label_OptionTitle.text = LocalSwitch.GetLocalStatOptionMessage((int)item.BaseStatType).Text;
		label_OptionValue.text = item.BaseStatValue.ToString();

		if (equipItem != null)
		{
			// The difference label appears only when both items have the same base stat type;
			// values of different stat types are never compared.
			if (equipItem.BaseStatType != item.BaseStatType)
			{
				label_OptionDiff.gameObject.SetActive(false);
			}
			else if (equipItem.BaseStatValue > item.BaseStatValue)
			{
				label_OptionDiff.gameObject.SetActive(true);
				// Example: with the equipped item at 120 and the candidate at 100, NumDown is
				// shown with 20.
				label_OptionDiff.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown, equipItem.BaseStatValue - item.BaseStatValue);
			}
			else if (equipItem.BaseStatValue < item.BaseStatValue)
			{
				label_OptionDiff.gameObject.SetActive(true);
				label_OptionDiff.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp , item.BaseStatValue - equipItem.BaseStatValue);
			}
			else 
			{
				label_OptionDiff.gameObject.SetActive(false);
			}
		}
		else
		{
			label_OptionDiff.gameObject.SetActive(false);
		}

		//SpecialOption
		if(_special == null)
		{
			var optionObj = GameObjectAllocator.AllocatePool("SpecialOption" , "commonui.assetbundle");
			_special = optionObj.GetComponent<SpecialOption>();
			_special.transform.SetParent(tran_SpecialPos, false);
		}
		// A special option wins over a normal one; the normal option is shown only when
		// SpecialOption01 is 0.
		if(item.SpecialOption01 != 0)
		{
			_special.SetVisible(true);
			_special.SetSpecialOption(item.SpecialOption01);
		}
		else if(item.NormalOptionType != 0)
		{
			_special.SetVisible(true);
			_special.SetNormalOption(item.NormalOptionType, item.NormalOptionValue);
		}
		else
		{
			_special.SetVisible(false);
		}

		if(_itemCard == null)
		{
			var go = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
			_itemCard = go.GetComponent<ItemCard>();
			_itemCard.transform.SetParent(tran_ItemCard, false);
		}
		_itemCard.UpdateItem(ItemCard.ItemCardSize.Big, _item, false, Cache.Me.SelectedPlayer.BodyType);
		_itemCard.SetActiveCollider(false);
	}

	/// <summary>
	/// Runs the callback first and then switches this row on. Nothing here switches the row off, so
	/// deselecting it needs an outside call to SetActive(false).
	/// </summary>
	public void OnClick()
	{
		if(_selectCB != null)
			_selectCB.Invoke(this, _item.ItemId);
		SetActive(true);
	}

	/// <summary>
	/// Keeps obj_On and obj_Off mutually exclusive. This is the row's own method, not
	/// GameObject.SetActive.
	/// </summary>
	public void SetActive(bool active)
	{
		obj_On.SetActive(active);
		obj_Off.SetActive(!active);
	}
}
