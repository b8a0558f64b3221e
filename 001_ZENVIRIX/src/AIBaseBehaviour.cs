/*
 * Acts as the base class for a battle AI. It keeps local copies of the battle's player, slot,
 * part, status, weapon, ability, skill and accuracy lists, and random, timer and query helpers for
 * subclasses. Initialize stores the lists first. InternalCallbackBattleStart then resets
 * per-battle state. While the battle runs, the InternalCallback* handlers write server results
 * into the lists and feed HP and shield loss to the aggro system through AISystemCEORef.
 * Subclasses override the empty Callback*, RunLoop and CallbackTimer hooks and drive them through
 * CSetRunLoopByTime and CActionTimer. InternalCallbackBattleEnd removes the schedules and clears
 * the timer flags so the instance can start another battle.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

// 몬스터 AI를 디자인 하기 위한 데이터와 기능을 제공합니다.
public class AIBaseBehaviour
{
    /// <summary>
    /// Each instance is seeded from one shared static generator, so instances built together draw
    /// separate random sequences.
    /// </summary>
    private System.Random r = new System.Random(randSeed.Next());
    /// <summary>
    /// Shots left in the current magazine. DecArrowCount refills it from arrowMaxMagazine when it
    /// reaches zero.
    /// </summary>
    private int arrowCount;
    private int arrowMaxMagazine;

    public long AIPlayerId { get; set; }
    public int MonsterTableId { get; set; }

    /// <summary>
    /// These lists are the same objects passed to Initialize, not copies. Updates made here are
    /// seen by any other holder of those lists.
    /// </summary>
    public List<c_BattlePlayer> AiListBattlePlayer;
    public List<c_BattleMultiSlot> AiListMultiSlot;
    public List<c_BattlePlayerParts> AiListPlayerParts;
    public List<c_BattlePlayerStatus> AiListPlayerStatus;
    public List<c_BattlePlayerWeapon> AiListPlayerWeapon;
    public List<c_BattlePlayerAbility> AiListPlayerAbility;
    public List<c_BattlePlayerSkill> AiListPlayerSkill;
    public List<vv_Accuracy> AiListPlayerAccuracy;
    /// <summary>
    /// Set to true at battle start. It is overwritten only when this AI's own player (AIPlayerId)
    /// is reported killed.
    /// </summary>
    protected bool CanRaidBotRevive { get; set; }
    protected bool IsMonsterWeakPointCreated { get; set; }

    /// <summary>
    /// Emptied at battle start, so scheduled cast entries never carry over between battles.
    /// </summary>
    protected List<ScheduledCastInfo> listScheduledCastId = new List<ScheduledCastInfo>();
    /// <summary>
    /// Records every one-shot schedule made through AddScheduler so that InternalCallbackBattleEnd
    /// can remove any that have not fired.
    /// </summary>
    List<TimeScheduleData> scheduleDatas = new List<TimeScheduleData>();
    protected CastingCriticalSection castingCS = new CastingCriticalSection();

    public AISystemCEO AISystemCEORef { get; set; }
    public int ModeId { get; set; }

    /// <summary>
    /// -1 means no skill cancel point is active. The cancel-hit handler resets it to -1 once the
    /// part's curCancelCount drops to zero or below.
    /// </summary>
    int activeSkillCancelPointIndex = -1;
    public int ActiveSkillCancelPointIndex
    {
        get { return activeSkillCancelPointIndex; }
        set { activeSkillCancelPointIndex = value; }
    }
    public void CResetSkillCancelPointIndex()
    {
        activeSkillCancelPointIndex = -1;
    }
    /// <summary>
    /// Set to 10 on every battle start, whatever a subclass set it to in the previous battle.
    /// </summary>
    protected float delayTimeAfterCancelSkill;

    public void CSetDelayTimeAfterCancelSkill(float delayTime)
    {
        delayTimeAfterCancelSkill = delayTime;
    }

    /// <summary>
    /// Only readable from outside. Within this class it can only be reset to -1, meaning no weak
    /// point is active.
    /// </summary>
    int activeWeakPointIndex = -1;
    public int ActiveWeakPointIndex
    {
        get { return activeWeakPointIndex; }
    }
    public void CResetWeakPointIndex()
    {
        activeWeakPointIndex = -1;
    }

    /// <summary>
    /// Must run before any callback, because every handler and query reads the lists and
    /// AISystemCEORef assigned here.
    /// </summary>
    public void Initialize(
        long playerId, 
        int modeId,
        List<c_BattleMultiSlot> listMultiSlot,
        List<c_BattlePlayer> listBattlePlayer,
        List<c_BattlePlayerParts> listPlayerParts,
        List<c_BattlePlayerStatus> listPlayerStatus,
        List<c_BattlePlayerWeapon> listPlayerWeapon,
        List<c_BattlePlayerAbility> listPlayerAbility,
        List<c_BattlePlayerSkill> listPlayerSkill,
        List<c_BattlePlayerItem> listPlayerItem,
        List<vv_Accuracy> listPlayerAccuracy,
        AISystemCEO aiSysCeo)
    {
        AIPlayerId = playerId;
        AISystemCEORef = aiSysCeo;
        ModeId = modeId;

        // The first player flagged as a monster supplies MonsterTableId. If there is none, the id
        // is 0, and battle start then treats this AI as a weapon user with an arrow magazine.
        c_BattlePlayer monster = listBattlePlayer.FirstOrDefault(x => x.isMonster == true);
        if(monster != null)
        {
            MonsterTableId = monster.monsterId;
        }
        else
        {
            MonsterTableId = 0;
        }

        AiListBattlePlayer = listBattlePlayer;
        AiListMultiSlot = listMultiSlot;
        AiListPlayerParts = listPlayerParts;
        AiListPlayerStatus = listPlayerStatus;
        AiListPlayerWeapon = listPlayerWeapon;
        AiListPlayerAbility = listPlayerAbility;
        AiListPlayerSkill = listPlayerSkill;
        AiListPlayerAccuracy = listPlayerAccuracy;
    }

    // 전투 시작시 Callback.
    public virtual void InternalCallbackBattleStart()
    {
        // Resets every piece of per-battle state before the fight begins, so values left over from
        // a previous battle do not leak into this one.
        castingCS.Reset();
		listScheduledCastId.Clear ();

        CanRaidBotRevive = true;
        IsMonsterWeakPointCreated = false;
        buffStatusList.Clear();
        CSetDelayTimeAfterCancelSkill(10);

        // Only when no monster was found at Initialize. The weapon belonging to AIPlayerId sets
        // the magazine size. With no such weapon, the arrow counters keep their old values.
        if (MonsterTableId == 0)
        {
            c_BattlePlayerWeapon playWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == AIPlayerId);
            if (playWeapon != null)
            {
                InitArrowCount(playWeapon.MaxMag);
            }
        }
    }

    // 전투 종료시 Callback.
    public virtual void InternalCallbackBattleEnd()
    {
        // Removes the loop first, then each recorded one-shot schedule, then clears the timer
        // flags.
        Singleton<TimeScheduler>.Instance.RemoveLoopScheduler();

        foreach (var scheduleData in scheduleDatas)
        {
            if (scheduleData != null)
            {
                Singleton<TimeScheduler>.Instance.RemoveSchedule(scheduleData);
            }
        }
        // Without this clear, a timer index whose schedule was removed before firing would stay
        // marked as pending, and CActionTimer would refuse that index in every later battle.
        Array.Clear(startTimerState, 0, startTimerState.Length);
    }

     // 몬스터와 유저 둘다 사용. 
     public virtual void InternalCallbackUseItem(
        long sourceId, 
        long targetId, 
        int slotId,
        DateTime useTime, 
        c_BattlePlayerStatus playerStatus,
        c_BattleFiredSkill firedSkill, 
        c_BattlePlayerSkill playerItem)
    {
        // The differences must be taken before UpdateSurely stores the new status. Afterwards the
        // stored and incoming values would match, and the result would be zero. For a heal from 80
        // to 100 health, diffHp is 80 - 100 = -20.
        int diffHp = DiffAmountByPlayerStatus(DiffWhat.health, playerStatus);
        int diffShield = DiffAmountByPlayerStatus(DiffWhat.shield, playerStatus);
        // Heal aggro is credited to the item's target. The skill and buff handlers credit the
        // source instead.
        AISystemCEORef.CollectAggroPoint(targetId, AggroSystem.AggroType.Heal, diffHp, diffShield);
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);

        AiListPlayerSkill.UpdateSurely(playerItem, (x) => x.playerId == playerItem.playerId && x.slotId == playerItem.slotId);
    }


    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackUseItemAll(
        long sourceId, 
        List<long> listTargetId,
        int slotId,
        DateTime useTime, 
        List<c_BattlePlayerStatus> listPlayerStatus,
        List<c_BattleFiredSkill> listFiredSkill, 
        List<c_BattlePlayerSkill> listPlayerItem)
    {
        // Only the item slots are refreshed here. No HP difference or aggro is computed for
        // multi-target item use.
        foreach (var playerItem in listPlayerItem)
        {
            AiListPlayerSkill.UpdateSurely(playerItem, (x) => x.playerId == playerItem.playerId && x.slotId == playerItem.slotId);
        }
    }
    
    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackSkillCancel(long sourceId, long skillIndex)
    {
    }
    
    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackChangeMultiSlot(List<c_BattleMultiSlot> listMultiSlot)
    {
        foreach (var playerSlot in listMultiSlot)
        {
            // Slots are matched by playerId alone, so each player keeps one slot entry.
            AiListMultiSlot.UpdateSurely(playerSlot, (x) => x.playerId == playerSlot.playerId);
        }
    }

    // 유저들만 사용. 
    public virtual void InternalCallbackPlayerRevival(BattleRevivalResult result)
    {
        // The stored status is matched by the revival result's SourceId, not by the playerId
        // inside the status.
        AiListPlayerStatus.UpdateSurely(result.Status, (x) => x.playerId == result.SourceId);
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireSkillNonParts(
        long sourceId, 
        long targetId, 
        int skillId, 
        DateTime fireTime, 
        int extraPullTime, 
        int colliderId,
        c_BattlePlayerStatus playerStatus,
        c_BattleFiredSkill firedSkill)
    {
        // Normal aggro goes to the attacker, weighted by how much health and shield the hit player
        // lost.
        int diffHp = DiffAmountByPlayerStatus(DiffWhat.health, playerStatus);
        int diffShield = DiffAmountByPlayerStatus(DiffWhat.shield, playerStatus);
        AISystemCEORef.CollectAggroPoint(sourceId, AggroSystem.AggroType.Normal, diffHp, diffShield);
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
    }
    
    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireSkillPveBreakableParts(
        long sourceId,
        long targetId, 
        int skillId, 
        DateTime fireTime, 
        int extraPullTime, 
        HitPoint hitPoint,
        int colliderId,
        HitType hitType,
        c_BattlePlayerStatus playerStatus, 
        c_BattlePlayerParts parts)
    {
        int diffHp = DiffAmountByPlayerStatus(DiffWhat.health, playerStatus);
        int diffShield = DiffAmountByPlayerStatus(DiffWhat.shield, playerStatus);
        AISystemCEORef.CollectAggroPoint(sourceId, AggroSystem.AggroType.Normal, diffHp, diffShield);
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
        // Part state is matched on player, hit point and hit type together, so different parts of
        // one player are tracked separately.
        AiListPlayerParts.UpdateSurely(parts, (x) => x.playerId == parts.playerId && x.hitPoint == parts.hitPoint && x.hitType == parts.hitType);
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireSkillPveSkillCancel(
        long sourceId,
        long targetId, 
        int skillId, 
        DateTime fireTime, 
        int extraPullTime, 
        HitPoint hitPoint,
        int colliderId,
        HitType hitType,
        c_BattlePlayerStatus playerStatus, 
        c_BattlePlayerParts parts)
    {
        int diffHp = DiffAmountByPlayerStatus(DiffWhat.health, playerStatus);
        int diffShield = DiffAmountByPlayerStatus(DiffWhat.shield, playerStatus);
        AISystemCEORef.CollectAggroPoint(sourceId, AggroSystem.AggroType.Normal, diffHp, diffShield);
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
        // Once the part has no cancel count left, the active cancel point index returns to -1.
        if (parts.curCancelCount <= 0) {
            CResetSkillCancelPointIndex ();
        }
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireSkillPveWeakPoint(
        long sourceId, 
        long targetId, 
        int skillId, 
        DateTime fireTime, 
        int extraPullTime, 
        HitPoint hitPoint, 
        int colliderId,
        HitType hitType,
        c_BattlePlayerStatus playerStatus, 
        c_BattlePlayerParts parts)
    {
        int diffHp = DiffAmountByPlayerStatus(DiffWhat.health, playerStatus);
        int diffShield = DiffAmountByPlayerStatus(DiffWhat.shield, playerStatus);
        AISystemCEORef.CollectAggroPoint(sourceId, AggroSystem.AggroType.Normal, diffHp, diffShield);
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
    }


    // PVP 만 사용. 
    public virtual void InternalCallbackFireSkillPvpWeakPoint(
        c_BattleFiredSkill firedSkill,
        DateTime fireTime, 
        int extraPullTime, 
        int colliderId,
        c_BattlePlayerStatus playerStatus, 
        c_BattlePlayerPvpWeakPoint weakPoint)
    {
        // PvP weak point hits refresh the status only. They add no aggro.
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
    }
    
    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireSkillM2HTargetOne(
        long sourceId, 
        long targetId, 
        int skillId, 
        DateTime fireTime, 
        HitPoint hitPoint, 
        HitType hitType, 
        c_BattlePlayerStatus playerStatus)
    {
        // Monster-to-human hits refresh the stored status without adding aggro.
        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireSkillM2HTargetAll(
        long sourceId,
        List<long> listTargetId, 
        int skillId, 
        DateTime fireTime, 
        HitPoint hitPoint,
        HitType hitType,
        List<c_BattlePlayerStatus> listPlayerStatus)
    {
        // Each status in the batch replaces its own player's entry, one at a time.
        foreach (var playerStatus in listPlayerStatus)
        {
            AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
        }
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackFireBuff(
        long sourceId,
        long targetId, 
        int buffId, 
        SkillStatus skillStatus,
        c_BattlePlayerStatus playerStatus)
    {
        // Buffs add Skill-type aggro to the source before the status and the buff tracking list
        // are updated.
        int diffHp = DiffAmountByPlayerStatus(DiffWhat.health, playerStatus);
        int diffShield = DiffAmountByPlayerStatus(DiffWhat.shield, playerStatus);
        AISystemCEORef.CollectAggroPoint(sourceId, AggroSystem.AggroType.Skill, diffHp, diffShield);

        AiListPlayerStatus.UpdateSurely(playerStatus, (x) => x.playerId == playerStatus.playerId);
        UpdateCurrentBuffStatus(sourceId, targetId, buffId, skillStatus);
    }

    // 유저들만 사용. 
    public virtual void InternalCallbackHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
    { }



    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackPlayerKilled(long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
    {
        // The revive flag changes only when the killed player is this AI's own player. Deaths of
        // other players are ignored.
        if (targetId == AIPlayerId)
        {
            CanRaidBotRevive = revivable;
        }
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackSkillCancelPointCreate()
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackSkillCancelPointVanish()
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void InternalCallbackWeakPointCreate()
    {
        // Stays true until the next battle start resets it to false.
        IsMonsterWeakPointCreated = true;
    }

    // 일단 유저들만 사용. 
    // 유저의 HP 또는 Shield를 출력해준다.
    //에이아이의 PlayerStatus를 참조한다.

	int DiffAmountByPlayerStatus(DiffWhat what, c_BattlePlayerStatus toBeStatus)
    {
        // Reads the stored status before the caller overwrites it. A player missing from
        // AiListPlayerStatus throws, so every handler that computes differences needs that player
        // already listed. Example: stored health 100 and incoming 70 gives 30.
        var from = AiListPlayerStatus.FirstOrDefault(x => x.playerId == toBeStatus.playerId);
        if (from == null)
            throw new SystemException("c_BattlePlayerStatus is null in AI system.");

        switch (what)
        {
            case DiffWhat.health:
                {
                    var diff = from.health - toBeStatus.health;
                    return diff;
                }
            case DiffWhat.shield:
                {
                    var diff = from.shield - toBeStatus.shield;
                    return diff;
                }
            default:
                // Any DiffWhat other than health or shield throws instead of returning a value.
                throw new SystemException("Not defined diff state");
        }
    }

    /// <summary>
    /// Keeps buffStatusList as a set of (targetId, buffId) pairs. Start adds a pair only if it is
    /// not already there. End or Remove drops it. Any other status leaves the list unchanged.
    /// </summary>
    void UpdateCurrentBuffStatus(long sourceId, long targetId, int buffId, SkillStatus skillStatus)
    {
        if (skillStatus == SkillStatus.Start)
        {
            // FirstOrDefault returns the default pair (0, 0) when nothing matches, so a result
            // equal to that pair is read as absent.
            var targetBuff = buffStatusList.FirstOrDefault(x => x.Key == targetId && x.Value == buffId);

            if (targetBuff.Equals(default(KeyValuePair<long, int>)))
            {
                buffStatusList.Add(new KeyValuePair<long, int>(targetId, buffId));
            }
        }
        else if (skillStatus == SkillStatus.End || skillStatus == SkillStatus.Remove)
        {
            var targetBuff = buffStatusList.FirstOrDefault(x => x.Key == targetId && x.Value == buffId);

            if (!targetBuff.Equals(default(KeyValuePair<long, int>)))
            {
                buffStatusList.Remove(targetBuff);
            }
        }
    }

    /// <summary>
    /// The target is whoever the aggro system currently targets. It returns 0 both when there is no
    /// target (id 0) and when that target has no stored status.
    /// </summary>
    public int CGetCharacterHP()
    {
        var target = AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (target == 0)
        {
            return 0;
        }
        c_BattlePlayerStatus fireFrom = AiListPlayerStatus.FirstOrDefault(e => e.playerId == target);
        if (fireFrom != null)
        {
            return fireFrom.health;
        }

        return 0;
    }

    public int CGetCharacterShield()
    {
        var target = AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (target == 0)
        {
            return 0;
        }
        c_BattlePlayerStatus fireFrom = AiListPlayerStatus.FirstOrDefault(e => e.playerId == target);
        if (fireFrom != null)
        {
            return fireFrom.shield;
        }

        return 0;
    }

    /// <summary>
    /// NthPlayer is matched against slotId. Max_Player_Hp holds the player id found in that slot,
    /// not an HP value.
    /// </summary>
    public int CGetCharacterHP(int NthPlayer)
    {
        long Max_Player_Hp = 0;
        {
            c_BattleMultiSlot fireFrom = AiListMultiSlot.FirstOrDefault(e => e.slotId == NthPlayer);
            if (fireFrom != null)
            {
                Max_Player_Hp = fireFrom.playerId;
            }
            else
            {
                //array out of range ..
            }
        }

        // If no slot matched, the id stays 0 and the lookup runs for player id 0. That normally
        // yields 0.
        c_BattlePlayerStatus fireFrom_Slot = AiListPlayerStatus.FirstOrDefault(e => e.playerId == Max_Player_Hp);
        if (fireFrom_Slot != null)
        {
            return fireFrom_Slot.health;
        }

        return 0;
    }

    public int CGetCharacterShield(int NthPlayer)
    {
        long Max_Player_Sd = 0;
        {
            // Same slot-to-player lookup as the slot-based CGetCharacterHP. Here Max_Player_Sd
            // holds the player id.
            c_BattleMultiSlot fireFrom = AiListMultiSlot.FirstOrDefault(e => e.slotId == NthPlayer);
            if (fireFrom != null)
            {
                Max_Player_Sd  = fireFrom.playerId;
            }
            else
            {
                //array out of range ..
            }
        }

        c_BattlePlayerStatus fireFrom_Slot = AiListPlayerStatus.FirstOrDefault(e => e.playerId == Max_Player_Sd);
        if (fireFrom_Slot != null)
        {
            return fireFrom_Slot.shield;
        }

        return 0;
    }

    public int CGetCharacterLevel()
    {
        var target = AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (target == 0)
        {
            return 0;
        }
        // Level comes from the battle player list, not the status list. It returns 0 when there is
        // no target or no entry.
        c_BattlePlayer fireFrom = AiListBattlePlayer.FirstOrDefault(e => e.playerId == target);
        if (fireFrom != null)
        {
            return fireFrom.playerLevel;
        }

        return 0;
    }

    public int CGetPlayerCount()
    {
        // Counts the entries whose isMonster flag is false.
        List<c_BattlePlayer> result = AiListBattlePlayer.FindAll(e => !e.isMonster);
        if (result != null)
        {
            return result.Count;
        }
        return 0;
    }

    public int ArrowCount
    {
        get
        {
            return arrowCount;
        }
        private set
        {
            arrowCount = value;
        }
    }

    /// <summary>
    /// Sets both the current count and the refill size. Call it before DecArrowCount.
    /// </summary>
    public void InitArrowCount(int max)
    {
        arrowCount = max;
        arrowMaxMagazine = max;
    }

    /// <summary>
    /// With a magazine of 3, successive calls give 2, 1 and then 0, which refills to 3. If the
    /// count starts at 0, it drops to -1 and does not refill.
    /// </summary>
    public void DecArrowCount()
    {
        arrowCount--;

        if (arrowCount == 0)
        {
            arrowCount = arrowMaxMagazine;
        }
    }


    /// <summary>
    /// Next uses an exclusive upper bound, so 101 makes 100 reachable: results run from 1 to 100.
    /// </summary>
    protected int CRandom100()
    {
        // 1 ~ 100 까지의 난수값을 출력합니다.
        return r.Next(1, 101);
    }

    /// <summary>
    /// Adding 1 makes end inclusive: CRandom(3, 5) returns 3, 4 or 5. If start is greater than end
    /// + 1, Next throws. If end is int.MaxValue, end + 1 wraps around in unchecked arithmetic.
    /// </summary>
    protected int CRandom(int start, int end)
    {
        // 지정된 번위의 난수값을 출력합니다.
        return r.Next(start, end + 1);
    }

    /// <summary>
    /// Returns 0 to in_max - 1. An in_max of 0 returns 0, and a negative value throws.
    /// </summary>
    protected int CRandom(int in_max)
    {
        // 난수값을 출력합니다.
        return r.Next(0, in_max);
    }

    /// <summary>
    /// Returns 1 to 1000 inclusive, fresh on every read.
    /// </summary>
    protected int KRandom
    {
        get
        {
            return r.Next(1, 1001);
        }
    }

    // 게임 진행 시간을 초 단위로 출력합니다.
    protected int CGetPlayTime()
    {
        // The cast truncates, so 12.9 seconds since BattleStartTime reports 12.
        System.TimeSpan span = System.DateTime.Now.Subtract(AISystemCEORef.BattleStartTime);
        return (int)span.TotalSeconds;
    }

    // 몇초마다 한번씩 RunLoop를 호출합니다.
    protected virtual void RunLoop_Internal()
    {
        // Subclasses can override this wrapper to add work around each RunLoop tick.
        RunLoop();
    }
    protected void CSetRunLoopByTime(float sec)
    {
        // The loop goes to TimeScheduler and is not recorded in scheduleDatas. Battle end stops it
        // through RemoveLoopScheduler instead.
        AddLoopScheduler(sec, () => RunLoop_Internal());
    }

    // 지정된 시간(msec단위)후에 Idx값으로 CallbackTimer 콜백 함수가 호출됩니다.
    // msec : milli second
    // Ex) 1000 : 1초
    //         10 : 0.01초
    // idx : 클래스 단위에서 중복되지 않는 수.
    private static System.Random randSeed = new System.Random();
    /// <summary>
    /// One pending flag per timer index, so only indices 0 to 19 can be used. A 1 means a timer for
    /// that index is waiting to fire.
    /// </summary>
    private int[] startTimerState = new int[20];
    /// <summary>
    /// Example: CActionTimer(3, 1500) schedules CallbackTimer(3) after 1.5 seconds and returns
    /// true. A second call with index 3 before it fires returns false. An index of 20 or more
    /// returns false, and a negative index throws.
    /// </summary>
    protected bool CActionTimer(int idx, int ms)
    {
        if (idx >= startTimerState.Length)
            return false;
        if (startTimerState[idx] == 1)
            return false;
        startTimerState[idx] = 1;
        AddScheduler(
            ms / 1000f ,
            () =>
            {
                // The flag is cleared before CallbackTimer runs, so the callback can re-arm the
                // same index.
                startTimerState[idx] = 0;
                CallbackTimer(idx);
            });

        return true;
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime)
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackUseItemAll(long sourceId, List<long> listTargetId, int slotId, int itemId, DateTime useTime)
    {
    }

    // 몬스터가 화살 발사후 몇초 후에 취소하고 싶을 때 사용합니다.
    public virtual void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
    {
    }

    // 캐릭터의 HP가 0이 되었을 때 호출됩니다.
    public virtual void CallbackCharacterDie(long sourceId)
    {
    }

    // 몬스터가 쓰러졌을 때 호출됩니다.
    public virtual void CallbackMonsterDie(long monsterIndex)
    {
    }

    // 파트가 파괴되었을 때 호출됩니다.
    public virtual void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {
    }

    // 파트가 공격받았을 때 호출됩니다.
    public virtual void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {
    }

    // 몬스터의 약점이 공격받았을 때 호출됩니다.
    public virtual void CallbackWeakPointHit(long monsterIndex, int weakIndex)
    {
    }

    // 몬스터가 공격을 취소했을 때 호출됩니다.
    public virtual void CallbackSkillCancel(long sourceId, long skillIndex)
    {
    }

    // 몬스터가 공격받았을 때 호출됩니다.
    public virtual void CallbackSkillCancelHit(long sourceId, long skillIndex)
    {
    }

    // PVE, PVP에서 충돌체가 hit 지점으로 공격받았을 때 호출됩니다.
    public virtual void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitpoint)
    {
    }

    // 취소점에 의해 생성된 약점이 사라질 경우 호출됩니다.
    public virtual void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex)
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackPlayerRevival(long playerId)
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackPlayerAllDead()
    {
    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackRaidBotDie(long sourceId)
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackPvpBotDie(long sourceId)
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackSkillCancelCreate()
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackSkillCancelVanish()
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackWeakPointCreate()
    {

    }

    // PVP 만 사용. 
    public virtual void CallbackPvpShieldBreak(long playerId)
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackBuffStart(long sourceId, long targetId, int buffId)
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackBuffEnd(long sourceId, long targetId, int buffId)
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackFireM2HTargetOne(long sourceId, long targetId, int skillId, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus)
    {

    }

    // 몬스터와 유저 둘다 사용. 
    public virtual void CallbackFireM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus)
    {

    }
    // 몇초마다 한번씩 RunLoop를 호출합니다.
    protected virtual void RunLoop()
    {

    }

    // 지정된 시간(msec단위)후에 Idx값으로 콜백 함수가 호출됩니다.
    // msec : milli second
    // Ex) 1000 : 1초
    //         10 : 0.01초
    // idx : 클래스 단위에서 중복되지 않는 수.
    protected virtual void CallbackTimer(int idx)
    {

    }

    public virtual void OnBattleStart()
    {

    }

    public virtual void OnBattleEnd()
    {

    }

    /// <summary>
    /// Records the schedule data so it can be removed at battle end, and returns its ScheduleIndex
    /// to the caller.
    /// </summary>
    protected long AddScheduler(float ts, System.Action act)
    {
        var scheduleData = Singleton<TimeScheduler>.I.AddSchedule(ts, act);
        scheduleDatas.Add(scheduleData);
        return scheduleData.ScheduleIndex;
    }

    /// <summary>
    /// Unlike AddScheduler, this keeps no handle, so it has no per-entry removal.
    /// </summary>
    void AddLoopScheduler(float ts, System.Action act)
    {
        Singleton<TimeScheduler>.I.AddLoopScheduler(ts, act);
    }

    public bool CIsOnBattle()
    {
        return AISystemCEORef.IsOnBattle;
    }

    /// <summary>
    /// An id that is not in AiListBattlePlayer counts as not a monster.
    /// </summary>
    public bool CIsMonster(long id)
    {
        c_BattlePlayer fireFrom = AiListBattlePlayer.FirstOrDefault(e => e.playerId == id);
        if (fireFrom != null)
        {
            if (fireFrom.isMonster)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public bool CIsPvpBot(long sourceId)
    {
        // Unknown ids and players without the PvP bot flag both return false.
        c_BattlePlayer fireFrom = AiListBattlePlayer.FirstOrDefault(e => e.playerId == sourceId);
        if (fireFrom != null && fireFrom.IsPvpBot)
        {
            return true;
        }
        return false;
    }

    public bool CIsRaidBot(long sourceId)
    {
        // Unknown ids and players without the raid bot flag both return false.
        c_BattlePlayer fireFrom = AiListBattlePlayer.FirstOrDefault(e => e.playerId == sourceId);
        if (fireFrom != null && fireFrom.IsRaidBot)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Each pair is (targetId, buffId) for a buff currently active on that target. It is filled by
	/// UpdateCurrentBuffStatus and emptied at battle start.
	/// </summary>
	List<KeyValuePair<long, int>> buffStatusList = new List<KeyValuePair<long, int>> ();

    /// <summary>
    /// True only while a Start for this target and buff has been seen without a later End or
    /// Remove.
    /// </summary>
    protected bool IsBuffInProgress(long targetId, int buffId)
    {
		var targetBuff = buffStatusList.FirstOrDefault (x => x.Key == targetId && x.Value == buffId);

		if (!targetBuff.Equals (default(KeyValuePair<long, int>))) {
			return true;
		}

		return false;
    }
}

/// <summary>
/// Pairs a schedule id with the hit point it belongs to. This is the element type of
/// listScheduledCastId.
/// </summary>
public class ScheduledCastInfo
{
	public ScheduledCastInfo(long id, HitPoint hitPoint)
	{
		schduleId = id;
		this.hitPoint = hitPoint;
	}

	public long schduleId;
	public HitPoint hitPoint;
}
