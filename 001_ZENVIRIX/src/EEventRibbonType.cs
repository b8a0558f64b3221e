/// <summary>
/// Names the ribbon shown on an event; None is 0 and is the default.
/// </summary>
public enum EEventRibbonType
{
    None,
    Valuation,
    Bonus
}
