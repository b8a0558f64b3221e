/// <summary>Weapon families of ItemSubCategory.</summary>
public static class ItemSubCategoryExtension
{
	/// <summary>Short, composite and long bows.</summary>
	public static bool IsBowType(this ItemSubCategory sub)
	{
		return sub == ItemSubCategory.ShortBow || sub == ItemSubCategory.CompositeBow || sub == ItemSubCategory.LongBow;
	}

	/// <summary>Crossbow, repeating crossbow and hand crossbow.</summary>
	public static bool IsCrossbowType(this ItemSubCategory sub)
	{
		return sub == ItemSubCategory.Crossbow || sub == ItemSubCategory.RepeatCrossbow || sub == ItemSubCategory.HandCrossbow;
	}

	/// <summary>The animation set of a weapon: every bow animates as a bow, each crossbow as its own kind; anything else is None.</summary>
	public static AnimationWeaponType ToAnimationWeaponType(this ItemSubCategory sub)
	{
		if (sub.IsBowType()) return AnimationWeaponType.Bow;
		if (sub == ItemSubCategory.Crossbow) return AnimationWeaponType.Crossbow;
		if (sub == ItemSubCategory.RepeatCrossbow) return AnimationWeaponType.RepeatCrossbow;
		if (sub == ItemSubCategory.HandCrossbow) return AnimationWeaponType.HandCrossbow;
		return AnimationWeaponType.None;
	}
}
