public enum BattleMode
{
  /// <summary>
  /// None is 0, so default(BattleMode) and any unassigned field of this type read as None.
  /// </summary>
  None = 0,
  PvP = 1,
  Survival = 2,
  AType = 3,
  BType = 4,
  CType = 5,
  DType = 6,
}
