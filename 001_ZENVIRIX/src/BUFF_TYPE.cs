public enum BUFF_TYPE
{
  /// <summary>
  /// Starts at 1, so default(BUFF_TYPE), which is 0, is neither Party nor Guild.
  /// </summary>
  Party = 1,
  Guild = 2,
}
