/// <summary>
/// What a weapon or mount category means for the model: the bow types (short, composite, long),
/// the crossbow types (crossbow, repeating, hand), and the animation each one uses.
/// </summary>
public static class ItemSubCategoryExtension
{
	public static bool IsBowType(this ItemSubCategory subCategory)
	{
		return subCategory == ItemSubCategory.ShortBow
			|| subCategory == ItemSubCategory.CompositeBow
			|| subCategory == ItemSubCategory.LongBow;
	}

	public static bool IsCrossbowType(this ItemSubCategory subCategory)
	{
		return subCategory == ItemSubCategory.Crossbow
			|| subCategory == ItemSubCategory.RepeatCrossbow
			|| subCategory == ItemSubCategory.HandCrossbow;
	}

	/// <summary>
	/// Every bow animates as a bow; each crossbow type has its own animation; anything else has
	/// none.
	/// </summary>
	public static AnimationWeaponType ToAnimationWeaponType(this ItemSubCategory subCategory)
	{
		if (subCategory.IsBowType())
			return AnimationWeaponType.Bow;

		switch (subCategory)
		{
			case ItemSubCategory.Crossbow:
				return AnimationWeaponType.Crossbow;
			case ItemSubCategory.RepeatCrossbow:
				return AnimationWeaponType.RepeatCrossbow;
			case ItemSubCategory.HandCrossbow:
				return AnimationWeaponType.HandCrossbow;
			default:
				return AnimationWeaponType.None;
		}
	}

	/// <summary>
	/// The item category of a mount's skeleton; a skeleton with no item category gives None.
	/// </summary>
	public static ItemSubCategory ToItemSubCategory(this VehicleBodyType bodyType)
	{
		switch (bodyType)
		{
			case VehicleBodyType.Horse:
				return ItemSubCategory.Horse;
			case VehicleBodyType.Wolf:
				return ItemSubCategory.Wolf;
			case VehicleBodyType.Bear:
				return ItemSubCategory.Bear;
			default:
				return ItemSubCategory.None;
		}
	}
}
