/// <summary>
/// A practice match replays a battle record against the recorded opponent. Record and both
/// sides' match info are kept from the record list through matching to the result form;
/// SavedLook is my own look, put back on the model after a replay has dressed it as recorded.
/// </summary>
public class PracticeCache
{
    public BattleRecord Record;
    public MatchUserInfo MeMatch;
    public MatchUserInfo EnemyMatch;
    public PlayerLook SavedLook;

    /// <summary>
    /// Forgets both sides' match info; Record and SavedLook stay.
    /// </summary>
    public void ClearMatchInfo()
    {
        MeMatch = null;
        EnemyMatch = null;
    }
}
