/*
 * Gives every AISystemCEO member it overrides an empty body, so each call is accepted and nothing
 * happens. Unlike AISystemCEOImpl it takes no notify handler, creates no aggro system or
 * behaviour, and never subscribes to BattleAllEvent. OnDestroyAI therefore has nothing to undo and
 * no teardown order applies. Any battle event or aggro value passed in is dropped, and no method
 * returns data or calls another.
 */
using System;
using System.Collections.Generic;


// AI의 Event 처리를 담당하는 인터페이스 객체.
public class AISystemCEONotImpl : AISystemCEO
{
	/// <summary>
	/// There is no state to set up.
	/// </summary>
	public AISystemCEONotImpl()
	{
	}

	/// <summary>
	/// The script name and every list are ignored, so no behaviour type is resolved or created and
	/// no later call has an instance to reach.
	/// </summary>
	public override void CreateAISystem(string aiScriptName,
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
			                   			List<vv_Accuracy> listPlayerAccuracy)
	{}
	/// <summary>
	/// Battle start and end record nothing here: no start time is kept, no battle flag is set and
	/// no aggro is initialized.
	/// </summary>
	public override void OnBattleStart(){}
	public override void OnBattleEnd(){}
	public override void OnBattlePlayerDisconnected(long playerId){}
	/// <summary>
	/// No subscriptions were made, so there is nothing to remove.
	/// </summary>
	public override void OnDestroyAI(){}

	public override void OnUseItem(long sourceId, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{}
	public override void OnUseItemAll(long sourceId, List<long> listTargetId, int slotId, DateTime useTime, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill, List<c_BattlePlayerSkill> listPlayerItem)
	{}
	/// <summary>
	/// Deaths are not classified or passed to any aggro system.
	/// </summary>
	public override void OnPlayerDie(long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
	{}
	public override void OnPartsDestroy(long userIndex, HitPoint parts, BreakablePartsStatus status){}
	public override void OnSkillCancel(long userIndex, long skillIndex){}
	public override void OnDisappearWeakPointBySkillCancelPoint(int disappearIndex){}
	public override void OnChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList){}

	public override void OnPlayerRevival(BattleRevivalResult result){}
	public override void OnPlayerAllDead(){}
	
	/// <summary>
	/// Aggro points are discarded, since no aggro system exists to collect them.
	/// </summary>
	public override void CollectAggroPoint(long userid, AggroSystem.AggroType aggrotype, int hp_dam, int shield_dam){}
	
	// 2013.10.10 연출팀 스킬캔슬 연출 연결
	public override void OnSkillCancelPointCreate(){}
	public override void OnSkillCancelPointVanish(){}
	public override void OnWeakPointCreate(){}

	/// <summary>
	/// The fire-skill overrides keep the base parameter lists exactly, including the trailing skill
	/// argument, so that they still override. Every one is empty.
	/// </summary>
	public override void OnFireSkillNonParts(long sourceId, long targetId, int skillId, 
										 DateTime fireTime, int extraPullTime, 
										 HitPoint hitPoint, int colliderId, HitType hitType,
									 	 c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill,
									 	 c_BattlePlayerSkill item)
	{}

	public override void OnFireSkillPveBreakableParts(long sourceId, long targetId, int skillId, 
												  DateTime fireTime, int extraPullTime, 
												  HitPoint hitPoint, int colliderId, HitType hitType,
											 	  c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, 
											 	  c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
											 	  c_BattlePlayerParts weakPoint,
											 	  c_BattlePlayerSkill item)
	{}

	public override void OnFireSkillPveSkillCancel(long sourceId, long targetId, int skillId, 
											   DateTime fireTime, int extraPullTime, 
											   HitPoint hitPoint, int colliderId, HitType hitType,
										 	   c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, 
										 	   c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
										 	   c_BattlePlayerSkill item)
	{}

	public override void OnFireSkillPveWeakPoint(long sourceId, long targetId, int skillId, 
											 DateTime fireTime, int extraPullTime, 
											 HitPoint hitPoint, int colliderId, HitType hitType,
										 	 c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, 
										 	 c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
										 	 c_BattlePlayerSkill item)
	{}

	public override void OnFireSkillPvpWeakPoint(long sourceId, long targetId, int skillId, 
											 DateTime fireTime, int extraPullTime, 
											 HitPoint hitPoint, int colliderId, HitType hitType,
									 	 	 c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, 
									 	 	 c_BattleFiredSkill firedSkill, c_BattlePlayerSkill item)
	{}

	/// <summary>
	/// The M2H variants likewise drop the target, hit point, hit type and status.
	/// </summary>
	public override void OnFireSkillM2HTargetOne(long sourceId, long targetId, int skillId,
											 DateTime fireTime,
											 HitPoint hitPoint, HitType hitType,
											 c_BattlePlayerStatus playerStatus, 
											 c_BattleFiredSkill firedSkill)
	{}

	public override void OnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId, int skillId,
											 DateTime fireTime,
											 HitPoint hitPoint, HitType hitType,
											 List<c_BattlePlayerStatus> listPlayerStatus, 
											 List<c_BattleFiredSkill> listFiredSkill)
	{}

	/// <summary>
	/// Buff events are dropped, shield breaks included.
	/// </summary>
	public override void OnFireBuff(long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff)
	{}
	/// <summary>
	/// Neither hit path forwards anything, so OnHitLocal does not reach OnHitTarget here.
	/// </summary>
	public override void OnHitLocal(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts){}
	public override void OnHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts){}

	/// <summary>
	/// The presentation, cast and buff hooks are empty, as in AISystemCEOImpl.
	/// </summary>
	public override void OnStart(){}
	public override void OnLoadSkill(long sourceId, int skillId){}
	public override void OnCastSkill(long sourceId, long targetId, int skillId, DateTime castTime, int castDuration){}
	public override void OnCastSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration){}
	public override void OnGiveBuff(long sourceId, long targetId, int buffId, HitPoint hitPoint){}
	public override void OnRemoveBuffById(long sourceId, long targetId, int buffId){}
	public override void OnRemoveBuffByType(long sourceId, long targetId, int buffType){}
	public override void OnNotifyPvpSkillCancel(long sourceId, long targetId, int skillId){}

	/// <summary>
	/// Kill notifications are dropped instead of going through OnPlayerDie.
	/// </summary>
	public override void OnBattlePlayerKilled(long skillInstanceId, long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount){}
}
