namespace Hwal2.Replay
{
    /// <summary>
    /// Objects that record a fragment each frame. Each value is also a bit number: ReplayManager
    /// treats a frame as complete when bits 1 and 2 (BattleField and Camera) are set. End closes a
    /// frame and Nothing marks an unknown fragment.
    /// </summary>
    public enum EReplayableObject : byte
    {
        Nothing = 0,
        BattleField = 1,
        Camera = 2,
        End = 3,
    }
}
