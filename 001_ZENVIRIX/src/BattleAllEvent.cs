using System;
using System.Collections.Generic;

/// <summary>
/// The battle's events, for whoever listens in: the AI system, the battle UI, the in-game
/// missions. The battle controller fires them as the battle server's notifications arrive
/// (FireEvt*); a listener adds itself with += and takes itself off with -=. The events that
/// nothing fires (all dead, parts destroyed, skill cancel, skill cancel and weak points shown)
/// stay silent.
/// </summary>
public static class BattleAllEvent
{
	/// <summary>
	/// Shared by the skill-cancel and weak-point events. Its parameters are those of the
	/// breakable-parts event without the second parts argument, weakPoint.
	/// </summary>
	public delegate void FireSkillPartsHandler(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill skill);

	/// <summary>
	/// Being static, these events keep each listener referenced until it takes itself off with -=
	/// or the event is cleared.
	/// </summary>
	public static event Action EvtBattleStart;
	public static event Action EvtBattleEnd;
	public static event Action EvtDestroyAI;
	/// <summary>
	/// The type carries no parameter names; listeners get the arguments in FireEvtPlayerDie's
	/// order: source, target, revivable, gold revive count, gold bar revive count.
	/// </summary>
	public static event Action<long, long, bool, int, int> EvtPlayerDie;
	public static event Action<BattleRevivalResult> EvtPlayerRevival;
	public static event Action EvtPlayerAllDead;
	public static event Action<long, HitPoint, BreakablePartsStatus> EvtPartsDestroy;
	public static event Action<long, long> EvtSkillCancel;
	public static event Action EvtSkillCancelPointCreate;
	public static event Action EvtSkillCancelPointVanish;
	public static event Action EvtWeakPointCreate;

	public static event Action<c_BattleFiredSkill, c_BattleFiredParts> EvtHit;
	public static event Action<c_BattleFiredSkill> EvtBeforeFire;
	/// <summary>
	/// The int is the slot id, not a skill id, and the last argument is the item, typed as a player
	/// skill.
	/// </summary>
	public static event Action<long, long, int, DateTime, c_BattlePlayerStatus, c_BattleFiredSkill, c_BattlePlayerSkill> EvtUseItem;

	/// <summary>
	/// These Action types carry no parameter names; each follows the parameter order of its
	/// FireEvtOn* method, so keep both in step when adding or moving an argument.
	/// </summary>
	public static event Action<long, long, int, DateTime, int, HitPoint, int, HitType, c_BattlePlayerStatus, c_BattleFiredSkill, c_BattlePlayerSkill> EvtFireSkillNonParts;
	public static event Action<long, long, int, DateTime, int, HitPoint, int, HitType, c_BattlePlayerStatus, c_BattlePlayerParts, c_BattleFiredSkill, c_BattleFiredParts, c_BattlePlayerParts, c_BattlePlayerSkill> EvtFireSkillPveBreakableParts;
	public static event FireSkillPartsHandler EvtFireSkillPveSkillCancel;
	public static event FireSkillPartsHandler EvtFireSkillPveWeakPoint;
	public static event Action<long, long, int, DateTime, int, HitPoint, int, HitType, c_BattlePlayerStatus, c_BattlePlayerPvpWeakPoint, c_BattleFiredSkill, c_BattlePlayerSkill> EvtFireSkillPvpWeakPoint;
	public static event Action<long, long, int, DateTime, HitPoint, HitType, c_BattlePlayerStatus, c_BattleFiredSkill> EvtFireSkillM2HTargetOne;
	/// <summary>
	/// Listeners receive the caller's own lists, so a change one listener makes is seen by the
	/// listeners after it and by the caller.
	/// </summary>
	public static event Action<long, List<long>, int, DateTime, HitPoint, HitType, List<c_BattlePlayerStatus>, List<c_BattleFiredSkill>> EvtFireSkillM2HTargetAll;
	public static event Action<long, long, int, SkillStatus, c_BattlePlayerStatus, c_BattleFiredBuff> EvtFireBuff;

