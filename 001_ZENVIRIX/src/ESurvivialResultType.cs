/// <summary>
/// Lists survival result types numbered 0 to 7, with Defeat as the default.
/// </summary>
public enum ESurvivialResultType
{
    Defeat,
    Win,
    TimeOut,
    Runaway,
    EnermyRunaway,
    MatchTimeout,
    Battle,
    AllKill
}
