/// <summary>
/// Kinds of hit, not listed in value order; PvpWeak is 10 and HitItem is 20.
/// </summary>
public enum HitType
{
   	None = 0,
   	Hit = 1,
   	Knock = 2,
   	HorseKnock = 3,
   	PvpWeak = 10,
   	Weak = 4,
   	SkillCancel = 5,
   	DestroyParts = 6,
   	HitItem = 20,
}
