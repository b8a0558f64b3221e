/*
 * A skill-slot icon that shows a tooltip on long press for the skill equipped in SlotNumber.
 * SetSkills must supply the list before a long click. Start registers the long-click handler. The
 * tooltip is static and shared, and it hides when the press is released.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PresetDataHelp;

public class CharDetailSkillIcon : MonoBehaviour
{
	public int SlotNumber;
	public ClickController SkillIconClickController;
	public ToolTipController ToolTipPrefab;
	private static ToolTipController ToolTip;

	private List<vt_StatOption> Skills;

	void Start()
	{
		SkillIconClickController.SetLongClick(null, SkillIconLongClick);
	}

	void Update()
	{

	}

	public void SetSkills(List<vt_StatOption> skills)
	{
		Skills = skills;
	}

	private void SkillIconLongClick(object item, ItemCard card)
	{
		// The first skill whose Equipped value equals this icon's SlotNumber is used. If none
		// matches, nothing is shown.
		var skill = Skills.Find(x => x.Equipped == SlotNumber);
		if (skill != null)
		{
			ShowToolTip((int)skill.StatType);
		}
	}

	private void ShowToolTip(int statType)
	{
		// A stat type of 0 shows no tooltip.
		if (statType == 0)
			return;

		if (ToolTip == null)
		{
			// Created once under the UI camera with unit scale and shared by all icons.
			ToolTip = ((ToolTipController)UnityEngine.Object.Instantiate(ToolTipPrefab)).GetComponent<ToolTipController>();
			ToolTip.transform.parent = UIManager.BaseScene.uiCamera.transform;			//툴팁 보여질 카메라 
			ToolTip.transform.localScale = Vector3.one;			//로컬 스케일
		}

		if (ToolTip != null)
		{
			var statType1 = l_StatType.List.Find(x => x.StatType == statType);
			ToolTip.SetToolTipDetail((int)ToolTipController.ToolTipType.BattleSkill1, gameObject, statType1, 0, ToolTipController.AlignSide.TopRight);
		}
	}

	private void OnPress(bool isPress)
	{
		if (ToolTip != null)
		{
			if (!isPress)
			{
				ToolTip.Active(false);
			}
		}
	}
}
