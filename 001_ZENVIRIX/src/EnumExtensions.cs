public static class EnumExtensions
{
	/// <summary>
	/// Only Practice and PvpReplay count as fake matches; every other style returns false.
	/// </summary>
	public static bool isFakeMatch(this EMatchingStyle style)
	{
		return style == EMatchingStyle.Practice || style == EMatchingStyle.PvpReplay;
	}
}
