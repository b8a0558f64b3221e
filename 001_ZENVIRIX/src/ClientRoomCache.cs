using System;
using System.Collections.Generic;
using System.Linq;
using Zenrobex;

/// <summary>
/// The client's view of the battle room: the shared RoomCache lists plus who "I" am in them, the
/// match type, the magazine, the revival counters and what the matching screens chose for the
/// enemy. Teams decide sides: an ally shares my teamId and is not me, an enemy has another
/// teamId, so a monster (teamId -1) is always an enemy.
/// </summary>
[Serializable]
public class ClientRoomCache : RoomCache
{
    public long MyPlayerId;
    public MatchType MyMatchType;

    /// <summary>
    /// The enemy's player row and arena point as the matching screen received them, before the
    /// battle lists exist.
    /// </summary>
    public vt_Player HumanEnemyPlayerTable;
    public int PvpEnemyArenaPoint;

    /// <summary>
    /// Drawn once per match so the opening and ending cut scenes use the same animation set.
    /// </summary>
    public AnimationControllerType randAnimContType;

    public int arrowCount;
    public int arrowMaxMagazine;
    public int lastLoadedSkillId;

    public bool CurRevivalable;
    public int CurRevivalUseCountByGoldCoin;
    public int CurRevivalUseCountByGoldBar;

    /// <summary>
    /// The mode the client entered the battle with; the matching flows set it in Cache.Status
    /// before the room is filled.
    /// </summary>
    public override BattleMode BattleMode
    {
        get { return Cache.Status.CurrentBattleMode; }
    }

    /// <summary>
    /// My player in BattlePlayerList, or null before the list holds me.
    /// </summary>
    public c_BattlePlayer Me
    {
        get { return BattlePlayerList == null ? null : BattlePlayerList.FirstOrDefault(x => x.playerId == MyPlayerId); }
    }

    /// <summary>
    /// The first player of another team, in list order: the opponent in PvP, the monster in PvE.
    /// </summary>
    public c_BattlePlayer Enemy
    {
        get
        {
            c_BattlePlayer me = Me;
            if (me == null)
                return null;
            return BattlePlayerList.FirstOrDefault(x => x.teamId != me.teamId);
        }
    }

    /// <summary>
    /// The other players of my team, made anew on each read.
    /// </summary>
    public List<c_BattlePlayer> AllyList
    {
        get
        {
            c_BattlePlayer me = Me;
            if (me == null)
                return new List<c_BattlePlayer>();
            return BattlePlayerList.Where(x => x.teamId == me.teamId && x.playerId != MyPlayerId).ToList();
        }
    }

    public bool IsMe(long playerId)
    {
        return playerId == MyPlayerId;
    }

    public bool IsAlly(long playerId)
    {
        c_BattlePlayer me = Me;
        c_BattlePlayer player = GetPlayerOrNull(playerId);
        return me != null && player != null && playerId != MyPlayerId && player.teamId == me.teamId;
    }

    public bool IsEnemy(long playerId)
    {
        c_BattlePlayer me = Me;
        c_BattlePlayer player = GetPlayerOrNull(playerId);
        return me != null && player != null && player.teamId != me.teamId;
    }

    /// <summary>
    /// Shooting takes one arrow; the last one refills the magazine, as with the AI's arrows.
    /// </summary>
    public override void DecArrowCount()
    {
        arrowCount--;
        if (arrowCount == 0)
            arrowCount = arrowMaxMagazine;
    }

    public override void SetArrowFull()
    {
        arrowCount = arrowMaxMagazine;
    }

    /// <summary>
    /// Reseeds every player's cast and damage generators from the given generator, in list order,
    /// so a replay that reseeds it the same way rolls the same values each tick.
    /// </summary>
    public void RandSync(FLRandom random)
    {
        if (BattlePlayerList == null)
            return;

        foreach (c_BattlePlayer player in BattlePlayerList)
        {
            player.castRand.Srand(random.Next());
            player.damageRand.Srand(random.Next());
        }
    }

    private c_BattlePlayer GetPlayerOrNull(long playerId)
    {
        return BattlePlayerList == null ? null : BattlePlayerList.FirstOrDefault(x => x.playerId == playerId);
    }
}
