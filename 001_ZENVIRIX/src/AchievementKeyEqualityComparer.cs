using System.Collections;
using System.Collections.Generic;

public class AchievementKeyEqualityComparer : IEqualityComparer<AchievementCode>
{
	public bool Equals(AchievementCode x, AchievementCode y)
	{
		// Two items are equal if their keys are equal.
		return x == y;
	}

	public int GetHashCode(AchievementCode obj)
	{
		// The hash comes from the name ToString gives, so values that are equal under == also hash
		// alike.
		var s = obj.ToString();

		return s.GetHashCode();
	}
}
