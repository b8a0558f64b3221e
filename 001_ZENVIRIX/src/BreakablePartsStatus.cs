/// <summary>
/// None is zero, the value of any unset status field.
/// </summary>
public enum BreakablePartsStatus
{
  None = 0,
  Damaged = 1,
  Broken = 2,
}
