public enum BattleMissionCode
{
  /// <summary>
  /// None is 0, so default(BattleMissionCode) and any unassigned field of this type read as None.
  /// </summary>
  None = 0,
  CharacterHeadHit = 1,
  CharacterBodyHit = 2,
  VehicleHeadHit = 3,
  VehicleBodyHit = 4,
  WeakHit = 5,
  MissShot = 6,
}
