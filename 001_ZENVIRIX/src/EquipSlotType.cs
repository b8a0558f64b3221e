/// <summary>
/// Numbers the equipment slots starting at 1, so None is 1 and the default value 0 matches no slot.
/// </summary>
public enum EquipSlotType
{
   	None = 1,
   	Weapon = 2,
   	Accessory = 3,
   	MonsterCard = 4,
   	Helmet = 5,
   	Chest = 6,
   	Arms = 7,
   	Boots = 8,
   	CostumeHelmet = 9,
   	CostumeChest = 10,
   	CostumeArms = 11,
   	CostumeBoots = 12,
   	ActionItem1 = 13,
   	ActionItem2 = 14,
   	BattleBuff = 15,
   	Vehicle = 16,
   	Saddle = 17,
   	Dress = 18,
   	Hoof = 19,
   	SpecialArrow1 = 20,
   	SpecialArrow2 = 21,
   	Face = 22,
}
