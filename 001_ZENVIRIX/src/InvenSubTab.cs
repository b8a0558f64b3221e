/// <summary>
/// Inventory sub-tabs whose hundreds digit equals the InvenMainTab value. For example,
/// EquipItem_Weapon 101 divided by 100 gives Equip 1, and Vehicle_Wolf 402 gives Vehicle 4. The All
/// member of each block ends in 00.
/// </summary>
public enum InvenSubTab
{
	None = -1,
	All = 0,

	EquipItem_All = 100,
	EquipItem_Weapon = 101,
	EquipItem_Helmet = 102,
	EquipItem_Chest = 103,
	EquipItem_Vambrace = 104,
	EquipItem_Boots = 105,
	EquipItem_Accessory = 106,

	Costume_All = 200,
	Costume_Hair = 201,
	Costume_Top = 202,
	Costume_Arm = 203,
	Costume_Bottom = 204,
	Costume_HairBand = 205,
	Costume_Epaulet = 206,

	Others_All = 300,
	Others_Buff = 301,
	Others_Material = 302,

	Vehicle_All = 400,
	Vehicle_Horse = 401,
	Vehicle_Wolf = 402,
	Vehicle_Tiger = 403,
	Vehicle_Bear = 404,
	Vehicle_Buffalo = 405,

	VehicleEquip_All = 500,
	VehicleEquip_Saddle = 501,
	VehicleEquip_Dress = 502,
	VehicleEquip_Hoof = 503,

}
