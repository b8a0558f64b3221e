using System;
using Newtonsoft.Json;

/// <summary>
/// Lobby control that the server sends with SelectPlayer as JSON (SelectPlayerResult.ControlJson):
/// which lobby features are switched off, and for how many seconds the lobby may reuse each
/// answer it has fetched before asking the server again. A key the server leaves out keeps its
/// default here: nothing blocked and no reuse, so every check asks the server.
/// The TimeStamp_ fields are the Time.realtimeSinceStartup of the last successful fetch. They
/// start an hour in the past, the same value callers write to mark a cached answer stale.
/// </summary>
public class ControlTower
{
    private const float cnst_Stale = -3600f;

    public bool EventBlock;
    public bool ReplayBlock;
    public bool PracticeBlock;
    public bool StealBlock;
    public bool RecordBlock;

    public float TimeboxRefreshSec;
    public float RankingRefreshSec;
    public float ArenaInfoRefreshSec;
    public float QuestRefreshSec;

    [JsonIgnore] public float TimeStamp_Timebox = cnst_Stale;
    [JsonIgnore] public float TimeStamp_Ranking = cnst_Stale;
    [JsonIgnore] public float TimeStamp_ArenaInfo = cnst_Stale;
    [JsonIgnore] public float TimeStamp_Quest = cnst_Stale;

    /// <summary>
    /// An empty or unreadable text gives the defaults rather than no control tower, because some
    /// callers read it without a null check.
    /// </summary>
    public static ControlTower FromJson(string json)
    {
        ControlTower tower = null;
        if (string.IsNullOrEmpty(json) == false)
        {
            try
            {
                tower = JsonConvert.DeserializeObject<ControlTower>(json);
            }
            catch (JsonException e)
            {
                UnityEngine.Debug.LogWarning("ControlTower: " + e.Message);
            }
        }
        return tower ?? new ControlTower();
    }

    public bool BlockEvent() { return EventBlock; }
    public bool BlockReplay() { return ReplayBlock; }
    public bool BlockPractice() { return PracticeBlock; }
    public bool BlockSteal() { return StealBlock; }
    public bool BlockRecord() { return RecordBlock; }

    public bool NeedToRefreshTimebox() { return IsStale(TimeStamp_Timebox, TimeboxRefreshSec); }
    public bool NeedToRefreshRanking() { return IsStale(TimeStamp_Ranking, RankingRefreshSec); }
    public bool NeedToRefreshArenaInfo() { return IsStale(TimeStamp_ArenaInfo, ArenaInfoRefreshSec); }
    public bool NeedToRefreshQuest() { return IsStale(TimeStamp_Quest, QuestRefreshSec); }

    /// <summary>
    /// Called when something in the lobby may have changed the small per-player answers (mail
    /// received, a guild coin given, the lobby opened again): the time boxes and quests are marked
    /// stale, while the arena info and ranking keep their own timers.
    /// </summary>
    public void LobbyMinimalRefresh()
    {
        TimeStamp_Timebox = cnst_Stale;
        TimeStamp_Quest = cnst_Stale;
    }

    private static bool IsStale(float timeStamp, float refreshSec)
    {
        return UnityEngine.Time.realtimeSinceStartup - timeStamp >= refreshSec;
    }
}
