public enum ESurvivialResultType
{
    Defeat,
    Win,
    TimeOut,
    Runaway,
    EnermyRunaway,
    MatchTimeout
}
