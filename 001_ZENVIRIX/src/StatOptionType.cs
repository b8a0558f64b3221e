/// <summary>How a stat's value is shown (l_StatType.UnitType): as is, as a percent, or as a percent with decimals.</summary>
public enum StatOptionType
{
	Fixed = 0,
	Percent = 1,
	DecimalPointPercent = 2,
}
