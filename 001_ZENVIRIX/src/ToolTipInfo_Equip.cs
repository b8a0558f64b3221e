/*
 * Fills the equipment tooltip panel with the item name colored by rank and the base stat range. It
 * then shows either the normal stat range or the special option section, as chosen by the
 * eEquipToolTip value from ToolTipController. Both optional sections are hidden first, so
 * NoneOption leaves only the name and the base stat visible.
 */
using PresetDataHelp;
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class ToolTipInfo_Equip : MonoBehaviour
{
	/// <summary>
	/// Each member name, wrapped in angle brackets, is a placeholder replaced in a special option
	/// description. Renaming a member changes which placeholder is replaced, and END only bounds
	/// the loop.
	/// </summary>
	private enum eSpecialVariable
	{
		CONDITIONFUNCTIONVALUE,
		PROBABILITY,
		MAXCOUNT,
		CONTINUOSCOUNT,
		TIME1,
		CYCLE1,
		SPECIALVALUE1,
		OVELAP1,
		TIME2,
		CYCLE2,
		TIME3,
		CYCLE3,
		SPECIALVALUE3,
		OVELAP3,
		END
	}

	[SerializeField]
	private UILabel Name;

	[SerializeField]
	private UILabel BaseStatName;

	[SerializeField]
	private UILabel BaseStatValue;

	[SerializeField]
	private UILabel NormalStatName;

	[SerializeField]
	private UILabel NormalStatValue;

	[SerializeField]
	private UITexture SpecialIcon;

	[SerializeField]
	private UILabel SpecialName;

	[SerializeField]
	private UILabel SpecialLv;

	[SerializeField]
	private UILabel SpecialDesc;

	[SerializeField]
	private GameObject SpecialObj;

	[SerializeField]
	private GameObject NormalObj;

	public void UpdateData(vt_PlayerItem playerItem, eEquipToolTip equipTooltip)
	{
		if (playerItem == null)
		{
			return;
		}
		ItemMessage itemMessage = ItemMessage.GetItemMessage(playerItem.Item.Id);
		this.Name.text = UIHelper.GetRankColorStr(itemMessage.Name, playerItem.Item.Rank);
		this.BaseOptionSetting(playerItem);
		if (this.SpecialObj.activeSelf)
		{
			NGUITools.SetActive(this.SpecialObj, false);
		}
		if (this.NormalObj.activeSelf)
		{
			NGUITools.SetActive(this.NormalObj, false);
		}
		switch (equipTooltip)
		{
		case eEquipToolTip.Option:
			NGUITools.SetActive(this.NormalObj, true);
			this.SetStatOption(playerItem);
			break;
		case eEquipToolTip.SpecialOption:
			NGUITools.SetActive(this.SpecialObj, true);
			this.SetSpecialOption(playerItem);
			break;
		case eEquipToolTip.NoneOption:
			break;
		}
	}

	/// <summary>
	/// Both ends of the range go through GetOptionValue and the stat's localized Data format. They
	/// are then passed as the two arguments of the Range message.
	/// </summary>
	private void BaseOptionSetting(vt_PlayerItem playerItem)
	{
		StatOptionMessage localStatOptionMessage = LocalSwitch.GetLocalStatOptionMessage((int)playerItem.Item.BaseOptionType);
		this.BaseStatName.text = localStatOptionMessage.Text;
		float minValue = PresetDataHelper.GetOptionValue(playerItem.BaseStatType, playerItem.Item.BaseOptionValueMin);
		string minText = string.Format(localStatOptionMessage.Data, minValue);
		float maxValue = PresetDataHelper.GetOptionValue(playerItem.BaseStatType, playerItem.Item.BaseOptionValueMax);
		string maxText = string.Format(localStatOptionMessage.Data, maxValue);
		this.BaseStatValue.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Range, new object[]
		{
			minText,
			maxText
		});
	}

	private void SetSpecialOption(vt_PlayerItem playerItem)
	{
		// The option row is the one whose Category equals SpecialOption01. Its name, icon and
		// description all come from that value.
		l_SpecialOption specialOption = l_SpecialOption.List.Find((l_SpecialOption x) => x.Category == playerItem.SpecialOption01);
		SpecialOptionMessage specialOptionMessage = LocalSwitch.GetSpecialOptionMessage(playerItem.SpecialOption01);
		this.SpecialName.text = specialOptionMessage.NAME;
		this.SpecialLv.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ToolTipSpecialLv, new object[0]);
		string randomCountText = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ToolTipRandomCount, new object[0]);
		string placeholder = string.Empty;
		string desc = specialOptionMessage.DESC;
		// Every variable before END is replaced; each placeholder gets the same localized
		// random-count text.
		for (int i = 0; i < (int)ToolTipInfo_Equip.eSpecialVariable.END; i++)
		{
			// For example, the member TIME1 gives the placeholder <TIME1>.
			placeholder = ((ToolTipInfo_Equip.eSpecialVariable)i).ToString();
			placeholder = string.Format("<{0}>", placeholder);
			desc = desc.Replace(placeholder, randomCountText);
		}
		this.SpecialDesc.text = desc;
		this.SetIcon(specialOption);
	}

	/// <summary>
	/// Works like the base stat range, but uses NormalOptionType, which ToolTipController fills
	/// from the item tables before this runs.
	/// </summary>
	private void SetStatOption(vt_PlayerItem playerItem)
	{
		StatOptionMessage localStatOptionMessage = LocalSwitch.GetLocalStatOptionMessage((int)playerItem.NormalOptionType);
		this.NormalStatName.text = localStatOptionMessage.Text;
		float minValue = PresetDataHelper.GetOptionValue(playerItem.NormalOptionType, playerItem.Item.NormalOptionValueMin);
		string minText = string.Format(localStatOptionMessage.Data, minValue);
		float maxValue = PresetDataHelper.GetOptionValue(playerItem.NormalOptionType, playerItem.Item.NormalOptionValueMax);
		string maxText = string.Format(localStatOptionMessage.Data, maxValue);
		this.NormalStatValue.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Range, new object[]
		{
			minText,
			maxText
		});
	}

	/// <summary>
	/// If the icon cannot be loaded, the previous texture stays.
	/// </summary>
	private void SetIcon(l_SpecialOption specialOption)
	{
		Texture2D icon = ResourceLoader.LoadType<Texture2D>(specialOption.AssetName, "image.assetbundle");
		if (icon != null)
		{
			this.SpecialIcon.mainTexture = icon;
		}
	}

	private int GetRankStatCount(vt_PlayerItem playerItem)
	{
		int result = 0;
		return result;
	}
}
