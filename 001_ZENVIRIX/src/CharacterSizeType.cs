/// <summary>
/// The size class of a monster (l_Monster.SizeType); it picks the monster logic and the cut-scene and
/// weak-point setup.
/// </summary>
public enum CharacterSizeType
{
	None,
	Atype,
	Btype,
	Ctype,
	Dtype
}
