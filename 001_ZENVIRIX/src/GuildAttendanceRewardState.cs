/// <summary>
/// Guild attendance reward state from NotExist to Ready to Done; no member is 0.
/// </summary>
public enum GuildAttendanceRewardState{
	NotExist = 1,
   	Ready = 2,
   	Done = 3,
}
