/*
 * Tracks a per-player aggro score for a raid AI and picks which player is the current target.
 * Initialize builds one entry per non-monster, non-bot battle player and randomly seeds one of
 * them as the first target. After that, damage, skill and heal events raise scores through
 * AddAggroPointByType, and a rival takes over only when its score passes a threshold of 1.3 times
 * the target's score. Death, disconnect and revival events turn entries on and off and move the
 * target to another entry when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 어그로 시스템.
/// </summary>
public class AggroSystem
{
    public const string cnst_strCheatKey = "match:raid:aggropoint";
    /// <summary>
    /// Score given to the randomly chosen first target, which makes the opening threshold 10 × 1.3
    /// = 13.
    /// </summary>
    private const int InitAggroPoint = 10;

    private List<AggroUserPoint> listAggroPoint;
    /// <summary>
    /// Zero means no target, as set by ChangeTargetAggroUser(0, 0) and checked in OnPlayerRevival.
    /// </summary>
    private long targetAggroUserId;
    /// <summary>
    /// Set only by heal events with a nonzero amount, and stays set until ClearRecentHealUserId
    /// resets it to 0.
    /// </summary>
    private long recentHealUserId;
    /// <summary>
    /// 어그로의 총량.
    /// </summary>
    private float curTotalAggroPoint;

    /// <summary>
    /// AI 시스템.
    /// </summary>
    private AISystemCEO aiSystemCEO;

    public AggroSystem(AISystemCEO aiSystemCEO)
    {
        listAggroPoint = new List<AggroUserPoint>();
        this.aiSystemCEO = aiSystemCEO;
    }

    /// <summary>
    /// 타겟유저.
    /// </summary>
    public long TargetAggroUserId
    {
        get { return targetAggroUserId; }
    }

    public long RecentHealUserId
    {
        get { return recentHealUserId; }
    }

    public void ClearRecentHealUserId()
    {
        recentHealUserId = 0;
    }

    /// <summary>
    /// 유저별 어그로 정보들.
    /// </summary>
    /// <returns></returns>
    public IOrderedEnumerable<AggroUserPoint> GetUserAggros()
    {
        // 총 데미지 작은 순으로 정렬
        return listAggroPoint.OrderBy(x => x.accumHDam + x.accumSDam);
    }

    // 전투에 참가한 유저들 목록.
    private List<c_BattlePlayer> GetBattlePlayerList()
    {
        // Every lookup of battle players goes through here, so any method that builds or updates
        // the list throws when the AI behaviour instance is missing.
        if (aiSystemCEO.AIBehaviourInst == null)
        {
            throw new System.SystemException("ListAIServer is null");
        }

        return aiSystemCEO.AIBehaviourInst.AiListBattlePlayer;
    }

    /// <summary>
    /// 어그로 정보 초기화.
    /// </summary>
    public void Initialize()
    {
        listAggroPoint.Clear();

        foreach (var bp in GetBattlePlayerList())
        {
            // Monsters and PvP bots get no entry, so later events for them find nothing and add no
            // score.
            if (bp.isMonster || bp.IsPvpBot)
                continue;

            listAggroPoint.Add(new AggroUserPoint(bp.playerId, 0));
        }

        // 운빨 구간.
        GiveRandomInitPoint();
    }

    private void GiveRandomInitPoint()
    {
        System.Random r = new System.Random();
        // Expects at least one entry; with an empty list, Next(0) gives 0 and the indexer below
        // throws.
        int target = r.Next(listAggroPoint.Count);

        AggroUserPoint aUserPoint = listAggroPoint[target];
        aUserPoint.Point = InitAggroPoint;
        listAggroPoint.Upsert(aUserPoint, x => x.UserId == aUserPoint.UserId);

        ChangeTargetAggroUser(aUserPoint.UserId, aUserPoint.Point);
    }

    /// <summary>
    /// 타겟을 바꿈.
    /// </summary>
    private void ChangeTargetAggroUser(long userid, float point)
    {
        targetAggroUserId = userid;
        // The stored threshold is the target's score plus 30%; for example, a score of 50 gives
        // 65, and a rival needs more than 65 to take over.
        curTotalAggroPoint = point * 1.3f;
    }

    /// <summary>
    /// 유저 어그로 점수 설정.
    /// </summary>
    public void SetAggroPoint(long userId, int point)
    {
        AggroUserPoint findAggroInfo = listAggroPoint.Find(e => e.UserId == userId);
        if (findAggroInfo != null)
        {
            findAggroInfo.Point = point;
            listAggroPoint.Upsert(findAggroInfo, x => x.UserId == findAggroInfo.UserId);
        }

        // The target's own gains only raise the threshold, so the target never loses its place by
        // scoring.
        if (userId == targetAggroUserId)
        {
            AggroUserPoint targetAggro = listAggroPoint.FirstOrDefault(e => e.UserId == targetAggroUserId);
            if (targetAggro != null)
            {
                curTotalAggroPoint = targetAggro.Point * 1.3f;
            }
        }
        else // 라이벌이면 정책에 따라 타겟 스위칭.
        {
            AggroUserPoint findRivalAggroInfo = listAggroPoint.FirstOrDefault(e => e.UserId == userId);
            // A rival switches in only when its score strictly exceeds the threshold; being equal
            // keeps the current target.
            if (findRivalAggroInfo != null && findRivalAggroInfo.Point > curTotalAggroPoint)
            {
                // 타겟 스위칭.
                ChangeTargetAggroUser(findRivalAggroInfo.UserId, findRivalAggroInfo.Point);
            }
        }
    }

    public enum AggroType
    {
        Normal = 1,
        Skill = 2,
        Heal = 3
    }
    /// <summary>
    /// 어그로 shield, hp로 변경되었을 때
    /// </summary>
    public void AddAggroPointByType(long userId, AggroType type, int hp_dam, int shield_dam)
    {
        // Health and shield amounts are added together, so both count equally toward aggro.
        int dam_sum = hp_dam + shield_dam;

        float aggroPercent = 0;
        int aggroPercentParam = 0;

        // 1. 계산.
        switch (type)
        {
            case AggroType.Normal:
                // The setting is a whole-number percent; a value of 50 with 100 health and 20
                // shield damage adds 0.5 × 120 = 60 points.
                aggroPercentParam = l_SystemVariable.GetData<int>("AggoPointNormalDamagePercent");
                aggroPercent = aggroPercentParam / 100f;
                break;
            case AggroType.Skill:
                aggroPercentParam = l_SystemVariable.GetData<int>("AggoPointSkillDamagePercent");
                aggroPercent = aggroPercentParam / 100f;
                break;
            case AggroType.Heal:
                aggroPercentParam = l_SystemVariable.GetData<int>("AggoPointHealPercent");
                aggroPercent = aggroPercentParam / 100f;

                // A heal of zero still runs the scoring below but does not record the healer.
                if (dam_sum != 0)
                {
                    recentHealUserId = userId;
                }
                break;
            default:
                return;
        }

        AggroUserPoint p = listAggroPoint.Find(e => e.UserId == userId);
        if (p != null) //유니크. 어그로정보.
        {
            // Heal amounts raise the aggro score but are kept out of the damage totals that
            // GetUserAggros sorts by.
            if (type != AggroType.Heal) // 힐은 데미지랑 계산식이 다르다.
            {
                p.accumHDam += hp_dam;
                p.accumSDam += shield_dam;
            }

            p.Point += aggroPercent * dam_sum;
            listAggroPoint.Upsert(p, x => x.UserId == p.UserId);
        }

        // This repeats the target-or-rival rule from SetAggroPoint, so both ways of changing a
        // score follow the same switching policy.
        if (userId == targetAggroUserId)
        {
            // 타겟이면 총 어그로 점수만 맞춰준다.
            AggroUserPoint targetAggro = listAggroPoint.FirstOrDefault(e => e.UserId == targetAggroUserId);
            if (targetAggro != null)
            {
                curTotalAggroPoint = targetAggro.Point * 1.3f;
            }
        }
        else // 라이벌이면 정책에 따라 타겟 스위칭.
        {
            AggroUserPoint findRivalAggroInfo = listAggroPoint.FirstOrDefault(e => e.UserId == userId);
            if (findRivalAggroInfo != null && findRivalAggroInfo.Point > curTotalAggroPoint)
            {
                // 타겟 스위칭.
                ChangeTargetAggroUser(findRivalAggroInfo.UserId, findRivalAggroInfo.Point);
            }
        }
    }

    /// <summary>
    /// 다음 어그로 타겟을 변경.
    /// </summary>
    private void ChangeNextAvailableTarget(long outId)
    {
        // Both death and disconnect lead here, and they mark the player's entry as not applicable
        // instead of removing it, so its score survives for a later revival.
        List<c_BattlePlayer> battlePlayerList = GetBattlePlayerList();

        c_BattlePlayer battlePlayer = battlePlayerList.FirstOrDefault(x => x.playerId == outId);
        if (battlePlayer.isMonster)
            return;

        AggroUserPoint userAggroPoint = listAggroPoint.Find(e => e.UserId == outId);
        if (userAggroPoint != null)
        {
            userAggroPoint.Applicable = false;
        }

        listAggroPoint.Upsert(userAggroPoint, x => x.UserId == userAggroPoint.UserId);

        if (targetAggroUserId == outId)
        {
            // The next target is the first applicable entry in list order, not the one with the
            // highest score.
            AggroUserPoint nextTargetAggroPoint = listAggroPoint.FirstOrDefault(e => e.UserId != outId && e.Applicable == true);
            Console.WriteLine("#####LOGLOG");
            if (nextTargetAggroPoint != null)
            {
                ChangeTargetAggroUser(nextTargetAggroPoint.UserId, nextTargetAggroPoint.Point);
            }
            else
            {
                // When no applicable player remains, the target is cleared to 0 with a threshold
                // of 0, so any positive rival score switches the target at once.
                ChangeTargetAggroUser(0, 0);
            }
        }
    }

    /// <summary>
    /// 유저 사망
    /// </summary>
    public void OnPlayerDead(long deadPlayerId)
    {
        ChangeNextAvailableTarget(deadPlayerId);
    }

    /// <summary>
    /// 전투 중인 유저 접속 끊김.
    /// </summary>
    public void OnBattlePlayerDisconnected(long playerId)
    {
        ChangeNextAvailableTarget(playerId);
    }

    /// <summary>
    /// 유저 부활.
    /// </summary>
    public void OnPlayerRevival(BattleRevivalResult result)
    {
        AggroUserPoint userAggroPoint = listAggroPoint.Find(e => e.UserId == result.SourceId);

        // A revived player with no entry, such as a monster, is ignored.
        if (userAggroPoint == null)
            return;

        userAggroPoint.Applicable = true;

        listAggroPoint.Upsert(userAggroPoint, x => x.UserId == userAggroPoint.UserId);

        // A revived player becomes the target only when no target is set; otherwise it competes
        // again through the normal threshold.
        if (targetAggroUserId == 0)
        {
            ChangeTargetAggroUser(userAggroPoint.UserId, userAggroPoint.Point);
        }
    }

    /// <summary>
    /// 전원이 사망.
    /// </summary>
    public void OnPlayerAllDead()
    {
        // This clears the target without marking entries as not applicable, so a later revival
        // picks a target again.
        ChangeTargetAggroUser(0, 0);
    }
}
