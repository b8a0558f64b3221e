/// <summary>
/// Where a shot landed, stored in a byte, so each value must fit in 0 to 255; 9, 10 and 21 to 99
/// are unused.
/// </summary>
public enum HitPoint : byte {
   	None = 0,
   	Head = 1,
   	Body = 2,
   	HitHead = 3,
   	BodyF = 4,
   	HorseHead = 5,
   	HorseBody = 6,
   	SkillCancelPoint = 7,
   	WeakPoint = 8,
   	DestroyParts1 = 11,
   	DestroyParts2 = 12,
   	DestroyParts3 = 13,
   	DestroyParts4 = 14,
   	DestroyParts5 = 15,
   	MissTopLeft = 16,
   	MissTopRight = 17,
   	MissBottomLeft = 18,
   	MissBottomRight = 19,
   	CloneHit = 20,
   	PvpWeak = 100,
   	HitItem = 200,
}
