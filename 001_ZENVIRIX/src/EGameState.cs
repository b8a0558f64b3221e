/// <summary>
/// Lists the top-level game states, numbered 0 to 9 in order, with Login as the default.
/// </summary>
public enum EGameState
{
    Login,
    Lobby,
    WorldMap,
    StageReady,
    WorldRaidList,
    PVP_Match,
    Raid_Match,
    Friendly_Match,
    Survival,
    Survival_Match
}
