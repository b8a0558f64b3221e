/// <summary>
/// Names a survival side choice; None is 0, so an unset choice reads as None.
/// </summary>
public enum ESurvivalChoice
{
    None,
    Left,
    Right
}
