/// <summary>When an attendance board starts over (ResetType of the attendance tables, parsed by name).</summary>
public enum AttendanceResetType
{
	None = 0,
	Day = 1,
	Week = 2,
	Month = 3,
}
