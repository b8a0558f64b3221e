/// <summary>
/// Holds adventure controls as single-bit long values, 1 through 16, so they can be combined with
/// OR; None is 0.
/// </summary>
public enum EAdventureCtrl : long
{
    None,
    RaidBtn = 1L,
    RaidNormal = 2L,
    RaidHero = 4L,
    Campaign = 8L,
    Survival = 16L
}
