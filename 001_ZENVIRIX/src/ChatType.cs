public enum ChatType
{
  /// <summary>
  /// Values start at 1, so a default ChatType of 0 matches no member.
  /// </summary>
  User = 1,
  System = 2,
}
