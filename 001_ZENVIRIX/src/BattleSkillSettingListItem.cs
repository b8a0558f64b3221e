/*
 * Shows one stat option as a selectable battle skill and equips or unequips it on tap. SetData
 * fills the name, icon, equipped marker, lock overlay and option value from the selected preset
 * page; SurvivalUtil.bInnerSurvival decides which page that is. OnEquip toggles the option in
 * BattleReadySettingPopup's current slot and sends the change through the survival or the normal
 * skill-stat RPC. The RPC result then refreshes the popup's toast and closes the popup. During a
 * tutorial the same local change is made without any RPC.
 */
using System;
using UnityEngine;
using PresetDataHelp;

public class BattleSkillSettingListItem : UIScrollListBase
{
	[SerializeField] private UITexture Icon;
	[SerializeField] private GameObject IsEquipObj;
	[SerializeField] private UILabel Name;
	[SerializeField] private GameObject BlockObj;
	[SerializeField] private UILabel Count;

	private StatOption _StatOption;

	public void SetData(StatOption statOption)
	{
		_StatOption = statOption;
		StatOptionMessage statOptionMessage = LocalSwitch.GetLocalStatOptionMessage((int)statOption);
		Name.text = statOptionMessage.Text;

		// 텍스쳐
		var list = l_StatType.List.Find(x => x.StatType == (int)statOption);
		if (list != null)
			Icon.mainTexture = ResourceLoader.LoadType<Texture2D>(list.AssetName, "image.assetbundle");

		// 장착여부
		NGUITools.SetActive(IsEquipObj, false);
		vt_StatOption vt_Stat = PresetDataHelper.GetSelectPageInfo( SurvivalUtil.bInnerSurvival).GetStatOption(statOption);
		if (vt_Stat != null)
		{
			NGUITools.SetActive(IsEquipObj, vt_Stat.Equipped == 0 ? false : true);
			// Level 0 means the option is not learned, so the block overlay is shown.
			NGUITools.SetActive(BlockObj, vt_Stat.StatOptionLevel == 0 ? true : false);

			// Count shows the OptionValue of the l_StatOption row matching both the stat type and
			// the current level.
			var list_Stat = l_StatOption.List.Find(x => x.StatType == vt_Stat.StatType && x.StatOptionLevel == vt_Stat.StatOptionLevel);
			if (list_Stat != null)
			{
				Count.text = string.Format("{0}", list_Stat.OptionValue);
			}
		}
	}

	#region Event_Callback
	public void OnEquip()
	{
		if (TutorialManager.Instance.IsPlaying)
		{
			OnEquipForTutorial();
			return;
		}


		vt_StatOption vt_Stat = PresetDataHelper.GetSelectPageInfo(SurvivalUtil.bInnerSurvival).GetStatOption(_StatOption);
		// A missing or level-0 option only raises a toast and changes nothing.
		if (vt_Stat == null || vt_Stat.StatOptionLevel == 0)
		{
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NonlearnedSkill), null, 2300);
			return;
		}

		if (!BattleReadySettingPopup.IsAlive)
			return;

		// If the option already sits in the popup's slot, slot 0 is written, which clears it. For
		// example, with EquipId 2 and the option already in slot 2, it is set to 0; otherwise it
		// is set to 2.
		var isAlready = PresetDataHelper.IsAlreadyEquipped(_StatOption, BattleReadySettingPopup.Instance.EquipId, SurvivalUtil.bInnerSurvival) ? 0 : BattleReadySettingPopup.Instance.EquipId;
		PresetDataHelper.SetEquipData(_StatOption, isAlready, SurvivalUtil.bInnerSurvival);

		// The survival RPC takes no preset page, while the normal RPC also sends
		// Cache.Me.SelectPresetPage.
		if (SurvivalUtil.bInnerSurvival)
			SurvivalLobbyRpcHelper.SetUsableSkillStat(PresetDataHelper.GetStatData(_StatOption, SurvivalUtil.bInnerSurvival), resultSetUsableSkillStatRpc);
		else
			SkillStatRpcRpcHelper.SetUsableSkillStat(Cache.Me.SelectPresetPage, PresetDataHelper.GetStatData(_StatOption, SurvivalUtil.bInnerSurvival), resultSetUsableSkillStatRpc);
	}

	public void OnEquipForTutorial()
	{
		if (!BattleReadySettingPopup.IsAlive)
			return;

		var isAlready = PresetDataHelper.IsAlreadyEquipped(_StatOption, BattleReadySettingPopup.Instance.EquipId, SurvivalUtil.bInnerSurvival) ? 0 : BattleReadySettingPopup.Instance.EquipId;
		PresetDataHelper.SetEquipData(_StatOption, isAlready, SurvivalUtil.bInnerSurvival);

		// The popup is re-checked after the local change before it is refreshed and closed.
		if (BattleReadySettingPopup.IsAlive)
		{
			PresetDataHelper.RefreshToast(string.Empty, BattleReadySettingPopup.Instance.EquipCallback);
			BattleReadySettingPopup.Instance.OnClose();
		}
	}

	private void resultSetUsableSkillStatRpc(System.Exception e)
	{
		// The exception argument is not inspected, so the popup is refreshed and closed whether or
		// not the RPC failed.
		if (BattleReadySettingPopup.IsAlive)
		{
			PresetDataHelper.RefreshToast(string.Empty, BattleReadySettingPopup.Instance.EquipCallback);
			BattleReadySettingPopup.Instance.OnClose();
		}
	}

	#endregion

}