	public static void FireEvtBattleStart()
	{
		// With no listener this does nothing. Listeners run on the calling thread in the order
		// they were added; one that throws stops the rest, and the exception reaches the caller.
		if (EvtBattleStart != null) EvtBattleStart();
	}

	public static void FireEvtBattleEnd()
	{
		if (EvtBattleEnd != null) EvtBattleEnd();
	}

	public static void FireEvtDestroyAI()
	{
		if (EvtDestroyAI != null) EvtDestroyAI();
	}

	public static void FireEvtPlayerDie(long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
	{
		if (EvtPlayerDie != null) EvtPlayerDie(sourceId, targetId, revivable, goldReviveCount, goldBarReviveCount);
	}

	public static void FireEvtPlayerRevival(BattleRevivalResult result)
	{
		if (EvtPlayerRevival != null) EvtPlayerRevival(result);
	}

	public static void FireEvtHit(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
	{
		if (EvtHit != null) EvtHit(firedSkill, firedParts);
	}

	public static void FireEvtBeforeFire(c_BattleFiredSkill firedSkill)
	{
		if (EvtBeforeFire != null) EvtBeforeFire(firedSkill);
	}

	/// <summary>
	/// Takes every listener off EvtHit (the in-game mission ends).
	/// </summary>
	public static void RemoveFireEvtHit()
	{
		// A listener taken off here must add itself again with += to hear hits later.
		EvtHit = null;
	}

	/// <summary>
	/// Takes every listener off EvtBeforeFire, whoever added it, not only the caller's.
	/// </summary>
	public static void RemoveFireEvtBeforeFire()
	{
		EvtBeforeFire = null;
	}

	public static void FireEvtUseItem(long sourceId, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{
		if (EvtUseItem != null) EvtUseItem(sourceId, targetId, slotId, useTime, playerStatus, firedSkill, playerItem);
	}

	public static void FireEvtOnFireSkillNonParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill skill)
	{
		if (EvtFireSkillNonParts != null) EvtFireSkillNonParts(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, firedSkill, skill);
	}

	public static void FireEvtOnFireSkillPveBreakableParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts weakPoint, c_BattlePlayerSkill skill)
	{
		if (EvtFireSkillPveBreakableParts != null) EvtFireSkillPveBreakableParts(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, weakPoint, skill);
	}

	public static void FireEvtOnFireSkillPveSkillCancel(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill skill)
	{
		if (EvtFireSkillPveSkillCancel != null) EvtFireSkillPveSkillCancel(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, skill);
	}

	public static void FireEvtOnFireSkillPveWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill skill)
	{
		if (EvtFireSkillPveWeakPoint != null) EvtFireSkillPveWeakPoint(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, skill);
	}

	public static void FireEvtOnFireSkillPvpWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill skill)
	{
		if (EvtFireSkillPvpWeakPoint != null) EvtFireSkillPvpWeakPoint(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, weakPoint, firedSkill, skill);
	}

	public static void FireEvtOnFireSkillM2HTargetOne(long sourceId, long targetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
	{
		if (EvtFireSkillM2HTargetOne != null) EvtFireSkillM2HTargetOne(sourceId, targetId, skillId, fireTime, hitPoint, hitType, playerStatus, firedSkill);
	}

	public static void FireEvtOnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill)
	{
		if (EvtFireSkillM2HTargetAll != null) EvtFireSkillM2HTargetAll(sourceId, listTargetId, skillId, fireTime, hitPoint, hitType, listPlayerStatus, listFiredSkill);
	}

	public static void FireEvtOnFireBuff(long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff)
	{
		if (EvtFireBuff != null) EvtFireBuff(sourceId, targetId, buffId, skillStatus, playerStatus, firedBuff);
	}
}
