/// <summary>
/// Item subcategories grouped by tens, where the tens digit matches ItemMainCategory. For example,
/// Horse 51 divided by 10 gives Vehicle 5, and RandomBox 101 gives Etc 10. GuildCoin at 20 does not
/// fit this, since it falls in the weapon range. Weapon materials run 61 to 63, item materials 71
/// to 73 and vehicle materials 81 to 83.
/// </summary>
public enum ItemSubCategory
{
	None = 0,

	// money
	IAP = 11,
	Goldbar = 12,
	Gold = 13,
	GoldenArrow = 14,
	Honor = 15,
	FreeCash = 16,
	ArenaToken1 = 17,
	MysteryCrystal = 18,
	LuckyBag = 19,
	GuildCoin = 20,

	// weapon
	ShortBow = 21,
	CompositeBow = 22,
	LongBow = 23,
	Crossbow = 24,
	RepeatCrossbow = 25,
	HandCrossbow = 26,

	// armor
	Helmet = 31,
	Chest = 32,
	Vambrace = 33,
	Boots = 34,
	Accessory = 35,

	// costume
	Face = 41,
	Hair = 42,
	Top = 43,
	Arm = 44,
	Bottom = 45,

	// vehicle
	Horse = 51,
	Wolf = 52,
	Tiger = 53,
	Bear = 54,
	Buffalo = 55,

	// enchant
	WeaponMaterical1 = 61,
	WeaponMaterical2 = 62,
	WeaponMaterical3 = 63,
	ItemMaterical1 = 71,
	ItemMaterical2 = 72,
	ItemMaterical3 = 73,
	VehicleMaterical1 = 81,
	VehicleMaterical2 = 82,
	VehicleMaterical3 = 83,

	// etc
	RandomBox = 101,
	ExchangeBox = 102,
	Buff = 103,
	EnchantMaterial = 105,
	LimitCount = 106,
	ArenaBox = 107,
	AllGiveBox = 108,
	FreeBox = 109,

}
