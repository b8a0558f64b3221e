/// <summary>
/// Lists direct-action categories, with None at 0 as the default and the others numbered 1 to 4 in
/// order.
/// </summary>
public enum DirectType
{
    None,
    Money,
    Consumable,
    Cash,
    Shortcut
}
