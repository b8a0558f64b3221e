using UnityEngine;

/// <summary>
/// Automatic play of the local player's skill slots (the in-game tool's toggles). It knows the
/// local player's weapon and controller for the running battle; Release forgets them when the
/// battle ends.
/// </summary>
public class AutoAttack : Singleton<AutoAttack>
{
	ItemSubCategory myWeaponCategory;
	TheLocalBow localBow;
	TheLocalCrossbow localCrossbow;

	public ItemSubCategory MyWeaponCategory { get { return myWeaponCategory; } }

	public void SetMyWeaponCategory(ItemSubCategory weaponCategory)
	{
		myWeaponCategory = weaponCategory;
	}

	public void SetLocalBow(TheLocalBow bow)
	{
		localBow = bow;
		localCrossbow = null;
	}

	public void SetLocalCrossBow(TheLocalCrossbow crossbow)
	{
		localCrossbow = crossbow;
		localBow = null;
	}

	/// <summary>
	/// Uses the skill of the given slot (0-based) of the local player, as a touch on the slot
	/// would, when play is set and a local player is in battle.
	/// </summary>
	public void PlayAutoSkill(int slot, bool play)
	{
		if (!play || (localBow == null && localCrossbow == null))
			return;

		UIBattleSkillSlot skillSlot = Object.FindObjectOfType<UIBattleSkillSlot>();
		if (skillSlot != null)
			skillSlot.AutoSkill(slot, false);
	}

	public void Release()
	{
		localBow = null;
		localCrossbow = null;
		myWeaponCategory = ItemSubCategory.None;
	}
}
