/*
 * Fills a tooltip panel that has a name and a description, from an item, from plain strings, or
 * from a special option table row.
 */
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class ToolTipInfo_ETC : MonoBehaviour
{
	[SerializeField]
	private UILabel Name;

	[SerializeField]
	private UILabel Desc;

	public void UpdateData(vt_PlayerItem playerItem)
	{
		if (playerItem == null)
		{
			return;
		}
		ItemMessage itemMessage = ItemMessage.GetItemMessage(playerItem.ItemId);
		// Each literal backslash-n pair in the localized name is replaced by a space before the
		// name is colored by the item's rank.
		string itemName = itemMessage.Name.Replace("\\n", " ");
		this.Name.text = UIHelper.GetRankColorStr(itemName, playerItem.Item.Rank);
		this.Desc.text = itemMessage.Desc;
	}

	public void UpdateData(string name, string desc)
	{
		this.Name.text = name;
		this.Desc.text = desc;
	}

	/// <summary>
	/// The name is the option's localized name, a space, and the localized level text. The
	/// description is completed first with the condition row matching ConditionID, then with the
	/// effect rows for EffectID1 to EffectID3. Find returns null for any id that has no row.
	/// </summary>
	public void SetText(l_SpecialOption table)
	{
		SpecialOptionMessage specialOptionMessage = LocalSwitch.GetSpecialOptionMessage(table.Category);
		this.Name.text = specialOptionMessage.NAME + " " + UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
		{
			table.Level
		});
		l_SpecialOptionCondition cond = l_SpecialOptionCondition.List.Find((l_SpecialOptionCondition x) => x.Id == table.ConditionID);
		string desc = UIHelper.GetLocalSpecialCondition(specialOptionMessage.DESC, cond);
		l_SpecialOptionEffect effect1 = l_SpecialOptionEffect.List.Find((l_SpecialOptionEffect x) => x.Id == table.EffectID1);
		l_SpecialOptionEffect effect2 = l_SpecialOptionEffect.List.Find((l_SpecialOptionEffect x) => x.Id == table.EffectID2);
		l_SpecialOptionEffect effect3 = l_SpecialOptionEffect.List.Find((l_SpecialOptionEffect x) => x.Id == table.EffectID3);
		desc = UIHelper.GetLocalSpecialEffect(desc, effect1, effect2, effect3);
		this.Desc.text = desc;
	}

	private Texture2D GetIconTexture(vt_PlayerItem playerItem)
	{
		Texture2D result = ResourceLoader.LoadType<Texture2D>(playerItem.Item.AssetName, "image.assetbundle");
		return result;
	}
}
