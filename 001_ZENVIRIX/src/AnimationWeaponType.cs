/// <summary>
/// The weapon a rider's animation is set up for.
/// </summary>
public enum AnimationWeaponType
{
	None,
	Bow,
	Crossbow,
	RepeatCrossbow,
	HandCrossbow
}
