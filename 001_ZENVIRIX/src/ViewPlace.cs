/// <summary>Where a shop tab (l_Tab.ViewPlace, parsed by name from the table) is shown in the shop.</summary>
public enum ViewPlace
{
	None = 0,
	Normal = 1,
	GoldenZone = 2,
}
