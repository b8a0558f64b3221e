/// <summary>
/// Selects which of two values, health or shield, a difference refers to; health is 0 and is the
/// default.
/// </summary>
public enum DiffWhat
{
    health,
    shield
}
