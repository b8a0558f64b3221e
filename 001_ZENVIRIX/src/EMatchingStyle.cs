/// <summary>
/// Arena is 0, and the later styles jump to 100 and continue at 101, 102 and 103.
/// </summary>
public enum EMatchingStyle
{
    Arena,
    Fixed = 100,
    Friend,
    Practice,
    PvpReplay
}
