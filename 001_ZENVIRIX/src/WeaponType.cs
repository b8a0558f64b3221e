/// <summary>
/// How a monster skill reaches its target: a ranged skill hits from afar, a melee skill lands at its
/// damage point time.
/// </summary>
public enum WeaponType
{
	Range,
	Melee
}
