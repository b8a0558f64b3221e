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
