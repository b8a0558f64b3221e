using System;

/// <summary>
/// What a rider wears, as item ids: face, helmet, chest, arms, boots, weapon and vehicle (0 for
/// an empty slot), with the body type. Made from a player's PlayerLook.
/// </summary>
[Serializable]
public class NetLookInfo
{
	public int bodyType;
	public int face;
	public int helmet;
	public int chest;
	public int arms;
	public int boots;
	public int weapon;
	public int vehicle;

	public NetLookInfo()
	{
	}

	public NetLookInfo(BodyType bodyType, PlayerLook look)
	{
		this.bodyType = (int)bodyType;
		if (look == null)
			return;

		face = look.FaceLook;
		helmet = look.HelmetLook;
		chest = look.ChestLook;
		arms = look.ArmsLook;
		boots = look.BootsLook;
		weapon = look.WeaponLook;
		vehicle = look.VehicleLook;
	}
}
