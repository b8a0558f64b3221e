/*
 * Passes battle events on to one scripted AI behaviour. The constructor subscribes its handlers to
 * the static BattleAllEvent events, and CreateAISystem builds the behaviour class from its name
 * through reflection. Each handler then forwards its event to that instance. Most handlers first
 * call the behaviour's InternalCallback method, which updates its state, and then the matching
 * Callback method that the script reacts to. An AggroSystem owned by this object is initialized at
 * battle start and is told about deaths, revivals, disconnects and collected damage. OnDestroyAI
 * removes the subscriptions; until then the static events keep calling this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;


// AI의 Event 처리를 담당하는 인터페이스 객체.
public class AISystemCEOImpl : AISystemCEO
{

	/// <summary>
	/// Order matters: the notify handler and the aggro system are set before the handlers are
	/// subscribed, so no subscribed handler can run while AggroSystemCtrl is still unset.
	/// </summary>
	public AISystemCEOImpl(IAINotifyHandler aiEventHandler)
	{
		this.AiEvtHander = aiEventHandler;

		AggroSystemCtrl = new AggroSystem(this);

		RegisterBattleEvent();
	}

	// 전투 이벤트 등록
	protected void RegisterBattleEvent()
	{
		// These are static events, so the subscriptions outlive any single battle. Each one has a
		// matching removal in UnRegisterBattleEvent, and the two lists must stay in step or a
		// handler keeps firing after the AI is destroyed.
		BattleAllEvent.EvtBattleStart	+= OnBattleStart;
		BattleAllEvent.EvtBattleEnd		+= OnBattleEnd;
		BattleAllEvent.EvtPlayerDie		+= OnPlayerDie;
		BattleAllEvent.EvtPartsDestroy	+= OnPartsDestroy;
		BattleAllEvent.EvtSkillCancel	+= OnSkillCancel;
		BattleAllEvent.EvtDestroyAI		+= OnDestroyAI;

		BattleAllEvent.EvtPlayerRevival	+= OnPlayerRevival;
		BattleAllEvent.EvtPlayerAllDead += OnPlayerAllDead;

		// Hit events go through OnHitLocal, which hands them to OnHitTarget.
		BattleAllEvent.EvtHit			+= OnHitLocal;

		BattleAllEvent.EvtFireSkillNonParts				+= OnFireSkillNonParts;
		BattleAllEvent.EvtFireSkillPveBreakableParts	+= OnFireSkillPveBreakableParts;
		BattleAllEvent.EvtFireSkillPveSkillCancel		+= OnFireSkillPveSkillCancel;
		BattleAllEvent.EvtFireSkillPveWeakPoint			+= OnFireSkillPveWeakPoint;
		BattleAllEvent.EvtFireSkillPvpWeakPoint			+= OnFireSkillPvpWeakPoint;
		BattleAllEvent.EvtFireSkillM2HTargetOne			+= OnFireSkillM2HTargetOne;
		BattleAllEvent.EvtFireSkillM2HTargetAll			+= OnFireSkillM2HTargetAll;
		BattleAllEvent.EvtSkillCancelPointCreate		+= OnSkillCancelPointCreate;
		BattleAllEvent.EvtSkillCancelPointVanish		+= OnSkillCancelPointVanish;
		BattleAllEvent.EvtWeakPointCreate               += OnWeakPointCreate;
		BattleAllEvent.EvtFireBuff						+= OnFireBuff;
	}

	/// <summary>
	/// Mirrors RegisterBattleEvent line for line. In this class only OnDestroyAI calls it.
	/// </summary>
	protected void UnRegisterBattleEvent()
	{
		BattleAllEvent.EvtBattleStart	-= OnBattleStart;
		BattleAllEvent.EvtBattleEnd		-= OnBattleEnd;
		BattleAllEvent.EvtPlayerDie		-= OnPlayerDie;
		BattleAllEvent.EvtPartsDestroy	-= OnPartsDestroy;
		BattleAllEvent.EvtSkillCancel	-= OnSkillCancel;
		BattleAllEvent.EvtDestroyAI		-= OnDestroyAI;

		BattleAllEvent.EvtPlayerRevival	-= OnPlayerRevival;
		BattleAllEvent.EvtPlayerAllDead -= OnPlayerAllDead;

		BattleAllEvent.EvtHit			-= OnHitLocal;

		BattleAllEvent.EvtFireSkillNonParts				-= OnFireSkillNonParts;
		BattleAllEvent.EvtFireSkillPveBreakableParts	-= OnFireSkillPveBreakableParts;
		BattleAllEvent.EvtFireSkillPveSkillCancel		-= OnFireSkillPveSkillCancel;
		BattleAllEvent.EvtFireSkillPveWeakPoint			-= OnFireSkillPveWeakPoint;
		BattleAllEvent.EvtFireSkillPvpWeakPoint			-= OnFireSkillPvpWeakPoint;
		BattleAllEvent.EvtFireSkillM2HTargetOne			-= OnFireSkillM2HTargetOne;
		BattleAllEvent.EvtFireSkillM2HTargetAll			-= OnFireSkillM2HTargetAll;
		BattleAllEvent.EvtSkillCancelPointCreate		-= OnSkillCancelPointCreate;
		BattleAllEvent.EvtSkillCancelPointVanish		-= OnSkillCancelPointVanish;
		BattleAllEvent.EvtWeakPointCreate               -= OnWeakPointCreate;
		BattleAllEvent.EvtFireBuff						-= OnFireBuff;
	}

	/// <summary>
	/// aiScriptName must be a name that Type.GetType can resolve: a plain name finds only types in
	/// the calling assembly or the core library, and other types need an assembly-qualified name.
	/// If the type is not found, the method returns and AIBehaviourInst is left as it was.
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
	{
		AIBaseBehaviour aiBehaviour = null;

		Type behaviourScript = System.Type.GetType(aiScriptName);
		if (behaviourScript != null)
		{
			// Activator.CreateInstance needs a public parameterless constructor. Initialize then
			// receives every battle list together with this object.
			aiBehaviour = Activator.CreateInstance(behaviourScript) as AIBaseBehaviour;

			aiBehaviour.Initialize(playerId,
								   modeId,
			                 	   listMultiSlot,
								   listBattlePlayer,
								   listPlayerParts,
			                  	   listPlayerStatus,
			                  	   listPlayerWeapon,
			                  	   listPlayerAbility,
			                  	   listPlayerSkill,
			                   	   listPlayerItem,
			                 	   listPlayerAccuracy,
			                  	   this);

			// The behaviour is stored only after Initialize has run, so handlers never reach a
			// behaviour that is only partly set up.
			AIBehaviourInst = aiBehaviour;
		}
		else
		{
			return;
		}
	}

	/// <summary>
	/// Records the start time from the local clock, marks the battle active and initializes aggro
	/// before either behaviour callback runs, so the script starts against fresh aggro state.
	/// </summary>
	public override void OnBattleStart()
	{
		this.battleStartTime = DateTime.Now;
		IsOnBattle = true;
		AggroSystemCtrl.Initialize();

		AIBehaviourInst.InternalCallbackBattleStart();
		AIBehaviourInst.OnBattleStart();
	}

	/// <summary>
	/// Both end callbacks run before the instance is cleared. After that AIBehaviourInst stays null
	/// until CreateAISystem runs again, while the event subscriptions stay in place.
	/// </summary>
	public override void OnBattleEnd()
	{
		IsOnBattle = false;

		AIBehaviourInst.InternalCallbackBattleEnd();
		AIBehaviourInst.OnBattleEnd();
        AIBehaviourInst = null;
	}

	/// <summary>
	/// Only the aggro system is told, and the behaviour gets no callback. This handler is not
	/// subscribed to BattleAllEvent, so it runs only when it is called directly.
	/// </summary>
	public override void OnBattlePlayerDisconnected(long playerId)
	{
		AggroSystemCtrl.OnBattlePlayerDisconnected(playerId);
	}

	/// <summary>
	/// Clears the behaviour and removes every subscription made by the constructor, so battle
	/// events no longer reach this object.
	/// </summary>
	public override void OnDestroyAI()
	{
		AIBehaviourInst = null;
		UnRegisterBattleEvent();
	}

	// 어그로 수치계산
	public override void CollectAggroPoint(long userid, AggroSystem.AggroType aggrotype, int hp_dam, int shield_dam)
	{
        // Damage arrives split into HP and shield parts, and the aggro system handles it according
        // to aggrotype.
        AggroSystemCtrl.AddAggroPointByType(userid, aggrotype, hp_dam, shield_dam);
	}

	/// <summary>
	/// The internal callback gets the full item data, while the script callback gets only a skill
	/// id. That id comes from the first entry in the behaviour's skill list whose playerId and
	/// slotId match; for example, user 7 using slot 2 picks the entry with playerId 7 and slotId 2.
	/// </summary>
	public override void OnUseItem(long userIndex, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{
		AIBehaviourInst.InternalCallbackUseItem(userIndex, targetId, slotId, useTime, playerStatus, firedSkill, playerItem);

		c_BattlePlayerSkill item = AIBehaviourInst.AiListPlayerSkill.FirstOrDefault(e => e.playerId == userIndex && e.slotId == slotId);
		AIBehaviourInst.CallbackUseItem(userIndex, targetId, slotId, item.skillId, useTime);
	}

	/// <summary>
	/// Works like OnUseItem, but the skill is looked up by sourceId and the script receives the
	/// whole target list.
	/// </summary>
	public override void OnUseItemAll(long sourceId, List<long> listTargetId, int slotId, DateTime useTime, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill, List<c_BattlePlayerSkill> listPlayerItem)
	{
		AIBehaviourInst.InternalCallbackUseItemAll(sourceId, listTargetId, slotId, useTime, listPlayerStatus, listFiredSkill, listPlayerItem);

		c_BattlePlayerSkill item = AIBehaviourInst.AiListPlayerSkill.FirstOrDefault(e => e.playerId == sourceId && e.slotId == slotId);
		AIBehaviourInst.CallbackUseItemAll(sourceId, listTargetId, slotId, item.skillId, useTime);
	}

	/// <summary>
	/// The internal callback runs first, then the aggro system is told of the death, then exactly
	/// one script callback follows. The target is checked as a monster, then a raid bot, then a PvP
	/// bot, and anything else counts as a character, so an id that passes more than one check takes
	/// the first.
	/// </summary>
	public override void OnPlayerDie(long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
	{
		AIBehaviourInst.InternalCallbackPlayerKilled(sourceId, targetId, revivable, goldReviveCount, goldBarReviveCount);

		AggroSystemCtrl.OnPlayerDead(targetId);

		if ( AIBehaviourInst.CIsMonster(targetId) == true )
		{
			AIBehaviourInst.CallbackMonsterDie(targetId);
		}
		else if ( AIBehaviourInst.CIsRaidBot(targetId) == true )
		{
			AIBehaviourInst.CallbackRaidBotDie(targetId);
		}
		else if ( AIBehaviourInst.CIsPvpBot(targetId) == true )
		{
			AIBehaviourInst.CallbackPvpBotDie(targetId);
		}
		else
		{
			AIBehaviourInst.CallbackCharacterDie(targetId);
		}
	}

	/// <summary>
	/// Reached both from the static event and from OnFireSkillPveBreakableParts. Only the script
	/// callback runs here, with no internal state update.
	/// </summary>
	public override void OnPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
		AIBehaviourInst.CallbackPartsDestroy(sourceId, parts, status);
	}

	/// <summary>
	/// Also reached from OnFireSkillPveSkillCancel, with the skill id widened into skillIndex.
	/// Internal state is always updated before the script is notified.
	/// </summary>
	public override void OnSkillCancel(long sourceId, long skillIndex)
	{
		AIBehaviourInst.InternalCallbackSkillCancel(sourceId, skillIndex);
		AIBehaviourInst.CallbackSkillCancel(sourceId, skillIndex);
	}

	/// <summary>
	/// Not subscribed here, and only the script callback runs.
	/// </summary>
	public override void OnDisappearWeakPointBySkillCancelPoint(int disappearIndex)
	{
		AIBehaviourInst.CallbackDisappearWeakPointBySkillCancelPoint(disappearIndex);
	}

	/// <summary>
	/// Internal state takes the new slot list before the script sees it. This handler is not
	/// subscribed here.
	/// </summary>
	public override void OnChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
	{
		AIBehaviourInst.InternalCallbackChangeMultiSlot(multiSlotList);
		AIBehaviourInst.CallbackChangeMultiSlot(multiSlotList);
	}

    /// <summary>
    /// Aggro is updated first, then internal state. The script receives only result.SourceId.
    /// </summary>
    public override void OnPlayerRevival(BattleRevivalResult result)
	{
		AggroSystemCtrl.OnPlayerRevival(result);
		AIBehaviourInst.InternalCallbackPlayerRevival(result);
		AIBehaviourInst.CallbackPlayerRevival(result.SourceId);
	}

	/// <summary>
	/// Aggro is told before the script. This event has no internal callback.
	/// </summary>
	public override void OnPlayerAllDead()
	{
		AggroSystemCtrl.OnPlayerAllDead();
		AIBehaviourInst.CallbackPlayerAllDead();
	}

	/// <summary>
	/// The cancel-point create and vanish events and the weak-point create event carry no data.
	/// Each refreshes internal state and then notifies the script.
	/// </summary>
	public override void OnSkillCancelPointCreate()
	{
		AIBehaviourInst.InternalCallbackSkillCancelPointCreate();
		AIBehaviourInst.CallbackSkillCancelCreate();
	}

	public override void OnSkillCancelPointVanish()
	{
		AIBehaviourInst.InternalCallbackSkillCancelPointVanish();
		AIBehaviourInst.CallbackSkillCancelVanish();
	}

	public override void OnWeakPointCreate()
	{
		AIBehaviourInst.InternalCallbackWeakPointCreate();
		AIBehaviourInst.CallbackWeakPointCreate();
	}

	/// <summary>
	/// All five of these fire-skill handlers report the shot to the script through
	/// CallbackSkillArrow, using firedSkill.skillInstanceId. The two M2H handlers do not.
	/// </summary>
	public override void OnFireSkillNonParts(long sourceId, long targetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill skill)
	{
		AIBehaviourInst.InternalCallbackFireSkillNonParts(sourceId, targetId, skillId, fireTime, extraPullTime, colliderId, playerStatus, firedSkill);

		AIBehaviourInst.CallbackSkillArrow(sourceId, skillId, firedSkill.skillInstanceId);
	}

	/// <summary>
	/// After the shot callbacks, a broken part also raises OnPartsDestroy with the part's own hit
	/// point and status, so the script sees the arrow before the destruction.
	/// </summary>
	public override void OnFireSkillPveBreakableParts(long sourceId, long targetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts weakPoint, c_BattlePlayerSkill skill)
	{
		AIBehaviourInst.InternalCallbackFireSkillPveBreakableParts(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts);
		AIBehaviourInst.CallbackSkillArrow(sourceId, skillId, firedSkill.skillInstanceId);

		if (firedParts.isPartsBroken == true)
		{
			OnPartsDestroy(sourceId, firedParts.hitPoint, firedParts.curPartsStatus);
		}
	}

	/// <summary>
	/// When the shot cancelled a skill, OnSkillCancel runs with skillId, so the cancel is handled
	/// exactly like the BattleAllEvent cancel event.
	/// </summary>
	public override void OnFireSkillPveSkillCancel(long sourceId, long targetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill skill)
	{
		AIBehaviourInst.InternalCallbackFireSkillPveSkillCancel(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts);
		AIBehaviourInst.CallbackSkillArrow(sourceId, skillId, firedSkill.skillInstanceId);

		if (firedParts.isSkillCancel == true)
		{
			OnSkillCancel(sourceId, skillId);
		}
	}

	public override void OnFireSkillPveWeakPoint(long sourceId, long targetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill skill)
	{
		AIBehaviourInst.InternalCallbackFireSkillPveWeakPoint(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts);
		AIBehaviourInst.CallbackSkillArrow(sourceId, skillId, firedSkill.skillInstanceId);
	}

	/// <summary>
	/// The PvP variant hands the whole fired skill and the weak point to the internal callback
	/// instead of separate source and target ids.
	/// </summary>
	public override void OnFireSkillPvpWeakPoint(long sourceId, long targetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill skill)
	{
		AIBehaviourInst.InternalCallbackFireSkillPvpWeakPoint(firedSkill, fireTime, extraPullTime, colliderId, playerStatus, weakPoint);
		AIBehaviourInst.CallbackSkillArrow(sourceId, skillId, firedSkill.skillInstanceId);
	}

	/// <summary>
	/// These handlers give the script the hit point, hit type and status directly and skip
	/// CallbackSkillArrow.
	/// </summary>
	public override void OnFireSkillM2HTargetOne(long sourceId, long targetId, int skillId, System.DateTime fireTime, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
	{
		AIBehaviourInst.InternalCallbackFireSkillM2HTargetOne(sourceId, targetId, skillId, fireTime, hitPoint, hitType, playerStatus);
		AIBehaviourInst.CallbackFireM2HTargetOne(sourceId, targetId, skillId, hitPoint, hitType, playerStatus);
	}

	/// <summary>
	/// The target list and the status list go to both callbacks unchanged.
	/// </summary>
	public override void OnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, System.DateTime fireTime, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill)
	{
		AIBehaviourInst.InternalCallbackFireSkillM2HTargetAll(sourceId, listTargetId, skillId, fireTime, hitPoint, hitType, listPlayerStatus);
		AIBehaviourInst.CallbackFireM2HTargetAll(sourceId, listTargetId, skillId, hitPoint, hitType, listPlayerStatus);
	}

	/// <summary>
	/// Start maps to CallbackBuffStart, End and Remove both map to CallbackBuffEnd, and any other
	/// status gets no buff callback. The shield check is separate, so a Remove with isShieldBreak
	/// set calls CallbackBuffEnd and then CallbackPvpShieldBreak for the target.
	/// </summary>
	public override void OnFireBuff(long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff)
	{
		AIBehaviourInst.InternalCallbackFireBuff(sourceId, targetId, buffId, skillStatus, playerStatus);

		if (skillStatus == SkillStatus.Start)
		{
			AIBehaviourInst.CallbackBuffStart(sourceId, targetId, buffId);
		}
		else if (skillStatus == SkillStatus.End || skillStatus == SkillStatus.Remove)
		{
			AIBehaviourInst.CallbackBuffEnd(sourceId, targetId, buffId);
		}

		if(firedBuff.isShieldBreak)
		{
			AIBehaviourInst.CallbackPvpShieldBreak(targetId);
		}
	}

	/// <summary>
	/// Local hits follow exactly the same path as OnHitTarget.
	/// </summary>
	public override void OnHitLocal(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
	{
		OnHitTarget(firedSkill, firedParts);
	}

	/// <summary>
	/// One script callback is chosen by hitType, checked as SkillCancel, DestroyParts, Weak and
	/// otherwise a normal hit. For example, a Weak hit passes firedParts.partsIndex, while a normal
	/// hit passes the skill instance id and the hit point.
	/// </summary>
	public override void OnHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
	{
		// InternalCallback이라는 메소드는 담당 AI에 대한 상태를 처리할 때만 합니다.
		// InternalCallback을 실행하지 않으면 현재 상태값이 최신화 되지 않습니다.

		AIBehaviourInst.InternalCallbackHitTarget(firedSkill, firedParts);

		if (firedSkill.hitType == HitType.SkillCancel)
		{
			AIBehaviourInst.CallbackSkillCancelHit(firedSkill.sourceId, firedSkill.skillInstanceId);
		}
		else if (firedSkill.hitType == HitType.DestroyParts)
		{
			AIBehaviourInst.CallbackPartsHit(firedSkill.sourceId, firedSkill.hitPoint, firedParts.curPartsStatus);
		}
		else if (firedSkill.hitType == HitType.Weak)
		{
			AIBehaviourInst.CallbackWeakPointHit(firedSkill.sourceId, firedParts.partsIndex);
		}
		else
		{
			AIBehaviourInst.CallbackNormalHit(firedSkill.sourceId, firedSkill.skillInstanceId, firedSkill.hitPoint);
		}

		// Checked apart from the hit type, so a weak-point or parts hit can also report a shield
		// break.
		if (firedSkill.isShieldBreak == true)
		{
			AIBehaviourInst.CallbackPvpShieldBreak(firedSkill.targetId);
		}
	}

	public override void OnStart()
	{
		// 연출에 사용되는 기능입니다.
	}

	public override void OnLoadSkill(long sourceId, int skillId)
	{
		// 연출에 사용되는 기능입니다.
	}

	public override void OnCastSkill(long sourceId, long targetId, int skillId, System.DateTime castTime, int castDuration)
	{
		// 스킬 캐스팅 시작입니다.
	}

	public override void OnCastSkillAll(long sourceId, List<long> listTargetId, int skillId, System.DateTime castTime, int castDuration)
	{
		// 스킬 캐스팅 시작입니다.
	}

	/// <summary>
	/// Buff give and remove notifications are ignored; here the script learns of buffs only through
	/// OnFireBuff.
	/// </summary>
	public override void OnGiveBuff(long sourceId, long targetId, int buffId, HitPoint hitPoint)
	{
	}

	public override void OnRemoveBuffById(long sourceId, long targetId, int buffId)
	{
	}

	public override void OnRemoveBuffByType(long sourceId, long targetId, int buffType)
	{
	}

	public override void OnNotifyPvpSkillCancel(long sourceId, long targetId, int skillId)
	{
		// pvp 쪽에서 스킬캔슬러 맞은 유저에게 스킬캔슬에 성공했다고 알리는 이벤트.
		// AI에서는 사용할 일이 없습니다.
	}

	/// <summary>
	/// Handled as a plain death: skillInstanceId is dropped and the other values go through
	/// OnPlayerDie. This handler is not subscribed to BattleAllEvent.
	/// </summary>
	public override void OnBattlePlayerKilled(long skillInstanceId, long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
	{
		OnPlayerDie(sourceId, targetId, revivable, goldReviveCount, goldBarReviveCount);

	}
}
