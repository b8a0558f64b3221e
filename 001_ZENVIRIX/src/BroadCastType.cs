/// <summary>
/// No member is zero, so a default BroadCastType matches no name.
/// </summary>
public enum BroadCastType
{
  Get = 1,
  Evolution = 2,
}
