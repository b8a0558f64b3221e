/// <summary>
/// GetAttendanceReward returns a new empty instance whatever month, day or type.
/// </summary>
public class l_AttendanceReward
{
	public l_AttendanceReward()
    {

	}

	public static l_AttendanceReward GetAttendanceReward(int month, int day, int type = 0)
    {
        return new l_AttendanceReward();
	}
}
