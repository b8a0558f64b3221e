namespace Hwal2.Replay
{
    /// <summary>
    /// What ReplayManager is doing with the battle: nothing, recording it, or playing a recording.
    /// </summary>
    public enum EMode
    {
        None,
        Record,
        Replay,
    }
}
