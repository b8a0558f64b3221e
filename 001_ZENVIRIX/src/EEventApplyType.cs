/// <summary>
/// Names how an event value is applied; None is 0 and is the default.
/// </summary>
public enum EEventApplyType
{
    None,
    Percent,
    Multiple,
    Value
}
