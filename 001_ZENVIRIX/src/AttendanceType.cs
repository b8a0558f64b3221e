public enum AttendanceType
{
  /// <summary>
  /// Values start at 1, so default(AttendanceType), which is 0, names no member.
  /// </summary>
  Continue = 1,
  Accrue = 2,
  MiniGame = 3,
  PartTime = 4,
}
