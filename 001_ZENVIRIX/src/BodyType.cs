/// <summary>
/// None is zero, the value of any unset BodyType field.
/// </summary>
public enum BodyType
{
  None = 0,
  Small = 1,
  Normal = 2,
  Big = 3,
}
