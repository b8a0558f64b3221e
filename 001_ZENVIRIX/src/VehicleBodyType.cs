/// <summary>
/// The skeleton of a mount (an item's BodyType): wolf "VS", horse "VH", bear "VB", following the
/// small, normal and big human body types.
/// </summary>
public enum VehicleBodyType
{
	None = 0,
	Wolf = 1,
	Horse = 2,
	Bear = 3,
	Dragon = 4
}

public static class VehicleBodyTypeExtension
{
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
