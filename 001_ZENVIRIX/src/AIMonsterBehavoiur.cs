/*
 * Drives a monster's battle AI on top of AIBaseBehaviour. Query helpers read the shared battle
 * lists (player status, slots, battle players, parts) and the monster and skill tables to report
 * HP and parts and to pick a target slot, with 0 meaning "none". Most action methods first check
 * CIsOnBattle, then forward a command through AISystemCEORef.AiEvtHander. Skill actions set a
 * cooldown deadline, enter the cast critical section, send a cast command and schedule a fire
 * callback whose id goes into listScheduledCastId. A hit that drains a skill cancel point extends
 * the cooldown and drops pending fires through RemoveScheduleWithoutFire, which also releases the
 * critical section.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;
using System;
using System.Runtime.InteropServices;

public class AIMonsterBehavoiur :AIBaseBehaviour
{
    /// <summary>
    /// Deadline set to now plus the cooldown whenever a skill action passes its guards; MIsOnSkill
    /// compares the clock against it, and a drained cancel point pushes it out further.
    /// </summary>
    protected DateTime endActionSkillTime;
    /// <summary>
    /// Deadline set by the animation, stun and angry actions; MIsOnAnimation reads it.
    /// </summary>
    protected DateTime endActionAnimationTime;
    /// <summary>
    /// Cached size type from the monster table, where 0 means not loaded yet; a table row whose
    /// SizeType is 0 is therefore looked up again on every read.
    /// </summary>
    private int monsterSizeType = 0;

    public AIMonsterBehavoiur()
    {
    }

	/// <summary>
	/// Lazily resolves the size type from l_Monster by MonsterTableId and throws if no row exists.
	/// Size types 3 and 4 switch on cancel-point handling in the cast and fire paths.
	/// </summary>
	public int MonsterSizeType {
		get {
			if (monsterSizeType == 0) {
				var s = l_Monster.List.FirstOrDefault(x => x.Id == MonsterTableId);
				if (s == null) {
					throw new SystemException(string.Format("No monster for id={0}", MonsterTableId));
				}
                else {
                    monsterSizeType = s.SizeType;
                    return s.SizeType;
                }
            }
            else {
                return monsterSizeType;
            }
		}
	}

    public bool MIsOnSkill() 
    {
        DateTime nowTime = DateTime.Now;
        // DateTime.CompareTo is cast to DateComparisonResult. Only a Later result ends the window;
        // an equal time still counts as on skill.
        DateComparisonResult dfnow = (DateComparisonResult)nowTime.CompareTo(endActionSkillTime);
        if (dfnow == DateComparisonResult.Later) {  // Don't use skill, wait for next time.
            return false;
        }

        return true;
    }

    public bool MIsOnAnimation()
    {
        DateTime nowTime = DateTime.Now;
        DateComparisonResult dfnow = (DateComparisonResult)nowTime.CompareTo(endActionAnimationTime);
        // Same rule as MIsOnSkill, applied to the animation deadline.
        if (dfnow == DateComparisonResult.Later) {
            return false;
        }
        return true;
    }

    public int MGetSkillIdByIndex1to4(int index_oneBased)
    {
        // Index is one-based, so 1 maps to CancelParts[0]; zero, negative or past-the-end indexes
        // return skill id 0, which every skill action rejects.
        if (index_oneBased <= 0) {
            return 0;
        }
        // Find from L_Monster
        var s = l_Monster.List.FirstOrDefault(x => x.Id == MonsterTableId);
        if (s != null) {
            // Example: with three CancelParts, index 3 returns CancelParts[2].skill and index 4
            // returns 0.
            if (index_oneBased > s.CancelParts.Count) {
                return 0;
            }

            return s.CancelParts[index_oneBased - 1].skill;
        }
        else { throw new SystemException(string.Format("l_Monster find error: MonsterTableId = {0}", this.MonsterTableId)); }
    }

    public int MGetRandomSlotId() 
    {
        // Picks a slot and keeps it only when a player sits in that slot and that player's status
        // says alive.
        int slotId = CRandom(1, 4);

        // Select target
        var multiSlot = AiListMultiSlot.FirstOrDefault(x => x.slotId == slotId);
        var playerStatus = multiSlot == null ? null : AiListPlayerStatus.FirstOrDefault(x => x.playerId == multiSlot.playerId && x.isDead == false);

        // target not living?
        if (playerStatus == null) {
            // Fallback: the slot held by the current aggro target, replacing the random pick when
            // the chosen slot is empty or its player is dead.
            slotId = AiListMultiSlot.FirstOrDefault(x => x.playerId == AISystemCEORef.AggroSystemCtrl.TargetAggroUserId).slotId;
        }

        return slotId;
    }

    public int MGetSlotId_LowestDam()
    {
        // Returns the first aggro entry, in the order GetUserAggros yields them, whose player is
        // alive and holds a slot. Returns 0 when none qualifies.
        var aggroes = this.AISystemCEORef.AggroSystemCtrl.GetUserAggros();
        foreach (var aggro in aggroes) {
            var playerStatus = AiListPlayerStatus.FirstOrDefault(x => x.playerId == aggro.UserId);
            if (playerStatus != null && ! playerStatus.isDead) {
                var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == aggro.UserId);
                if (mulType != null) {
                    return mulType.slotId;
                }
            }
        }
        return 0;
    }

    public int MGetSlotId_HighestHp()
    {
        // Starts at int.MinValue so any living player wins the first comparison; the strict <
        // keeps the earlier player on a tie.
        int maxHp = int.MinValue;
        long uid = 0;
        // Example: A alive with 80, B dead with 90, C alive with 80 gives A, since B is skipped
        // and C only ties.
        foreach (var ps in AiListPlayerStatus) {
            if (! ps.isDead) {
                if (maxHp < ps.health) {
                    maxHp = ps.health;
                    uid = ps.playerId;
                }
            }
        }

        // uid 0 means no living player was seen. The slot lookup then maps the chosen player id to
        // a slot number, or 0 if that player has no slot.
        if (uid != 0) {
            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == uid);
            if (mulType != null) { // alive
                return mulType.slotId;
            }
        }

        return 0;
    }

    public int MGetSlotId_LowestHp()
    {
        // Mirror of MGetSlotId_HighestHp: starts at int.MaxValue and uses a strict > so the first
        // of several equal lowest values wins.
        int minHp = int.MaxValue;
        long uid = 0;
        foreach (var ps in AiListPlayerStatus) {
            if (!ps.isDead) {
                if (minHp > ps.health) {
                    minHp = ps.health;
                    uid = ps.playerId;
                }
            }
        }

        if (uid != 0) {
            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == uid);
            if (mulType != null) { // alive
                return mulType.slotId;
            }
        }

        return 0;
    }

    public int MGetSlotId_HighestShield()
    {
        // Same selection as the HP version, using shield instead of health.
        int maxSh = int.MinValue;
        long uid = 0;
        foreach (var ps in AiListPlayerStatus) {
            if (! ps.isDead) {
                if (maxSh < ps.shield) {
                    maxSh = ps.shield;
                    uid = ps.playerId;
                }
            }
        }

        if (uid != 0) {
            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == uid);
            if (mulType != null) { // alive
                return mulType.slotId;
            }
        }

        return 0;
    }

    public int MGetSlotId_LowestShield()
    {
        // Lowest living shield; ties go to the earlier entry in AiListPlayerStatus.
        int minSh = int.MaxValue;
        long uid = 0;
        foreach (var ps in AiListPlayerStatus) {
            if (!ps.isDead) {
                if (minSh > ps.shield) {
                    minSh = ps.shield;
                    uid = ps.playerId;
                }
            }
        }

        if (uid != 0) {
            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == uid);
            if (mulType != null) { // alive
                return mulType.slotId;
            }
        }

        return 0;
    }

    public int MGetSlotId_HighestHpShield()
    {
        // Ranks living players by health plus shield. Example: 50+30=80 beats 70+0=70.
        int maxHS = int.MinValue;
        long uid = 0;
        foreach (var ps in AiListPlayerStatus) {
            if (! ps.isDead) {
                if (maxHS < (ps.health + ps.shield)) {
                    maxHS = ps.health + ps.shield;
                    uid = ps.playerId;
                }
            }
        }

        if (uid != 0) {
            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == uid);
            if (mulType != null) { // alive
                return mulType.slotId;
            }
        }

        return 0;
    }

    public int MGetSlotId_LowestHpShield()
    {
        // Lowest combined health plus shield among living players, first entry kept on ties.
        int minHS = int.MaxValue;
        long uid = 0;
        foreach (var ps in AiListPlayerStatus) {
            if (! ps.isDead) {
                if (minHS > (ps.health + ps.shield)) {
                    minHS = ps.health + ps.shield;
                    uid = ps.playerId;
                }
            }
        }

        if (uid != 0) {
            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == uid);
            if (mulType != null) { // alive
                return mulType.slotId;
            }
        }

        return 0;
    }

    public int MGetSlotId_RecentHeal()
    {
        // RecentHealUserId is cleared after every RunLoop pass in RunLoop_Internal, so only a heal
        // recorded since the previous pass is seen here.
        var healid = AISystemCEORef.AggroSystemCtrl.RecentHealUserId;
        if (healid != 0) {
            // 살아있는지 확인
            var playerStatus = AiListPlayerStatus.FirstOrDefault(x => x.playerId == healid);
            // A healer with no status row or a dead status yields 0, the same as no heal at all.
            if (playerStatus == null || playerStatus.isDead){
                return 0;
            }

            var mulType = AiListMultiSlot.FirstOrDefault(x => x.playerId == healid);
            if (mulType != null
            ) {
                return mulType.slotId;
            }

            return 0;
        }

        return 0;
    }

    protected override void RunLoop_Internal()
    {
        // The behaviour script runs first, so its slot queries can still see the recent heal
        // before it is cleared below.
        RunLoop();

        AISystemCEORef.AggroSystemCtrl.ClearRecentHealUserId();
    }

    public int MGetIndex() 
    {
        // Returns the Monster.Id of this AI's battle-player entry, or -1 when the AI player is not
        // in the list.
        var b = AiListBattlePlayer.FirstOrDefault(e => e.playerId == AIPlayerId);
        if (b != null) {
            return b.Monster.Id;
        }
        
        return -1;
    }

    public int MGetPerHP()
    {
        var c = AiListPlayerStatus.FirstOrDefault(e => e.playerId == AIPlayerId);
        var n = l_Monster.List.FirstOrDefault(x => x.Id == MonsterTableId);

        // Integer percentage truncated toward zero. Example: health 37 with MaxHP 120 gives 30.83
        // as a float, returned as 30.
        int nHp = (int)((c.health / (float)(n.MaxHP)) * 100f);
        return nHp;
    }

    public int MGetMaxHP()
    {
        // Reads MaxHP straight from the monster table row, not from the live status.
        var b = l_Monster.List.FirstOrDefault(e => e.Id == MonsterTableId);
        return b.MaxHP;
    }

    public int MGetHP()
    {
        // Returns 0 when this AI has no status row, which looks the same as being at zero health.
        var ps = AiListPlayerStatus.FirstOrDefault(e => e.playerId == AIPlayerId);
        if (ps != null) {
            return ps.health;
        }
        return 0;
    }

    public int MGetPartsHP_1()
    {
        // Parts are matched by one-based partsIndex. A missing part returns 0, the same as a
        // destroyed one.
        var p1 = AiListPlayerParts.FirstOrDefault(e => e.playerId == AIPlayerId && e.partsIndex == 1);
        if(p1!=null)
        {
            return p1.curPartsHP;
        }
        return 0;
    }

    public int MGetPartsHP_2()
    {
        var p2 = AiListPlayerParts.FirstOrDefault(e => e.playerId == AIPlayerId && e.partsIndex == 2);
        if(p2!=null)
        {
            return p2.curPartsHP;
        }
        return 0;
    }

    public int MGetPartsHP_3()
    {
        var p1 = AiListPlayerParts.FirstOrDefault(e => e.playerId == AIPlayerId && e.partsIndex == 3);
        if(p1!=null)
        {
            return p1.curPartsHP;
        }
        return 0;
    }

    public int MGetPartsHP_4()
    {
        var p4 = AiListPlayerParts.FirstOrDefault(e => e.playerId == AIPlayerId && e.partsIndex == 4);
        if(p4!=null)
        {
            return p4.curPartsHP;
        }
        return 0;
    }

    public int MGetPartsHP_5()
    {
        var p5 = AiListPlayerParts.FirstOrDefault(e => e.playerId == AIPlayerId && e.partsIndex == 5);
        if(p5!=null)
        {
            return p5.curPartsHP;
        }
        return 0;
    }

    public int MGetPartsCount() 
    {
        // Counts only this monster's parts that still have HP above 0. Example: parts at 40, 0 and
        // 15 give 2.
        var p = AiListPlayerParts.FindAll(e => e.playerId == AIPlayerId && e.curPartsHP > 0);
        if (p != null) {
            return p.Count;
        }
        return 0;
    }

    public bool MGetParts_1()
    {
        // A part counts as present only while its current HP is above 0, so a missing part and a
        // destroyed part both read false.
        if(MGetPartsHP_1() > 0)
        {
            return true;
        }
        return false;
    }

    public bool MGetParts_2()
    {
        if(MGetPartsHP_2() > 0)
        {
            return true;
        }
        return false;
    }

    public bool MGetParts_3()
    {
        if(MGetPartsHP_3() > 0)
        {
            return true;
        }
        return false;
    }

    public bool MGetParts_4()
    {
        if(MGetPartsHP_4() > 0)
        {
            return true;
        }
        return false;
    }

    public bool MGetParts_5()
    {
        if(MGetPartsHP_5() > 0)
        {
            return true;
        }
        return false;
    }  

    public int MGetCastingTime(int index_oneBased) {
        // An out-of-range index turns into skill id 0, which is then looked up in l_Skill as an
        // ordinary id.
        var skillid = MGetSkillIdByIndex1to4(index_oneBased);
        var s = l_Skill.List.FirstOrDefault(x => x.Id == skillid);
        return s.CastingTime;
    }

	public int MGetSkillTargetType(int index_oneBased)
	{
        // Resolves through the same index-to-skill path as MGetCastingTime and returns the table's
        // Target value.
        var skillid = MGetSkillIdByIndex1to4(index_oneBased);
        var s = l_Skill.List.FirstOrDefault(x => x.Id == skillid);
        return s.Target;
    }

    /// <summary>
    /// Callers have already checked battle state, the critical section and skill id, and set the
    /// cooldown. This method sends the cast at once and the fire after the cast time.
    /// </summary>
    private bool MCastAndFire(long targetId, int skillid, HitType hitType, HitPoint hitPoint, int castDuration)
    {
        // Entered before the cast command and left inside the fire callback, or by
        // RemoveScheduleWithoutFire, so a second skill cannot start while this one is pending.
        castingCS.EnterCastCriticalSection();

        AISystemCEORef.AiEvtHander.CommandCastSkill(AIPlayerId, targetId, skillid, DateTime.Now, castDuration);

        // Must run before the fire is scheduled, because the fire callback checks the cancel point
        // index that this call sets.
        MSaveSkillCancelPointIndex(skillid);

        float fireSeconds = castDuration;
        // A cast time of 0 still waits 0.5 seconds before firing rather than firing at once.
        if (fireSeconds == 0) {
            fireSeconds = 0.5f;
        }
        var scheduleId = AddScheduler(fireSeconds, ()=>
        {
            // For size types 3 and 4, a cancel point index of -1 at fire time drops the fire, but
            // the critical section is still released.
            if (MonsterSizeType == 3 || MonsterSizeType == 4) {
                if (ActiveSkillCancelPointIndex == -1) {
                    castingCS.ExitCastCriticalSection();
                    return;
                }

                CResetSkillCancelPointIndex();
            }

            AISystemCEORef.AiEvtHander.CommandFireSkill(AIPlayerId, targetId, skillid, DateTime.Now, hitType, hitPoint);

            castingCS.ExitCastCriticalSection();

            // Clears every recorded schedule id once this cast has fired, so a later cancel has
            // nothing stale to remove.
            listScheduledCastId.Clear();
        });

        // Recorded so RemoveScheduleWithoutFire or RemoveScheduleForceFire can find this pending
        // fire by its schedule id.
        listScheduledCastId.Add(new ScheduledCastInfo(scheduleId, hitPoint));

        return true;
    }

	private bool MCastAndFireTargetAll(int skillid, int castDuration, HitPoint hitPoint)
	{
        castingCS.EnterCastCriticalSection();

        var listPlayerId = new List<long>();
        // Targets every non-monster battle player whose status is not dead, snapshotted now. The
        // fire reuses this list even if someone dies during the cast.
        var p = AiListBattlePlayer.FindAll(x => x.isMonster == false);
        foreach (var e in p) {
            if (AiListPlayerStatus.Find(x => x.playerId == e.playerId).isDead == false) {
                listPlayerId.Add(e.playerId);
            }
        }

        if (listPlayerId.Count == 0) {  // 때릴 놈이 없는?
            // With no living targets, the section is reset and no cast is sent. The caller's
            // cooldown has already been set.
            castingCS.Reset();
            return false;
        }

        AISystemCEORef.AiEvtHander.CommandCastSkillTargetAll(AIPlayerId, listPlayerId, skillid, DateTime.Now, castDuration);

        MSaveSkillCancelPointIndex(skillid);

        float fireSeconds = castDuration;
        if (fireSeconds == 0) {
            fireSeconds = 0.5f;
        }

        var scheduleId = AddScheduler(fireSeconds, ()=>
        {
            if (MonsterSizeType == 3 || MonsterSizeType == 4) {
                if (ActiveSkillCancelPointIndex == -1) {
                    castingCS.ExitCastCriticalSection();
                    return;
                }

                CResetSkillCancelPointIndex();
            }

            // Here the hit type is derived from the hit point when the fire runs, while
            // MCastAndFire receives it from its caller.
            var hitType = HitPointHelper.ToHitType(hitPoint);
            AISystemCEORef.AiEvtHander.CommandFireSkillTargetAll(AIPlayerId, listPlayerId, skillid, DateTime.Now, hitType, hitPoint);

            castingCS.ExitCastCriticalSection();

            listScheduledCastId.Clear();
        });

        listScheduledCastId.Add(new ScheduledCastInfo(scheduleId, hitPoint));

        return true;
	}

    /// <summary>
    /// The guards run in order: in battle, not already casting, non-zero skill. The cooldown is set
    /// before the aggro target is checked, so a missing target (0) still uses up the cooldown and
    /// sends nothing.
    /// </summary>
    public bool MActionSkillByAggro(int skillid, int castDuration, float cooltimeSec, [Optional][DefaultParameterValue(HitPoint.Body)] HitPoint hitPoint)
    {
        if (CIsOnBattle() == false) {
            return false;
        }
        // skip casting
        if (castingCS.IsCastCriticalSection) {
            return false;
        }

        if(skillid == 0) {
            return false;
        }

        endActionSkillTime = DateTime.Now.AddSeconds(cooltimeSec);
        var targetId = AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if(targetId == 0) {
            return false;
        }

        // hitPoint defaults to Body through the Optional and DefaultParameterValue attributes when
        // a caller leaves it out.
        var hitType = HitPointHelper.ToHitType(hitPoint);
        return MCastAndFire(targetId, skillid, hitType, hitPoint, castDuration);
    }

    public bool MActionSkillByAggroMiss(int skillid, int castDuration, float cooltimeSec)
    {
        if (CIsOnBattle() == false) {
            return false;
        }

        // skip casting
        if (castingCS.IsCastCriticalSection) {
            return false;
        }

        if(skillid == 0) {
            return false;
        }

        endActionSkillTime = DateTime.Now.AddSeconds(cooltimeSec);
        var targetId = AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if(targetId == 0) {
            return false;
        }

        // The same flow as MActionSkillByAggro, but the fire carries HitType.None and
        // HitPoint.None.
        return MCastAndFire(targetId, skillid, HitType.None, HitPoint.None, castDuration);
    }

    public bool MActionSkillToUser(int skillid, int NthPlayer, int castDuration, float cooltimeSec, [Optional][DefaultParameterValue(HitPoint.Body)] HitPoint hitPoint)
    {
        if (CIsOnBattle() == false) {
            return false;
        }

        // skip casting
        if (castingCS.IsCastCriticalSection) {
            return false;
        }

        if(skillid == 0) {
            return false;
        }

        endActionSkillTime = DateTime.Now.AddSeconds(cooltimeSec);

        // There is no zero-target check here: an empty slot leaves targetId at 0 and the cast
        // still goes out.
        long targetId = 0;
        var b = AiListMultiSlot.FirstOrDefault(e=>e.slotId==NthPlayer);
        if (b != null) {
            targetId = b.playerId;
        }

        var hitType = HitPointHelper.ToHitType(hitPoint);
        return MCastAndFire(targetId, skillid, hitType, hitPoint, castDuration);
    }

    public bool MActionSkillToUserMiss(int skillid, int NthPlayer, int castDuration, float cooltimeSec)
    {
        if (CIsOnBattle() == false) {
            return false;
        }

        // skip casting
        if (castingCS.IsCastCriticalSection) {
            return false;
        }

        if(skillid == 0) {
            return false;
        }

        endActionSkillTime = DateTime.Now.AddSeconds(cooltimeSec);

        long targetId = 0;
        var b = AiListMultiSlot.FirstOrDefault(e=>e.slotId==NthPlayer);
        if (b != null) {
            targetId = b.playerId;
        }

        // The slot-targeted version of the miss path; an empty slot also sends target 0.
        return MCastAndFire(targetId, skillid, HitType.None, HitPoint.None, castDuration);
    }

    public bool MActionSkillTargetAll(int skillid, int castDuration, float cooltimeSec, [Optional][DefaultParameterValue(HitPoint.Body)] HitPoint hitPoint)
    {
        if (CIsOnBattle() == false) {
            return false;
        }

        // skip casting
        if (castingCS.IsCastCriticalSection) {
            return false;
        }

        if(skillid == 0) {
            return false;
        }

        // The cooldown is set before the living-target check inside MCastAndFireTargetAll, so a
        // cast with no targets still waits out the cooldown.
        endActionSkillTime = DateTime.Now.AddSeconds(cooltimeSec);
        
        return MCastAndFireTargetAll(skillid, castDuration, hitPoint);
    }
        
    public void MActionSound(int soundid)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandPlaySound(soundid);
    }

    public void MActionSpeech(int speechidx)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandPlaySpeech(speechidx);
    }    

    public void MActionAni(string aniName, float cooltimeSec)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // MIsOnAnimation reports true until this deadline passes.
        endActionAnimationTime = DateTime.Now.AddSeconds(cooltimeSec);
        AISystemCEORef.AiEvtHander.CommandPlayAnimation(aniName);
    }

    public void MActionVibration(int targetSlotIndex, int ms) 
    {
        if (CIsOnBattle() == false) {
            return;
        }

        long targetPlayerId = 0;
        // Slot selector: 0 is the aggro target, skipped when that is 0; 1 to 4 are seat slots,
        // used only when the slot's player is also in the battle-player list; 5 sends target id 0;
        // any other value does nothing.
        switch (targetSlotIndex) {
            case 0: {
                var target = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
                if (target == 0) {
                    break;
                }
                AISystemCEORef.AiEvtHander.CommandVibrate(target, ms);
                break;
            }
            case 1:
            case 2:
            case 3:
            case 4: {
                var m = AiListMultiSlot.FirstOrDefault(e=>e.slotId==targetSlotIndex);
                if (m != null) {
                    targetPlayerId = m.playerId;
                }

                var t = AiListBattlePlayer.FirstOrDefault(e=>e.playerId==targetPlayerId);
                if (t != null) {
                    AISystemCEORef.AiEvtHander.CommandVibrate(targetPlayerId, ms);
                }
                break;
            }
            case 5: {
                AISystemCEORef.AiEvtHander.CommandVibrate(0, ms);
                break;
            }
        }
    }

    public void MActionCameraVibration(int targetSlotIndex, int subIndex)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        long targetPlayerId = 0;
        // Same slot selector as MActionVibration, routed to CommandShakeCamera.
        switch (targetSlotIndex) {
            case 0: {
                var target = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
                if (target == 0) {
                    break;
                }
                AISystemCEORef.AiEvtHander.CommandShakeCamera(target, subIndex);
                break;
            }
            case 1:
            case 2:
            case 3:
            case 4: {
                var m = AiListMultiSlot.FirstOrDefault(e=>e.slotId==targetSlotIndex);
                if (m != null) {
                    targetPlayerId = m.playerId;
                }

                var t = AiListBattlePlayer.FirstOrDefault(e=>e.playerId==targetPlayerId);
                if (t != null) {
                    AISystemCEORef.AiEvtHander.CommandShakeCamera(targetPlayerId, subIndex);
                }
                break;
            }
            case 5: {
                AISystemCEORef.AiEvtHander.CommandShakeCamera(0, subIndex);
                break;
            }
        }
    }

    private void MSaveSkillCancelPointIndex(int skillId)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // Cancel points are tracked only for size types 3 and 4; any other size returns without
        // touching ActiveSkillCancelPointIndex.
        if (MonsterSizeType != 3 && MonsterSizeType != 4) {
            return;
        }
        
        int cancelPartIndex;
        int cancelCount;
        // cancelCount is read but not used here. Every match in MFindSkillCancelInfo yields part
        // index 0, so a matched skill sets the active cancel point to 0.
        if (MFindSkillCancelInfo(skillId, out cancelCount, out cancelPartIndex)) {
            ActiveSkillCancelPointIndex = cancelPartIndex;

            // When the new cancel point sits on the active weak point, the system is told that
            // weak point disappears.
            if (ActiveWeakPointIndex == cancelPartIndex) {
                AISystemCEORef.OnDisappearWeakPointBySkillCancelPoint(ActiveWeakPointIndex);
            }
        }
    }

    private bool MFindSkillCancelInfo(int skillId, out int cancelCount, out int cancelPartIndex)
    {
        var b = AiListBattlePlayer.FirstOrDefault(e=>e.playerId==AIPlayerId);
        if (b != null) {
            // Skill1 to Skill4 are checked in order, so if one skill id appears in two slots, the
            // earlier slot's CancelCount wins.
            if (b.Monster.Skill1 == skillId) {
                cancelPartIndex = 0;
                cancelCount = b.Monster.CancelCount1;
            }
            else if (b.Monster.Skill2 == skillId) {
                cancelPartIndex = 0;
                cancelCount = b.Monster.CancelCount2;
            }
            else if (b.Monster.Skill3 == skillId) {
                cancelPartIndex = 0;
                cancelCount = b.Monster.CancelCount3;
            }
            else if (b.Monster.Skill4 == skillId) {
                cancelPartIndex = 0;
                cancelCount = b.Monster.CancelCount4;
            }
            else {
                // No match, or no battle-player entry for this AI, returns false with both outputs
                // set to 0.
                cancelCount = 0;
                cancelPartIndex = 0;
                return false;
            }
        }
        else {
            cancelCount = 0;
            cancelPartIndex = 0;
            return false;
        }

		return true;
    }

    public void MActionHUDEffect(int targetSlotIndex, int hudEffectIndex)
	{
        if (CIsOnBattle() == false) {
            return;
        }

        long targetPlayerId = 0;
        // Same slot selector as MActionVibration, routed to CommandPlayHUDEffect.
        switch (targetSlotIndex) {
            case 0: {
                var target = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
                if (target == 0) {
                    break;
                }
                AISystemCEORef.AiEvtHander.CommandPlayHUDEffect(target, hudEffectIndex);
                break;
            }
            case 1:
            case 2:
            case 3:
            case 4: {
                var m = AiListMultiSlot.FirstOrDefault(e=>e.slotId==targetSlotIndex);
                if (m != null) {
                    targetPlayerId = m.playerId;
                }

                var t = AiListBattlePlayer.FirstOrDefault(e=>e.playerId==targetPlayerId);
                if (t != null) {
                    AISystemCEORef.AiEvtHander.CommandPlayHUDEffect(targetPlayerId, hudEffectIndex);
                }
                break;
            }
            case 5: {
                AISystemCEORef.AiEvtHander.CommandPlayHUDEffect(0, hudEffectIndex);
                break;
            }
        }
	}

    public void MActionStunAnimation(int stunSec)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // A whole-second stun also holds the animation window, so MIsOnAnimation stays true for
        // its length.
        endActionAnimationTime = DateTime.Now.AddSeconds(stunSec);
        AISystemCEORef.AiEvtHander.CommandPlayStunAction(AIPlayerId, stunSec);
    }

    public void MActionChangeSkyBox(int phaseIndex)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandChangeSkyBox(phaseIndex);
    }

    public void MActionSpeed(int percent)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandChangeMonsterSpeed(AIPlayerId, percent);
    }

    public void MActionAngryAnimation(float cooltimeSec)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // Holds the animation window for cooltimeSec while the angry action plays.
        endActionAnimationTime = DateTime.Now.AddSeconds(cooltimeSec);
        AISystemCEORef.AiEvtHander.CommandPlayAngryAction(AIPlayerId);
    }

    public void MActionGiveBuff(int buffId)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // Self-buff: the monster is both source and target, so the 0 check only guards an unset
        // AIPlayerId.
        var fromId = AIPlayerId;
        var targetId = AIPlayerId;
        if (targetId == 0){
            return;
        }

        // The value 100 and HitPoint.Body are passed as fixed arguments.
        AISystemCEORef.AiEvtHander.CommandGiveBuff(fromId, targetId, buffId, 100, HitPoint.Body);
    }

    public void MActionRemoveBuffById(int buffId)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // Removes the buff from the monster itself, by id.
        var fromId = AIPlayerId;
        var targetId = AIPlayerId;
        if (targetId == 0){
            return;
        }

        AISystemCEORef.AiEvtHander.CommandRemoveBuffById(fromId, targetId, buffId);
    }

    public void MActionRemoveBuffByType(int buffType)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        // Removes buffs from the monster itself, by type.
        var fromId = AIPlayerId;
        var targetId = AIPlayerId;
        if (targetId == 0){
            return;
        }

        AISystemCEORef.AiEvtHander.CommandRemoveBuffByType(fromId, targetId, buffType);
    }

    public void MActionCharacterGiveBuffBySlotId(int buffId, int NthPlayer)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        var fromId = AIPlayerId;
        long targetId = 0;
        // When no slot matches NthPlayer, this falls back to the aggro target, which is not
        // checked for 0.
        var b = AiListMultiSlot.FirstOrDefault(e=>e.slotId==NthPlayer);
        if (b != null) {
            targetId = b.playerId;
        }
        else {
            targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        }

        AISystemCEORef.AiEvtHander.CommandGiveBuff(fromId, targetId, buffId, 100, HitPoint.Body);
    }


    public void MActionCharacterGiveBuffByPlayerId(int buffId, long targetId)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        var fromId = AIPlayerId;
        // Only rejects player id 0; it does not check whether the target is alive or seated.
        if (targetId == 0){
            return;
        }

        AISystemCEORef.AiEvtHander.CommandGiveBuff(fromId, targetId, buffId, 100, HitPoint.Body);
    }

    public void MActionTargetCharacterGiveBuff(int buffId)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        var fromId = AIPlayerId;
        // Buffs the current aggro target and does nothing when there is none (0).
        long targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (targetId == 0) {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandGiveBuff(fromId, targetId, buffId, 100, HitPoint.Body);
    }

    public void MActionCharacterRemoveBuffBySlotId(int buffId, int NthPlayer)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        var fromId = AIPlayerId;
        long targetId = 0;
        // Uses the same fallback as the give-by-slot method: no matching slot means the aggro
        // target.
        var b = AiListMultiSlot.FirstOrDefault(e=>e.slotId==NthPlayer);
        if (b != null) {
            targetId = b.playerId;
        }
        else {
            targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        }

        AISystemCEORef.AiEvtHander.CommandRemoveBuffById(fromId, targetId, buffId);
    }

    public void MActionCharacterRemoveBuffByType(int buffType, int NthPlayer)
    {
        if (CIsOnBattle() == false) {
            return;
        }

        var fromId = AIPlayerId;
        long targetId = 0;
        // Unlike the buff-by-slot methods, a missing slot returns here instead of falling back to
        // the aggro target.
        var b = AiListMultiSlot.FirstOrDefault(e=>e.slotId==NthPlayer);
        if (b != null) {
            targetId = b.playerId;
        }
        else {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandRemoveBuffByType(fromId, targetId, buffType);
    }

    public bool MCheckCharacterBuff(int buffId, int NthPlayer)
    {
        long targetId = 0;
        // An empty slot returns false. None of the buff checks require CIsOnBattle.
        var b = AiListMultiSlot.FirstOrDefault(e=>e.slotId==NthPlayer);
        if (b != null) {
            targetId = b.playerId;
        }
        else {
            return false;
        }

        return IsBuffInProgress(targetId, buffId);
    }

    public bool MCheckTargetBuff(int buffId)
    {
        // Passes the aggro target straight through, even when it is 0.
        long targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        return IsBuffInProgress(targetId, buffId);
    }

    public bool MCheckMonsterBuff(int buffId)
    {
        long targetId = AIPlayerId;
        return IsBuffInProgress(targetId, buffId);
    }

    /// <summary>
    /// Cancels every recorded cast fire without running it, then releases the critical section.
    /// Exiting here is required because the dropped fire callback would otherwise have been the one
    /// to exit it.
    /// </summary>
    private void RemoveScheduleWithoutFire(float waitingSec)
    {
        AddScheduler(waitingSec, ()=>
        {
            foreach (var ci in listScheduledCastId) {
                Singleton<TimeScheduler>.I.WithoutFireAndRemoveSchedule((int)ci.schduleId);
            }

            listScheduledCastId.Clear();

            castingCS.ExitCastCriticalSection();
        });
    }

    private void RemoveScheduleForceFire(float waitingSec)
    {
        // Runs the recorded fires immediately instead of dropping them. Unlike the without-fire
        // variant, it does not exit the cast critical section itself.
        AddScheduler(waitingSec, ()=>
        {
            foreach (var ci in listScheduledCastId) {
                Singleton<TimeScheduler>.I.ForceFireAndRemoveSchedule((int)ci.schduleId);
            }

            listScheduledCastId.Clear();
        });
    }

    public override void InternalCallbackHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
    {
        // Base handling runs first; this override only adds the cancel-point reaction.
        base.InternalCallbackHitTarget(firedSkill, firedParts);

        if (firedParts == null) {
            return;
        }

        // Reacts only to a hit on a skill cancel point whose remaining cancel count has reached 0.
        // The new cooldown replaces the one set when the skill was cast.
        if (firedParts.hitPoint == HitPoint.SkillCancelPoint && firedParts.curCancelCount == 0) {
            // 히트(데미지) 처리 후 delay를 주기 전, 진행 중인 펑션을 모두 제거합니다.
            endActionSkillTime = DateTime.Now.AddSeconds(delayTimeAfterCancelSkill);
            RemoveScheduleWithoutFire(0.0f);
        }
    }
}
