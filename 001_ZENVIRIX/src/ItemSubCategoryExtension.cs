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
}
