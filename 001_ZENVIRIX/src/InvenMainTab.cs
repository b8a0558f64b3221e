/// <summary>
/// Main inventory tabs; None is -1, below All at 0.
/// </summary>
public enum InvenMainTab
{
	None = -1,
	All = 0,
	Equip = 1,
	Costume = 2,
	Others = 3,
	Vehicle = 4,
	VehicleEquip = 5,
	BattleConsume = 6,

}
