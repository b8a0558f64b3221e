/*
 * Defines three independent helpers for a battle AI. CastingCriticalSection records, as one flag,
 * whether a cast is in progress. AISystemCEO is an abstract base that a concrete AI must subclass:
 * battle code creates it through CreateAISystem and then drives it by calling its event methods
 * for battle start and end, skill loads, casts and fires, buffs, items, hits, part destruction,
 * deaths, revivals and disconnects. AIDataStorage is a small int-to-int store with set, read, add
 * and subtract operations. None of these types refers to another in the code shown here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a single boolean flag with no counter and no locking. It marks whether a cast is in
/// progress; it does not coordinate threads. Enter and Exit do not nest, so one Exit after two
/// Enters still clears the flag.
/// </summary>
public class CastingCriticalSection
{
    //--------------------------------------------------------------------// 
    private bool isOnCasting;
    //--------------------------------------------------------------------//        
    public CastingCriticalSection()
    {
        // A new instance starts outside any cast, so IsCastCriticalSection reads false until
        // EnterCastCriticalSection is called.
        this.isOnCasting = false;
    }
    //--------------------------------------------------------------------// 
    public bool IsCastCriticalSection
    {
        // Read-only view of the flag; only Reset, EnterCastCriticalSection and
        // ExitCastCriticalSection change it.
        get { return this.isOnCasting; }
    }
    //--------------------------------------------------------------------// 
    public void Reset()
    {
        // Has the same effect as ExitCastCriticalSection. Calling either one when no cast is open
        // leaves the flag false and does not throw.
        this.isOnCasting = false;
    }
    //--------------------------------------------------------------------// 
    public void EnterCastCriticalSection()
    {
        // Setting the flag when it is already true changes nothing, so a second Enter is not
        // detected or counted.
        this.isOnCasting = true;
    }
    //--------------------------------------------------------------------//
    public void ExitCastCriticalSection()
    {
        // Unconditionally clears the flag, whatever number of Enter calls came before it.
        this.isOnCasting = false;
    }
}

/// <summary>
/// Every event method is abstract, so a concrete AI must implement all of them, even with empty
/// bodies. The base supplies only shared state: three public fields that outside code can assign,
/// the battle start time, and the in-battle flag. The Pve fire variants split hits into ordinary
/// breakable parts (which also receive the weak point), skill cancel points, and weak points. The
/// Pvp variant receives a separate weak-point type instead of parts. The M2H variants come in
/// single-target and all-targets forms, and their all-targets form takes lists of target ids,
/// statuses and fired skills. OnUseItem and OnCastSkill also have "All" forms that take a list of
/// target ids.
/// </summary>
abstract public class AISystemCEO
{    
    //--------------------------------------------------------------------// 
    public IAINotifyHandler AiEvtHander;
    /// <summary>
    /// Has no initializer, so it stays null until something outside the base assigns it. Subclass
    /// code that uses it must run only after that assignment.
    /// </summary>
    public AggroSystem AggroSystemCtrl;
    /// <summary>
    /// Each AISystemCEO instance creates its own AIBaseBehaviour when it is constructed, so this
    /// field is non-null from the start unless later overwritten, because it is public.
    /// </summary>
    public AIBaseBehaviour AIBehaviourInst = new AIBaseBehaviour();
    //--------------------------------------------------------------------//
    protected DateTime battleStartTime;    
    //--------------------------------------------------------------------//        
    public DateTime BattleStartTime
    {
        // The backing field is protected and nothing in the base sets it. It reads as
        // default(DateTime), which is DateTime.MinValue, until a subclass assigns it, for example
        // when the battle starts.
        get { return this.battleStartTime; }
    }
    //--------------------------------------------------------------------// 
    public bool IsOnBattle 
    {
        // The setter is protected, so only subclasses can change it. It starts false, because the
        // base never sets it.
        get; protected set; 
    }
    //--------------------------------------------------------------------//
    abstract public void CreateAISystem(string aiScriptName, long instanceId, int modeId,
                                        List<c_BattleMultiSlot> listMultiSlot,
                                        List<c_BattlePlayer> listBattlePlayer,
                                        List<c_BattlePlayerParts> listPlayerParts,
                                        List<c_BattlePlayerStatus> listPlayerStatus,                                        
                                        List<c_BattlePlayerWeapon> listPlayerWeapon,
                                        List<c_BattlePlayerAbility> listPlayerAbility,
                                        List<c_BattlePlayerSkill> listPlayerSkill,
                                        List<c_BattlePlayerItem> listPlayerItem,
                                        List<vv_Accuracy> listPlayerAccuracy);
    //--------------------------------------------------------------------//
    abstract public void CollectAggroPoint(long userid, AggroSystem.AggroType aggrotype, 
                                           int hp_dam, int shield_dam);
    //--------------------------------------------------------------------//
	abstract public void OnDestroyAI();
    //--------------------------------------------------------------------//
    abstract public void OnPlayerDie(long sourceId, long targetId, bool revivable, 
                                     int goldReviveCount, int goldBarReviveCount);
    //--------------------------------------------------------------------//
    abstract public void OnPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status);
    //--------------------------------------------------------------------//
    abstract public void OnSkillCancel(long sourceId, long skillIndex);
    //--------------------------------------------------------------------//
    abstract public void OnDisappearWeakPointBySkillCancelPoint(int disappearIndex);
    //--------------------------------------------------------------------//
    abstract public void OnBattleStart();
    //--------------------------------------------------------------------//
    abstract public void OnBattleEnd();
    //--------------------------------------------------------------------//
    abstract public void OnBattlePlayerDisconnected(long playerId);
    //--------------------------------------------------------------------//
    abstract public void OnUseItem(long sourceId, long targetId, int slotId, DateTime useTime,
                                   c_BattlePlayerStatus playerStatus,                                   
                                   c_BattleFiredSkill firedSkill,
                                   c_BattlePlayerSkill playerItem);
    //--------------------------------------------------------------------//
    abstract public void OnUseItemAll(long sourceId, List<long> listTargetId, int slotId, DateTime useTime,
                                      List<c_BattlePlayerStatus> listPlayerStatus,
                                      List<c_BattleFiredSkill> listFiredSkill,
                                      List<c_BattlePlayerSkill> listPlayerItem);
    //--------------------------------------------------------------------//
    // 일반 스킬 발화
    abstract public void OnFireSkillNonParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime,
                                             HitPoint hitPoint, int colliderId, HitType hitType,
                                             c_BattlePlayerStatus playerStatus,
                                             c_BattleFiredSkill firedSkill,
                                             c_BattlePlayerSkill playerSkill);
    //--------------------------------------------------------------------//
    // 약점 이외의 파츠 발화
    abstract public void OnFireSkillPveBreakableParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime,
                                                      HitPoint hitPoint, int colliderId, HitType hitType,
                                                      c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts,
                                                      c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
                                                      c_BattlePlayerParts weakPoint,
                                                      c_BattlePlayerSkill playerSkill);
    //--------------------------------------------------------------------//
    // 스킬 캔슬 포인트 발화
    abstract public void OnFireSkillPveSkillCancel(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime,
                                                   HitPoint hitPoint, int colliderId, HitType hitType,
                                                   c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts,
                                                   c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,                                                   
                                                   c_BattlePlayerSkill playerSkill);
    //--------------------------------------------------------------------//
    // 약점 발화
    abstract public void OnFireSkillPveWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime,
                                                 HitPoint hitPoint, int colliderId, HitType hitType,
                                                 c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts,
                                                 c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,                                                 
                                                 c_BattlePlayerSkill playerSkill);
    //--------------------------------------------------------------------//
    // 약점 발화
    abstract public void OnFireSkillPvpWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime,
                                                 HitPoint hitPoint, int colliderId, HitType hitType,
                                                 c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint,
                                                 c_BattleFiredSkill firedSkill,
                                                 c_BattlePlayerSkill playerSkill);
    //--------------------------------------------------------------------//
    abstract public void OnFireSkillM2HTargetOne(long sourceId, long targetId, int skillId, DateTime fireTime,
                                                 HitPoint hitPoint, HitType hitType,
                                                 c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill);
    //--------------------------------------------------------------------//
    abstract public void OnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, DateTime fireTime,
                                                 HitPoint hitPoint, HitType hitType,
                                                 List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill);
    //--------------------------------------------------------------------//
    abstract public void OnFireBuff(long sourceId, long targetId, int buffId,
                                    SkillStatus skillStatus, c_BattlePlayerStatus playerStatus,
                                    c_BattleFiredBuff firedBuff);
    //--------------------------------------------------------------------//
    abstract public void OnHitLocal(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts);
    //--------------------------------------------------------------------//
    abstract public void OnHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts);
    //--------------------------------------------------------------------//
    abstract public void OnChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList);
    //--------------------------------------------------------------------//
    abstract public void OnPlayerRevival(BattleRevivalResult result);
    //--------------------------------------------------------------------//
    abstract public void OnPlayerAllDead();
    //--------------------------------------------------------------------//
    abstract public void OnStart();
    //--------------------------------------------------------------------//
    abstract public void OnLoadSkill(long sourceId, int skillId);
    //--------------------------------------------------------------------//
    abstract public void OnCastSkill(long sourceId, long targetId, int skillId, DateTime castTime, int castDuration);
    //--------------------------------------------------------------------//
    abstract public void OnCastSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration);
    //--------------------------------------------------------------------//
    abstract public void OnGiveBuff(long sourceId, long targetId, int buffId, HitPoint hitPoint);
    //--------------------------------------------------------------------//
    abstract public void OnRemoveBuffById(long sourceId, long targetId, int buffId);
    //--------------------------------------------------------------------//
    abstract public void OnRemoveBuffByType(long sourceId, long targetId, int buffType);
    //--------------------------------------------------------------------//
    abstract public void OnNotifyPvpSkillCancel(long sourceId, long targetId, int skillId);
    //--------------------------------------------------------------------//
    abstract public void OnBattlePlayerKilled(long skillInstanceId, long sourceId, long targetId, 
                                              bool revivable, int goldReviveCount, int goldBarReviveCount);
    //--------------------------------------------------------------------//
    abstract public void OnSkillCancelPointCreate();
    //--------------------------------------------------------------------//
    abstract public void OnSkillCancelPointVanish();
    //--------------------------------------------------------------------//
    abstract public void OnWeakPointCreate();
    //--------------------------------------------------------------------//
}

/// <summary>
/// A mutable map from int keys to int values. Reading, adding and subtracting all require the key
/// to exist already. SetMapValue is the only method that creates a key.
/// </summary>
public class AIDataStorage
{
    /// <summary>
    /// Created in the constructor and only ever cleared, never replaced, so it is never null.
    /// </summary>
    private Dictionary<int, int> dictMapValue;

    /// <summary>
    /// Each instance starts with an empty map, so any Get, Add or Sub before the first Set on that
    /// key throws.
    /// </summary>
    public AIDataStorage()
    {
        this.dictMapValue = new Dictionary<int, int>();
    }

    /// <summary>
    /// Uses the dictionary indexer, which throws KeyNotFoundException for a missing key instead of
    /// returning a default. After SetMapValue(5, 7), GetMapValue(5) returns 7, but GetMapValue(6)
    /// throws.
    /// </summary>
    public int GetMapValue(int ind)
    {
        return this.dictMapValue[ind];
    }

    /// <summary>
    /// The indexer assignment adds the key if it is absent and overwrites the value if it exists,
    /// so repeated calls never throw on duplicate keys.
    /// </summary>
    public void SetMapValue(int ind, int val)
    {
        this.dictMapValue[ind] = val;
    }

    /// <summary>
    /// Compound assignment reads the current value first, so a missing key throws
    /// KeyNotFoundException. For example, SetMapValue(2, 10) followed by AddMapValue(2, 5) leaves
    /// 15 at key 2.
    /// </summary>
    public void AddMapValue(int ind, int val)
    {
        // Under C#'s default unchecked arithmetic, exceeding int range wraps instead of throwing.
        // Adding 1 to int.MaxValue stores int.MinValue.
        this.dictMapValue[ind] += val;
    }

    /// <summary>
    /// Like AddMapValue, the key must already exist. The result may go negative: SetMapValue(3, 4)
    /// followed by SubMapValue(3, 10) leaves -6. Passing a negative val adds instead.
    /// </summary>
    public void SubMapValue(int ind, int val)
    {
        // Subtracting past int.MinValue wraps in the same way, to a large positive value, unless
        // the code is compiled as checked.
        this.dictMapValue[ind] -= val;
    }

    /// <summary>
    /// Removes every key, not just the values. After this call, every Get, Add or Sub fails until
    /// the key is set again.
    /// </summary>
    public void ClearMapValue()
    {
        // The dictionary object itself is kept, so its existing capacity is reused by later
        // SetMapValue calls.
        this.dictMapValue.Clear();
    }
}
