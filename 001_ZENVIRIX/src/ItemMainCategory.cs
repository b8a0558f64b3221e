/// <summary>
/// Main item categories; 9 is unused, so Etc is 10.
/// </summary>
public enum ItemMainCategory
{
	None = 0,
	Money = 1,
	Weapon = 2,
	Armor = 3,
	Costume = 4,
	Vehicle = 5,
	WeaponMaterial = 6,
	ItemMaterial = 7,
	VehicleMaterial = 8,
	Etc = 10,

}
