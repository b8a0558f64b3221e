/*
 * Adds survival-mode behaviour to the battle skill slot bar: each slot shows either its remaining
 * free survival uses or, once those are spent, a price in one configured item. Start reads the
 * cost item and the amount from system variables once. UpdateSkillList and UpdateSurvivalSkillData
 * then switch each slot's count, price and limit objects using IsEnoughGoods, and ClickEvent
 * refuses a use when there are no free uses left and the goods don't cover the cost.
 * survivalSkillSlot is indexed in parallel with the base skillSlot array, so entry i of each must
 * describe the same slot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIBattleSurvivalSkillSlot : UIBattleSkillSlot
{
	/// <summary>
	/// Survival-only widgets for one slot; survivalSkillSlot[i] pairs with skillSlot[i].
	/// </summary>
	[System.Serializable]
	public class SurvivalSkillSlot
	{
		public GameObject obj_SkillCount;

		public GameObject obj_Price;

		public GameUITexture tex_PriceType;

		public UILabel label_PriceOn;

		public UILabel label_PriceOff;
	}

	[SerializeField]
	private SurvivalSkillSlot[] survivalSkillSlot;

	/// <summary>
	/// skillCost, skillCostName and skillCostCategory are set only in Start, so they stay zero or
	/// null until then.
	/// </summary>
	private int skillCost;

	private string skillCostName;

	private ItemSubCategory skillCostCategory;

	protected override void Start()
	{
		base.Start();
		initUIBattleSurvivalSkillSlot();
	}

	public override void UpdateSkillList(List<c_BattlePlayerSkill> skills)
	{
		base.UpdateSkillList(skills);
		// Affordability is checked once and reused for every slot in this pass.
		bool canPay = UIHelp.UIHelper.IsEnoughGoods((int)skillCostCategory, skillCost);
		// Declared outside the loop but reassigned on each pass when skills is non-null; with a
		// null list it stays null, so every slot takes the empty branch.
		c_BattlePlayerSkill slotSkill = null;
		c_BattlePlayerStatus status = SurvivalUtil.SurvivalMyInfo.status;
		c_BattlePlayerAbility ability = SurvivalUtil.SurvivalMyInfo.ability;
		for (int i = 0; i < skillSlot.Length; i++)
		{
			if (skills != null)
			{
				// slotId is 1-based, so array slot 0 matches slotId 1.
				slotSkill = skills.Find((c_BattlePlayerSkill x) => x.slotId == i + 1);
			}
			if (slotSkill != null)
			{
				// The limit overlay shows only when free uses are gone and the goods fall short;
				// with 0 uses but enough goods it stays hidden and the price is shown instead.
				SetActive(skillSlot[i].LimitCountObject, slotSkill.skillCountForSurvival <= 0 && !canPay);
				SetActive(survivalSkillSlot[i].obj_Price, slotSkill.skillCountForSurvival <= 0);
				SetActive(survivalSkillSlot[i].obj_SkillCount, slotSkill.skillCountForSurvival > 0);
				skillSlot[i].SkillCount = slotSkill.skillCount;
				skillSlot[i].SkillCountForSurvival = slotSkill.skillCountForSurvival;
				if (slotSkill.skillCountForSurvival <= 0)
				{
					initSurvivalSkillCost(survivalSkillSlot[i]);
				}
				else
				{
					skillSlot[i].CountLabel.text = slotSkill.skillCountForSurvival.ToString();
				}
			}
			else
			{
				SetActive(skillSlot[i].LimitCountObject, false);
				SetActive(survivalSkillSlot[i].obj_Price, false);
			}
			// For these two skill ids the slot is clickable only while the current value differs
			// from the calculated one and is above zero, e.g. health 50 of CalcHealth 100 enables
			// it, while health equal to CalcHealth or 0 darkens it and turns its collider off.
			if (skillSlot[i].SkillId == 20007 && slotSkill != null && slotSkill.skillCount > 0)
			{
				if (ability.CalcHealth != status.health && status.health > 0)
				{
					skillSlotBoxColliders[i].enabled = true;
					skillSlot[i].Icon.color = Color.white;
				}
				else
				{
					skillSlot[i].Icon.color = UIBattleSkillSlot.s_darkness;
					skillSlotBoxColliders[i].enabled = false;
				}
			}
			else if (skillSlot[i].SkillId == 20008 && slotSkill != null && slotSkill.skillCount > 0)
			{
				if (ability.CalcShield != status.shield && status.shield > 0)
				{
					skillSlotBoxColliders[i].enabled = true;
					skillSlot[i].Icon.color = Color.white;
				}
				else
				{
					skillSlot[i].Icon.color = UIBattleSkillSlot.s_darkness;
					skillSlotBoxColliders[i].enabled = false;
				}
			}
		}
	}

	public override void StartCoolTime(long _skillid)
	{
		c_BattlePlayerSkill playerSkill = Cache.Room.BattlePlayerSkillList.Find((c_BattlePlayerSkill x) => x.skillId == _skillid && x.playerId == Cache.Room.MyPlayerId);
		for (int i = 0; i < skillSlot.Length; i++)
		{
			if (skillSlot[i].SkillId != _skillid)
			{
				continue;
			}
			
			skillSlot[i].ReadyForFire = false;
			// The slot index i is stored by UICoolTime and handed back through OnCoolTimeEnd.
			skillSlot[i].CoolTime.StartCoolTime(i);
			skillSlot[i].SkillCount = playerSkill.skillCount;
			skillSlot[i].SkillCountForSurvival = playerSkill.skillCountForSurvival;
			// The label shows the survival count, not skillCount.
			skillSlot[i].CountLabel.text = playerSkill.skillCountForSurvival.ToString();
		}
	}

	/// <summary>
	/// Replaces the base behaviour; the base method is not called.
	/// </summary>
	public override void UpdateSkillData(c_BattlePlayerSkill skill)
	{
		UpdateSurvivalSkillData(skill);
	}

	protected override void ClickEvent(GameObject go, object param)
	{
		if (Singleton<BattleTutorial>.Instance.TutorialStart)
		{
			return;
		}
		int slotid = -1;
		for (int i = 0; i < skillSlot.Length; i++)
		{
			if (!(skillSlot[i].SlotObject == go))
			{
				continue;
			}
			
			// The slot's SkillIndex is matched against slotId in the room's skill list for the
			// selected player.
			slotid = skillSlot[i].SkillIndex;
			c_BattlePlayerSkill playerSkill = Cache.Room.BattlePlayerSkillList.FirstOrDefault((c_BattlePlayerSkill x) => x.slotId == slotid && x.playerId == Cache.Me.SelectedPlayer.PlayerId);
			if (playerSkill == null)
			{
				return;
			}
			if (playerSkill.skillCount <= 0)
			{
				return;
			}
			// A use is blocked only when both the free uses are spent and the goods fall short; 0
			// uses with enough goods passes through.
			if (playerSkill.skillCountForSurvival <= 0 && !UIHelp.UIHelper.IsEnoughGoods((int)skillCostCategory, skillCost))
			{
				return;
			}
			if (skillSlot[i].Type == SkillSlotType.Skill)
			{
				if (Singleton<BattleUIManager>.Instance.IsSkillSlotLocked || Singleton<BattleUIManager>.Instance.IsPulling)
				{
					// break ends the search, because the clicked slot has already been found.
					break;
				}
				// Clicking a slot whose selection effect is active deselects it with
				// ActiveSkill(0).
				if (skillSlot[i].SelectFx.activeSelf)
				{
					ActiveSkill(0);
				}
				else
				{
					ActiveSkill(skillSlot[i].SkillIndex);
				}
			}
			else if (skillSlotBoxColliders[i].enabled)
			{
				if (Singleton<BattleUIManager>.Instance.IsSkillSlotLocked)
				{
					break;
				}
				// Turning the collider off first means the slot takes no further touches until
				// something turns it back on.
				skillSlotBoxColliders[i].enabled = false;
				if (Singleton<BattleUIManager>.I.OnTouchItemSlot != null)
				{
					Singleton<BattleUIManager>.I.OnTouchItemSlot(skillSlot[i].SkillIndex);
				}
				skillSlot[i].CountLabel.text = skillSlot[i].SkillCountForSurvival.ToString();
			}
		}
	}

	private void initUIBattleSurvivalSkillSlot()
	{
		int costItemId = l_SystemVariable.GetData<int>(SystemVariable.SurvivalSkillCostTypeId);
		l_Item costItem = l_Item.DicTable[costItemId];
		skillCostName = costItem.AssetName;
		skillCost = l_SystemVariable.GetData<int>(SystemVariable.SurvivalSkillCostCount);
		skillCostCategory = costItem.SubCategory;
	}

	private void initSurvivalSkillCost(SurvivalSkillSlot slot)
	{
		// The texture is reloaded only when its name differs; the alpha texture uses the same name
		// with "_a" added.
		if (slot.tex_PriceType.mainTexture.name != skillCostName)
		{
			slot.tex_PriceType.mainTexture = GetCostImage(skillCostName);
			slot.tex_PriceType.alphaTexture = GetCostImage(skillCostName + "_a");
		}
		bool canPay = UIHelp.UIHelper.IsEnoughGoods((int)skillCostCategory, skillCost);
		// Exactly one of the two labels is shown, and both carry the same cost text.
		SetActive(slot.label_PriceOff.gameObject, !canPay);
		SetActive(slot.label_PriceOn.gameObject, canPay);
		if (canPay)
		{
			slot.label_PriceOn.text = skillCost.ToString();
		}
		else
		{
			slot.label_PriceOff.text = skillCost.ToString();
		}
	}

	private void UpdateSurvivalSkillData(c_BattlePlayerSkill skill)
	{
		bool canPay = UIHelp.UIHelper.IsEnoughGoods((int)skillCostCategory, skillCost);
		for (int i = 0; i < survivalSkillSlot.Length; i++)
		{
			// SkillId 0 is treated as an empty slot.
			if (skillSlot[i].SkillId != 0)
			{
				// Only the matching slot takes the new counts and starts a cooldown; the other
				// slots still refresh their limit and price, since affordability may have changed.
				if (skillSlot[i].SkillIndex == skill.slotId)
				{
					// Unlike UpdateSkillList, this uses skillCount rather than the survival count
					// to show the limit overlay.
					SetActive(skillSlot[i].LimitCountObject, skill.skillCount <= 0);
					SetActive(survivalSkillSlot[i].obj_Price, skill.skillCountForSurvival <= 0);
					SetActive(survivalSkillSlot[i].obj_SkillCount, skill.skillCountForSurvival > 0);
					skillSlot[i].SkillCount = skill.skillCount;
					skillSlot[i].SkillCountForSurvival = skill.skillCountForSurvival;
					skillSlot[i].CountLabel.text = skill.skillCountForSurvival.ToString();
					StartCoolTime(skill.skillId);
				}
				// If the overlay is not already shown, it is shown when survival uses are spent
				// and the goods fall short.
				if (!skillSlot[i].LimitCountObject.activeSelf)
				{
					SetActive(skillSlot[i].LimitCountObject, skillSlot[i].SkillCountForSurvival <= 0 && !canPay);
				}
				if (skillSlot[i].SkillCountForSurvival <= 0)
				{
					initSurvivalSkillCost(survivalSkillSlot[i]);
				}
			}
			else
			{
				SetActive(skillSlot[i].LimitCountObject, false);
			}
		}
	}

	/// <summary>
	/// Ignores null objects and skips SetActive when the state already matches.
	/// </summary>
	private void SetActive(GameObject obj, bool active)
	{
		if (obj != null && obj.activeSelf != active)
		{
			obj.SetActive(active);
		}
	}

	private Texture2D GetCostImage(string name)
	{
		return ResourceLoader.LoadType<Texture2D>(name, "image.assetbundle");
	}
}
