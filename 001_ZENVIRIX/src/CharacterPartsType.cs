/// <summary>
/// Where a part is worn on a rider. FULLFACE_HELMET is a helmet that also hides the face;
/// WEAPON_ALL stands for any of the weapon types when a weapon is attached.
/// </summary>
public enum CharacterPartsType
{
	HEAD,
	FACE,
	BODY,
	ARMS,
	LEGS,
	BOW,
	CROBOW,
	CROBOW_REPEAT,
	CROBOW_HAND,
	FULLFACE_HELMET,
	WEAPON_ALL
}
