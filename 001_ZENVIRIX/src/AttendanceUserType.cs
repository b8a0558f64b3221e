public enum AttendanceUserType
{
  /// <summary>
  /// The only member, and as 0 also the default, so an unset value reads as Normal.
  /// </summary>
  Normal = 0,
}
