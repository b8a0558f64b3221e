/*
 * Receives battle notifications from the server through eight Thrift notification interfaces and
 * turns them into room-cache updates, player animations, effects and result screens. It also
 * drives the local player's own actions. Bow pull, bow release and item touches first run the
 * shared BattleRuleRunner locally, then send the matching BattleRpc call. An arrow's visual
 * arrival and the server's notification for the same shot can come in either order. Four sync
 * objects keyed by skill instance id pair them up, and the synced handler runs once both halves
 * are known. The expected order of calls is InitCore, OnBattleReady, OnBattleStart, then
 * OnBattleEnd and Destroying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;


using Events;

/// <summary>
/// One object explicitly implements every battle notification interface, so its handlers can be
/// reached only through those interfaces. The Init*Noti methods hand "this" to each Thrift
/// Processor, and the processors are what call the handlers.
/// </summary>
public class ClientBattleController :
	AINotiRpc.Iface,
	BattleEmoticonNotiRPC.Iface,
	BattleNotiRpc.Iface,
	BattleRevivalNotiRpc.Iface,
	BattleRoomNotiRpc.Iface,
	BattleSurvivalNotiRPC.Iface,
	BattleSurvivalRoomNotiRpc.Iface,
	InGameMissionNotiRpc.Iface
{
	#region UI Delegate
	/// <summary>
	/// Raised from BattleRoomNotiRpc.Iface.OnAllReady, which checks for null first, so raising it
	/// with no subscriber does nothing.
	/// </summary>
	public event Action BattleRoomNotiRpc_OnAllReady;
	/// <summary>
	/// Raised by SurviveBattleStart only after the map, environment and start position have been
	/// written to the cache, so subscribers can read them.
	/// </summary>
	public event Action<SurvivalUserData, ESurvivialMatchRequestType>		OnSurviveBattleStart;
	/// <summary>
	/// Raised by SurvivalMatchResult after the survival state is set to BATTLE_END and the result
	/// is stored in SurvivalUtil.
	/// </summary>
	public event Action<BattleSurvivalResult> OnSurvivalMatchResult;
	public event Action BattleSurvivalRoomNotiRpc_OnAllReady;
	/// <summary>
	/// Each runaway event passes the server's arguments through unchanged and is skipped when
	/// nothing is subscribed.
	/// </summary>
	public event Action<long> BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawaySuccess;
	public event Action<DateTime> BattleSurvivalRoomNotiRpc_OnSurvivalRunawayCastingStart;
	public event Action<long, DateTime> BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart;
	#endregion


	#region AINotiRpc.Iface

	void AINotiRpc.Iface.OnPlaySound(int soundIndex)
	{
	}

	void AINotiRpc.Iface.OnPlayBGM(int bgmIndex)
	{
	}

	/// <summary>
	/// Shows the server-chosen speech line in one battle message box. The box is created on first
	/// use and then reused for every later line.
	/// </summary>
	void AINotiRpc.Iface.OnPlaySpeech(int speechIndex)
	{
		// Every AI handler that checks the state here throws when the game is not in BATTLE.
		// OnBattleStart switches to BATTLE before battle notifications are unblocked. These
		// handlers have no try/catch, so the exception leaves the handler to the processor that
		// called it.
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}

		SpeechMessage speechMessageInfo = LocalSwitch.GetSpeechMessage(speechIndex);

		// messageBox is created lazily once per controller instance, and later speeches only
		// replace its text.
		if ( messageBox == null )
		{
			messageBox =
				BattleUIManager.BaseScene.ShowResourcePopUp(
						EPopUpType.BattleMessageBox) as BattleMessageBox;
		}
		messageBox.UpdateMessage(speechMessageInfo.Speech);
	}

	/// <summary>
	/// Plays the named animation on every battle player flagged as a monster. Human players in the
	/// list are skipped, so one notification can animate several monsters at once.
	/// </summary>
	void AINotiRpc.Iface.OnPlayAnimation(string animationName)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}

		foreach ( c_BattlePlayer bp in Cache.Room.BattlePlayerList )
		{
			if ( false == bp.isMonster )
			{
				continue;
			}

			playerManager.GetPlayerSurely(bp.playerId)
				.RequestAnimationPlay(animationName, null);
		}
	}

	/// <summary>
	/// Vibration is broadcast to all clients, but only the client whose own account id equals
	/// acctId acts on it.
	/// </summary>
	void AINotiRpc.Iface.OnVibrate(long acctId, int lengthMs)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}

		if ( Cache.Me.Account.AccountId == acctId )
		{
			VibrationUtil.Vibrate(lengthMs);
		}
	}
	
	/// <summary>
	/// Shakes the camera only on the client whose account id matches. subIndex is passed straight
	/// to StartShake with the fixed AI shake style.
	/// </summary>
	void AINotiRpc.Iface.OnShakeCamera(long acctId, int subIndex)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}

		if ( Cache.Me.Account.AccountId == acctId )
		{
			UnitySingleton<CameraEffect>.Instance.StartShake(ShakeStyle.AI, 1.0f, 1.0f, 1.0f, subIndex, 0, 0, 0);
		}
	}

	/// <summary>
	/// The effect row is found by comparing its SkillId field, not an Id field, with effectIndex.
	/// Only its Hudhit effect is started, and only on the matching client.
	/// </summary>
	void AINotiRpc.Iface.OnPlayHUDEffect(long acctId, int effectIndex)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}

		if ( Cache.Me.Account.AccountId == acctId )
		{
			l_Effect l_effect =
				l_Effect.List.Find(delegate (l_Effect e)
					{
						return e.SkillId ==  effectIndex;
					});
			UnitySingleton<EffectPlayer>.Instance.StartHUDEffect(l_effect.Hudhit);
		}
	}

	/// <summary>
	/// The stun target is resolved with GetEnemySurely, so playerId must belong to an enemy known
	/// to PlayerManager.
	/// </summary>
	void AINotiRpc.Iface.OnPlayStunAction(long playerId, int loopSec)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}
		playerManager.GetEnemySurely(playerId).DoStun(loopSec);
	}

	void AINotiRpc.Iface.OnPlayAngryAction(long playerId)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}
		playerManager.GetEnemySurely(playerId).DoAngry();
	}

	/// <summary>
	/// Unlike the other AI handlers, this one does not check the game state. It only requires
	/// MapEngine's SkyBoxPhase to be set, and throws a client exception when it is null.
	/// </summary>
	void AINotiRpc.Iface.OnChangeSkyBox(int phaseIndex)
	{
		if ( MapEngine.Instance.SkyBoxPhase == null )
		{
			throw new Hwal2ClientException(
					Hwal2ClientErrorCode.AISkyBoxCtrlIsNull,
					"SkyBoxCtrl is null. Check if MapEngine's SkyboxCtrl is set");
		}

		MapEngine.Instance.SkyBoxPhase.SetMonsterColorByPhase(phaseIndex);
	}

	/// <summary>
	/// The pause check comes before the state check. While the game is paused, a speed change is
	/// dropped silently instead of raising the not-in-battle exception.
	/// </summary>
	void AINotiRpc.Iface.OnChangeMonsterSpeed(long playerId, int percent)
	{
		if ( GamePauseControl.Instance.isPause )
		{
			return;
		}

		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}
	
		playerManager.GetEnemySurely(playerId).DoChangeMonsterSpeed(percent);
	}

	void AINotiRpc.Iface.OnRaidBotRevival(long playerId, int revivalType)
	{
		if ( GameStateManager.GameState.BATTLE
				!= Singleton<GameStateManager>.Instance.NowState)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AINotInBattle
				, YYY.With("Not In a Battle State({0})",
					Singleton<GameStateManager>.I.NowState));
		}
	}
	#endregion

	#region BattleNotiRpc.Iface

	void BattleNotiRpc.Iface.OnRuleEvtSkillCancelPointCreate()
	{
		// BlockGameNoti is set false in OnBattleStart and true in OnBattleEnd, so battle
		// notifications arriving outside a running battle return at once. Most handlers below
		// begin with this same gate.
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
		// Do Nothing for the rule event.
	}

	void BattleNotiRpc.Iface.OnRuleEvtSkillCancelPointVanish()
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
		// Do Nothing for the rule event.
	}

	void BattleNotiRpc.Iface.OnRuleEvtWeakPointCreate()
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
		// Do Nothing for the rule event.
	}

	/// <summary>
	/// The ping is always shown on AnyEnemy's creature at partsIndex. senderPlayerID and type are
	/// not used to choose where it appears.
	/// </summary>
	void BattleNotiRpc.Iface.OnSmartPing(long senderPlayerID, int type, int partsIndex)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			PartsUtil.ShowSmartPing(playerManager.AnyEnemy.Creature, partsIndex);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleNotiRpc.Iface.OnLoadSkill(long sourceId, int skillId)
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}

		HandleException(new System.NotImplementedException());
	}

	/// <summary>
	/// Replays another player's or a monster's cast locally. The rule runner records the cast, and
	/// the caster (and its mirror clone, if active) plays the cast animation. A monster cast may
	/// also spawn a skill-cancel point.
	/// </summary>
	void BattleNotiRpc.Iface.OnCastSkill(long sourceId, long targetId,
		int skillId, DateTime castTime, int castDuration)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// Own casts are skipped because CastImpl already ran the rule runner and played the
			// animation locally when the bow was pulled.
			if ( sourceId == roomCache.MyPlayerId )
			{
				return;
			}

			// The local rule runner rebuilds the cast from the notification's values. Its result
			// provides the skill-instance id and the animation group used below.
			c_BattleCastedSkill castedSkill = battleRuleRunner.CastSkill(
					skillId, sourceId, targetId, castTime);
		
			// OnCast takes a target list, so the single target is wrapped in a one-element list.
			List<long> targetList = new List<long>() { castedSkill.targetId };
			playerManager.GetPlayerSurely(sourceId)
				.OnCast(castedSkill.sourceId, targetList, castedSkill.skillId,
					castDuration, castedSkill.Skill.AnimationGroupName, null);

			// The mirror clone repeats the caster's action only while CurSummonCloneState is Start
			// and PlayerManager still holds a clone for this source.
			if (CurSummonCloneState == SummonCloneState.Start
				&& playerManager.IsSummonCloneExist(sourceId))
			{
				playerManager.GetSummonEnemySurely(sourceId)
					.OnCast(castedSkill.sourceId, targetList, castedSkill.skillId,
						castDuration, castedSkill.Skill.AnimationGroupName, null);
			}

			// Does something only in CType and DType modes for monster (or unknown) casters, as
			// TryShowSkillCancelPointByMonsterCasting checks.
			TryShowSkillCancelPointByMonsterCasting(sourceId, skillId, castedSkill.skillInstanceId);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	void BattleNotiRpc.Iface.OnUseItem(long sourceId, long targetId, int slotId, DateTime useTime,
	                                    c_BattlePlayerStatus playerStatus,
	                                    c_BattleFiredSkill firedSkill,
	                                    c_BattlePlayerSkill playerItem
    )
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// The cache and player visuals are updated before the UseItem event fires, so event
			// listeners see the post-use state.
			OnUseItemImpl(sourceId, targetId, slotId, useTime, playerStatus, firedSkill, playerItem);

			BattleAllEvent.FireEvtUseItem(sourceId, targetId, slotId, useTime, playerStatus, firedSkill, playerItem);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	void BattleNotiRpc.Iface.OnStart()
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
	}
	
	void BattleNotiRpc.Iface.OnChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// The whole slot list is replaced by the server's list, and player positions are then
			// moved to match it.
			Cache.Room.BattleMultiSlot = multiSlotList;

			MoveUtil.UpdateMultiSlotPosition(multiSlotList);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	/// <summary>
	/// A kill can be caused by an arrow still in flight. The kill is therefore shown either at once
	/// or when its arrow arrives, depending on skillInstanceId.
	/// </summary>
	void BattleNotiRpc.Iface.OnBattlePlayerKilled(long skillInstanceId, long sourceId, long targetId,
		bool revivable, int goldReviveCount, int goldBarReviveCount)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			PlayerKilledNotiInfo notiInfo = new PlayerKilledNotiInfo();
			notiInfo.sourceId = sourceId;
			notiInfo.targetId = targetId;
			notiInfo.revivable = revivable;
			notiInfo.goldReviveCount = goldReviveCount;
			notiInfo.goldBarReviveCount = goldBarReviveCount;

			// A skillInstanceId of 0 means no arrow is tied to the kill, so the death is shown
			// immediately with no arrival info.
			if (skillInstanceId == 0)
			{
				OnHitSyncPlayerKilled(null, notiInfo);
				return;
			}
			else
			{
				// The sync returns the arrival info only if the arrow already landed. Otherwise
				// the kill is stored, and ArrowTargetInfo_OnArrowArrived shows it when
				// SetArrowArrived returns it.
				ArrowArrivalInfo arrowArrivalInfo = arrowArrivalAndPlayerKilledNotiSync
					.SetReceivedPlayerDeadNoti(skillInstanceId, notiInfo);
				if (arrowArrivalInfo != null)
				{
					OnHitSyncPlayerKilled(arrowArrivalInfo, notiInfo);
				}
				return;
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	void BattleNotiRpc.Iface.OnBattlePlayerDisconnected(long playerId)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// Marks the player as having left. Once IsPlayerLeave is true, result notifications
			// skip arrow syncing and use the three-second timeout coroutine.
			BattleSceneManager.Manager.SetPlayerLeave(true, playerId);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	void BattleNotiRpc.Iface.OnHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
	}
	
	void BattleNotiRpc.Iface.OnCastSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// battleRuleRunner is set to null in OnBattleEnd, so a late multi-target cast after
			// the battle ends returns here.
			if (battleRuleRunner == null)
			{
				return;
			}

			c_BattleCastedSkill castedSkill =
					battleRuleRunner.CastSkillTargetAll(skillId, sourceId, listTargetId, castTime);

			// Unlike OnCastSkill, own casts are not filtered out here, and the mirror clone is not
			// told about the cast.
			playerManager.GetPlayerSurely(sourceId)
				.OnCast(castedSkill.sourceId, listTargetId, castedSkill.skillId,
					castDuration, castedSkill.Skill.AnimationGroupName, null);

			TryShowSkillCancelPointByMonsterCasting(sourceId, skillId, castedSkill.skillInstanceId);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleNotiRpc.Iface.OnUseItemAll(
					long sourceId, List<long> listTargetId, int slotId, DateTime useTime,
					List<c_BattlePlayerStatus> listPlayerStatus,
					List<c_BattleFiredSkill> listFiredSkill,
					List<c_BattlePlayerSkill> listPlayerItem)
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
		throw new System.NotImplementedException();
	}

	void BattleNotiRpc.Iface.OnFireSkillNonParts(long sourceId, long targetId,
			int skillId, DateTime fireTime, int extraPullTime,
			HitPoint hitPoint, int colliderId, HitType hitType, 
			c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill,
			bool noGroggyshot, c_BattlePlayerSkill playerSkill
			)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// The event fires before OnFireSkillImpl updates the cache, which is the reverse of
			// OnUseItem. Listeners here see the cache as it was before this shot.
			BattleAllEvent.FireEvtOnFireSkillNonParts(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType,
				playerStatus, firedSkill, playerSkill);

			OnFireSkillImpl(sourceId,
								targetId,
								skillId,
								fireTime,
								extraPullTime,
								hitPoint,
								colliderId,
								hitType,
								playerStatus,
								firedSkill,
								noGroggyshot,
								playerSkill);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Stores the server's result for a shot at a breakable monster part. It updates the part, the
	/// fired-part record and the weak point, then shares OnFireSkillImpl with the other fire
	/// notifications.
	/// </summary>
	void BattleNotiRpc.Iface.OnFireSkillPveBreakableParts(long sourceId, long targetId,
			int skillId, DateTime fireTime, int extraPullTime,
			HitPoint hitPoint, int colliderId, HitType hitType,
			c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts,
			c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
			c_BattlePlayerParts weakPoint, c_BattlePlayerSkill playerSkill)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			BattleAllEvent.FireEvtOnFireSkillPveBreakableParts(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType,
				playerStatus, parts, firedSkill, firedParts, weakPoint, playerSkill);

			AssertFiredPartsAndPlayerPartsOnFireSkill(
					sourceId, targetId, firedSkill, firedParts, parts);

			// The part is matched by playerId and hitPoint. A repeat notice for the same part on
			// the same monster goes to the same entry instead of a second one.
			roomCache.BattleBreakablePartsList.Upsert(parts,
				(c_BattlePlayerParts x)=>
					{
						return x.playerId == parts.playerId
						&& x.hitPoint == parts.hitPoint;
					}
			);

			// Fired-part records are keyed only by skillInstanceId, so each arrow has one record.
			roomCache.BattleFiredPartsList.Upsert(firedParts,
				(c_BattleFiredParts x)=>
					{
						return x.skillInstanceId == firedParts.skillInstanceId;
					}
			);

			// The weak point from a breakable-parts hit is matched by playerId and hitPoint only.
			// OnFireSkillPveWeakPoint also compares hitType when it writes to the same list.
			roomCache.BattleWeakPointList.Upsert(weakPoint,
				(c_BattlePlayerParts x)=>
					{
						return x.playerId == weakPoint.playerId
						&& x.hitPoint == weakPoint.hitPoint;
					}
			);

			OnFireSkillImpl(sourceId,
								targetId,
								skillId,
								fireTime,
								extraPullTime,
								hitPoint,
								colliderId,
								hitType,
								playerStatus,
								firedSkill,
								false,		// NoGroggy -> false : PveBreakableParts
								playerSkill);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	void BattleNotiRpc.Iface.OnFireSkillPveSkillCancel(long sourceId, long targetId,
			int skillId, DateTime fireTime, int extraPullTime,
			HitPoint hitPoint, int colliderId, HitType hitType,
			c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts,
			c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
			c_BattlePlayerSkill playerSkill)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			BattleAllEvent.FireEvtOnFireSkillPveSkillCancel(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType,
				playerStatus, parts, firedSkill, firedParts, playerSkill);

			AssertFiredPartsAndPlayerPartsOnFireSkill(
					sourceId, targetId, firedSkill, firedParts, parts);

			// Skill-cancel points are matched by playerId, hitPoint and hitType together, so the
			// same part can hold separate entries for different hit types.
			roomCache.BattleSkillCancelPointList.Upsert(parts,
				(c_BattlePlayerParts x)=>
					{
						return x.playerId == parts.playerId
						&& x.hitPoint == parts.hitPoint
						&& x.hitType == parts.hitType;
					}
			);

			roomCache.BattleFiredPartsList.Upsert(firedParts,
				(c_BattleFiredParts x)=>
					{
						return x.skillInstanceId == firedParts.skillInstanceId;
					}
			);


			OnFireSkillImpl(sourceId,
								targetId,
								skillId,
								fireTime,
								extraPullTime,
								hitPoint,
								colliderId,
								hitType,
								playerStatus,
								firedSkill,
								false,		// NoGroggy -> false : PveSkillCancel
								playerSkill);
			}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	void BattleNotiRpc.Iface.OnFireSkillPveWeakPoint(long sourceId, long targetId,
			int skillId, DateTime fireTime, int extraPullTime,
			HitPoint hitPoint, int colliderId, HitType hitType,
			c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts,
			c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts,
			c_BattlePlayerSkill playerSkill)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			BattleAllEvent.FireEvtOnFireSkillPveWeakPoint(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType,
				playerStatus, parts, firedSkill, firedParts, playerSkill);

			AssertFiredPartsAndPlayerPartsOnFireSkill(
					sourceId, targetId, firedSkill, firedParts, parts);

			// In this handler the weak-point entry is matched by playerId, hitPoint and hitType.
			roomCache.BattleWeakPointList.Upsert(parts,
				(c_BattlePlayerParts x)=>
					{
						return x.playerId == parts.playerId
						&& x.hitPoint == parts.hitPoint
						&& x.hitType == parts.hitType;
					}
			);

			roomCache.BattleFiredPartsList.Upsert(firedParts,
				(c_BattleFiredParts x)=>
					{
						return x.skillInstanceId == firedParts.skillInstanceId;
					}
			);

			OnFireSkillImpl(sourceId,
								targetId,
								skillId,
								fireTime,
								extraPullTime,
								hitPoint,
								colliderId,
								hitType,
								playerStatus,
								firedSkill,
								false,		// NoGroggy -> false : PveWeakPoint
								playerSkill);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	/// <summary>
	/// In PvP the server's noGroggyshot flag is passed through. OnFireSkillImpl uses it to play the
	/// no-groggy effect on a remote shooter's weapon.
	/// </summary>
	void BattleNotiRpc.Iface.OnFireSkillPvpWeakPoint(long sourceId, long targetId,
			int skillId, DateTime fireTime, int extraPullTime,
			HitPoint hitPoint, int colliderId, HitType hitType,
			c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint,
			c_BattleFiredSkill firedSkill,
			bool noGroggyshot, c_BattlePlayerSkill playerSkill)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			BattleAllEvent.FireEvtOnFireSkillPvpWeakPoint(sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType,
				playerStatus, weakPoint, firedSkill, playerSkill);

			AssertPvpWeakOnFireSkill(sourceId, targetId, firedSkill, weakPoint);

			// PvP weak points are matched by the target player and the weak point's Index. The
			// server's copy replaces the cached one or is added.
			roomCache.BattlePvpWeakPointList.Upsert(weakPoint,
				(c_BattlePlayerPvpWeakPoint x) =>
				{
					return x.PlayerId == targetId
						&& x.Index == weakPoint.Index;
				}
			);

			OnFireSkillImpl(sourceId,
							targetId,
							skillId,
							fireTime,
							extraPullTime,
							hitPoint,
							colliderId,
							hitType,
							playerStatus,
							firedSkill,
							noGroggyshot,		// NoGroggy
							playerSkill);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	/// <summary>
	/// Handles a monster's shot at one human. There is no pull time, collider or player-skill data
	/// for a monster, so 0, 0 and null are passed. Firing also removes any skill-cancel point the
	/// monster's cast opened.
	/// </summary>
	void BattleNotiRpc.Iface.OnFireSkillM2HTargetOne(long sourceId, long targetId,
			int skillId, DateTime fireTime,
			HitPoint hitPoint, HitType hitType,
			c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			BattleAllEvent.FireEvtOnFireSkillM2HTargetOne(sourceId, targetId, skillId, fireTime, hitPoint, hitType,
				playerStatus, firedSkill);

			OnFireSkillImpl(sourceId,
								targetId,
								skillId,
								fireTime,
								0,
								hitPoint,
								0,
								hitType,
								playerStatus,
								firedSkill,
								false,		// NoGroggy -> false : M2HOne
								null);		// M2H is Non-Playable Character so that, there are no information of playerSkill

			TryHideSkillCancelPointByMonsterFiring(sourceId, firedSkill.skillInstanceId);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	/// <summary>
	/// Handles a monster's shot at several humans. The lists are parallel by index, and
	/// listFiredSkill must hold at least one entry because its first entry's instance id is used
	/// for the cancel-point hide.
	/// </summary>
	void BattleNotiRpc.Iface.OnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId,
			int skillId, DateTime fireTime,
			HitPoint hitPoint, HitType hitType,
			List<c_BattlePlayerStatus> listPlayerStatus,
			List<c_BattleFiredSkill> listFiredSkill)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			BattleAllEvent.FireEvtOnFireSkillM2HTargetAll(sourceId, listTargetId, skillId, fireTime, hitPoint, hitType,
				listPlayerStatus, listFiredSkill);

			OnFireSkillTargetAllImpl(sourceId,
									listTargetId,
									skillId,
									fireTime,
									0,
									hitPoint,
									0,
									hitType,
									listPlayerStatus,
									listFiredSkill);

			TryHideSkillCancelPointByMonsterFiring(sourceId, listFiredSkill[0].skillInstanceId);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Applies a buff result. It enables a PvP weak point when the buff broke a shield, syncs the
	/// target's status, and plays the buff hit on the target and its active clone. A PvE death then
	/// ends the battle.
	/// </summary>
	void BattleNotiRpc.Iface.OnFireBuff(long sourceId, long targetId, int buffId,
			SkillStatus skillStatus, c_BattlePlayerStatus playerStatus,
			c_BattleFiredBuff firedBuff)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			// Container is pointed at the room cache before the event and the players see this
			// buff.
			firedBuff.Container = roomCache;

			if (firedBuff.isShieldBreak)
			{
				TryEnablePvpWeakPoint(targetId);
			}
		
			SyncBattlePlayerStatus(playerStatus);

			// The arrival info may be null if the arrow has not landed yet, and OnHitBuff then
			// gets a null target info.
			ArrowArrivalInfo arrowArrivalInfo =
				arrowArrivalAndFireNotiSync.FindArrowArrivalInfo(firedBuff.skillInstanceId);

			BattleAllEvent.FireEvtOnFireBuff(sourceId, targetId, buffId, skillStatus, playerStatus, firedBuff);

			// The buff row's three skill-function columns are cast to SkillFunction and handed to
			// OnHitBuff in column order.
			l_Buff l_buff = l_Buff.List.FirstOrDefault(x => x.Id==buffId);
			List<SkillFunction> eToSkillFunc = new List<SkillFunction>(){(SkillFunction)l_buff.SkillFuncion1,(SkillFunction)l_buff.SkillFuncion2,(SkillFunction)l_buff.SkillFuncion3};

			playerManager.GetPlayerSurely(playerStatus.playerId)
			.OnHitBuff(sourceId, firedBuff, arrowArrivalInfo != null ? arrowArrivalInfo.targetInfo : null, eToSkillFunc);

			if (CurSummonCloneState == SummonCloneState.Start
				&& playerManager.IsSummonCloneExist(playerStatus.playerId))
			{
				playerManager.GetSummonEnemySurely(playerStatus.playerId)
					.OnHitBuff(sourceId, firedBuff, arrowArrivalInfo != null ? arrowArrivalInfo.targetInfo : null, eToSkillFunc);
			}

			// TryNotifyBattleEndByDeath acts only in PvE, so in other modes a death from a buff
			// needs no extra step here.
			if (firedBuff.isDead)
			{
				TryNotifyBattleEndByDeath(playerStatus.playerId);
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleNotiRpc.Iface.OnNotifyPvpSkillCancel(long sourceId, long targetId, int skillId)
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
		throw new System.NotImplementedException();
	}

	void BattleNotiRpc.Iface.OnGiveBuff(long sourceId, long targetId, int buffId, HitPoint hitPoint){
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
	}
	
	void BattleNotiRpc.Iface.OnRemoveBuffById(long sourceId, long targetId, int buffId)
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
	}
	
	void BattleNotiRpc.Iface.OnRemoveBuffByType(long sourceId, long targetId, int buffType)
	{
		if (Singleton<Rpc>.I.BlockGameNoti)
		{
			return;
		}
	}
	
	/// <summary>
	/// Processes a batch of special-option changes. Each item updates the player's status and
	/// option record and refreshes the UI, then plays effects according to its state (Start,
	/// InProgress or End).
	/// </summary>
	void BattleNotiRpc.Iface.OnRuleEvtSpecialOptionBuff(List<SpecialBuffEventItem> specialitems)
	{
		try
		{
			if (Singleton<Rpc>.I.BlockGameNoti)
			{
				return;
			}

			if (specialitems == null)
			{
				return;
			}

			for (int i = 0; i < specialitems.Count; ++i)
			{
				// The status must already be in the cache, as UpdateSurely requires, and is
				// matched by playerId.
				roomCache.BattlePlayerStatusList.UpdateSurely(specialitems[i].Status,
					(c_BattlePlayerStatus x) =>
					{
						return x.playerId == specialitems[i].Status.playerId;
					}
				);

				// An option record is matched by player, special id and effect id, so one player
				// can hold several options or several effects of one option.
				roomCache.BattleFiredSpecialOption.Upsert(specialitems[i].Option,
					(c_BattleFiredSpecialOption x) =>
					{
						return x.PlayerID == specialitems[i].Option.PlayerID
						&& x.SpecialID == specialitems[i].Option.SpecialID
						&& x.Effect.EffectID == specialitems[i].Option.Effect.EffectID;
					}
				);

				// The shield counts as gone only when this event dealt shield damage and left the
				// shield at zero. For example, ShieldDamage 30 with shield 0 gives true, but
				// ShieldDamage 0 with shield 0 gives false.
				bool doesItDisappear = specialitems[i].ShieldDamage != 0 && specialitems[i].Status.shield == 0;

				l_SpecialOption l_specialoption
				= l_SpecialOption.List.Find(
					delegate(l_SpecialOption x)
					{
						return x.Id == specialitems[i].Option.SpecialID;
					}
				);

				// The battle UI is told about every item whatever its state. The player model is
				// only updated in the Start and InProgress branches and by the clone mirror below.
				BattleUIManager.BaseScene.OnSpecialOption(specialitems[i].Option,
					specialitems[i].State,
					specialitems[i].Option.PlayerID, specialitems[i].Status.health, specialitems[i].HealthDamage,
					specialitems[i].Status.shield, specialitems[i].ShieldDamage, doesItDisappear);

				// Losing the shield opens the player's first inactive PvP weak point, through
				// TryEnablePvpWeakPoint.
				if (doesItDisappear)
				{
					TryEnablePvpWeakPoint(specialitems[i].Option.PlayerID);
				}

				switch (specialitems[i].State)
				{
				// Start applies the option's gameplay side effects for the local player and then
				// plays its trigger effects, chosen by whose option it is.
				case SpOptState.Start:
					{
						if (Cache.Room.IsMe(specialitems[i].Option.PlayerID))
						{
							// Cooldown reduction is applied to the skill slot UI only when the
							// option belongs to the local player.
							if (specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.CoolTime)
							{
								BattleUIManager.BaseScene.SkillSlot.ReduceCoolTime(specialitems[i].Option.Effect.Value);
							}
							// For the local player, the model is cast to TheHumanHud so it can
							// recompute reload or pulling time after the option changes them.
							if (specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.PullingTime
								|| specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.ReloadTime)
							{
								((TheHumanHud)playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID)).ChangedReloadtimeOrPullingTime();
							}
						}

						// A missing effect-trigger row skips all trigger effects. OnSpecialOption
						// below still runs either way.
						int effecttriggerID = l_specialoption.EffectTriggerId;
						l_EffectTrigger l_effecttrigger = l_EffectTrigger.List.Find(delegate (l_EffectTrigger x) { return x.Id == effecttriggerID;});

						if (l_effecttrigger != null)
						{
							
							// The local player gets HUD effects plus 3D effects on the opposing
							// Cache.Room.Enemy model. An enemy gets Enemy* HUD and 3D effects on
							// its own model. An ally gets only Enemy* 3D effects on its own model.
							if (Cache.Room.IsMe(specialitems[i].Option.PlayerID))
							{
								// The pulling-end effect is played only for AttackPropTime
								// options.
								if (specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime)
								{
									Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.PullingEndHUD, specialitems[i].Option.SpecialID,
																				  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								}

								Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.ShotHUD, specialitems[i].Option.SpecialID,
																			  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.UseSkillHUD, specialitems[i].Option.SpecialID,
																			  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.UseItemHUD, specialitems[i].Option.SpecialID,
																			  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);


								playerManager.GetPlayerSurely(Cache.Room.Enemy.playerId).SpecialOptionEffect(l_effecttrigger.Shot3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								playerManager.GetPlayerSurely(Cache.Room.Enemy.playerId).SpecialOptionEffect(l_effecttrigger.UseSkill3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								playerManager.GetPlayerSurely(Cache.Room.Enemy.playerId).SpecialOptionEffect(l_effecttrigger.UseItem3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
							}
							else if(Cache.Room.IsEnemy(specialitems[i].Option.PlayerID))
							{
								if (specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime)
								{
									playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyPullingEnd3D, specialitems[i].Option.SpecialID,
																					   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								}

								Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.EnemyShotHUD, specialitems[i].Option.SpecialID,
																			  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.EnemyUseSkillHUD, specialitems[i].Option.SpecialID,
																			  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.EnemyUseItemHUD, specialitems[i].Option.SpecialID,
																			  specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);

								playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyShot3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyUseSkill3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyUseItem3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
							}
							else if(Cache.Room.IsAlly(specialitems[i].Option.PlayerID))
							{
								if (specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime)
								{
									playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyPullingEnd3D, specialitems[i].Option.SpecialID,
																					   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								}

								playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyShot3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyUseSkill3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
								playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).SpecialOptionEffect(l_effecttrigger.EnemyUseItem3D, specialitems[i].Option.SpecialID,
																				   specialitems[i].Option.PlayerID, specialitems[i].Option.RecentSkillInstanceId);
							}
						}
						playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).OnSpecialOption(specialitems[i].Status.health, specialitems[i].HealthDamage,
																		 specialitems[i].Status.shield, specialitems[i].ShieldDamage, doesItDisappear);

						break;
					}

				// InProgress only refreshes health and shield on the model, with no new effects.
				case SpOptState.InProgress:
					{
						playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID).OnSpecialOption(specialitems[i].Status.health, specialitems[i].HealthDamage,
																specialitems[i].Status.shield, specialitems[i].ShieldDamage, doesItDisappear);
						break;
					}
				// End recomputes reload or pulling time for the local player and stops every
				// effect this option started for that player.
				case SpOptState.End:
					if (Cache.Room.IsMe(specialitems[i].Option.PlayerID))
					{
						if (specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.PullingTime
							|| specialitems[i].Option.Effect.EffectFunc == SpOptEffectFunc.ReloadTime)
						{
							((TheHumanHud)playerManager.GetPlayerSurely(specialitems[i].Option.PlayerID)).ChangedReloadtimeOrPullingTime();
						}
					}

					Singleton<SpOptEffectUtility>.I.StopEffect(specialitems[i].Option.SpecialID, specialitems[i].Option.PlayerID);
					
					break;
				default:
					break;
				}

				// The clone mirrors health and shield changes for every state while it is active,
				// even though the source model is only updated for Start and InProgress.
				if (CurSummonCloneState == SummonCloneState.Start
					&& playerManager.IsSummonCloneExist(specialitems[i].Option.PlayerID))
				{
					playerManager.GetSummonEnemySurely(specialitems[i].Option.PlayerID).OnSpecialOption(specialitems[i].Status.health, specialitems[i].HealthDamage,
																		 specialitems[i].Status.shield, specialitems[i].ShieldDamage, doesItDisappear);
				}
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}



	#endregion

	#region BattleEmoticonNotiRPC.Iface
	
	/// <summary>
	/// Emoticons bypass the BlockGameNoti gate and go straight to the current battle chat.
	/// </summary>
	void BattleEmoticonNotiRPC.Iface.BattleEmoticonBroadcast(long sender, int emoticonId)
	{		
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.BattleEmoticonNoti(sender, emoticonId);
	}

	#endregion

	#region BattleRevivalNotiRpc.Iface

	/// <summary>
	/// Restores a revived player. The cached status is replaced, the player's skills are merged in,
	/// and the local player's or an ally's model and HP bar are updated before the revival event
	/// fires.
	/// </summary>
	void BattleRevivalNotiRpc.Iface.OnPlayerRevival(BattleRevivalResult result)
	{
		try
		{
			// sync Battle playerStatus
			c_BattlePlayerStatus playerStatus =
				Cache.Room.BattlePlayerStatusList.FirstOrDefault(
					e => e.playerId == result.SourceId);

			// The old status object is removed and the server's object is appended, so the list
			// holds the new instance at its end instead of a mutated copy.
			Cache.Room.BattlePlayerStatusList.Remove(playerStatus);

			Cache.Room.BattlePlayerStatusList.Add(result.Status);

			// sync Battle Skill
			for ( int i = 0; i < result.Skills.Count; ++i )
			{
				// Each revived skill is matched by playerId and skillId, which restores counts the
				// revival reset.
				Cache.Room.BattlePlayerSkillList.Upsert(
						result.Skills[i],
						x => x.playerId == result.Skills[i].playerId
						&& x.skillId == result.Skills[i].skillId
						);
			}

			// A revival not for the local player is treated as an ally's. GetAllySurely requires
			// that id to be an ally.
			if (result.SourceId == Cache.Room.MyPlayerId)
			{
				// Without a representative player HUD, the local UI update is skipped entirely,
				// but the cache is already synced.
				TheHumanHud hud = Singleton<PlayerManager>.Instance.RepPlayer;
				if (hud != null)
				{
					hud.OnPlayerRevival(result.SourceId, result.Status.health, result.Status.shield);
					BattleUIManager.BaseScene.PlayerInfo.AsyncHP(result.Status.health, 1, result.Status.shield, 1);

					Singleton<BattleUIManager>.Instance.OnRevival(result);
					Singleton<BattleUIManager>.Instance.ActiveBattleController(true);
				}
			}
			else
			{
				TheBasePlayer player = playerManager.GetAllySurely(result.SourceId);
				player.OnPlayerRevival(result.SourceId, result.Status.health, result.Status.shield);
				BattleUIManager.BaseScene.AllyPlayerContainer.AsyncHP(result.SourceId, result.Status.health, 1, result.Status.shield, 1);

				// An ally's revival stops the give-up countdown shown on this client.
				Singleton<BattleUIManager>.Instance.StopGiveUpTimer();
			}

			BattleAllEvent.FireEvtPlayerRevival(result);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleRevivalNotiRpc.Iface.OnPlayerGiveUp(long sourceId)
	{
		try
		{
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Starts the all-dead countdown. The receipt time is stored with realtimeSinceStartup, so time
	/// spent waiting for the arrow is subtracted from the countdown later.
	/// </summary>
	void BattleRevivalNotiRpc.Iface.OnPlayerAllDead(long skillInstanceId, int countDownSec)
	{
		try
		{
			AllDeadNotiInfo notiInfo = new AllDeadNotiInfo();
			notiInfo.countDownSec = countDownSec;
			notiInfo.countDownStartTime = Time.realtimeSinceStartup;

			// The countdown shows now if the arrow already landed. Otherwise
			// ArrowTargetInfo_OnArrowArrived shows it when the arrow arrives.
			ArrowArrivalInfo arrowArrivalInfo =
					arrowArrivalAndAllDeadNotiSync
					.SetReceivedAllDeadNoti(skillInstanceId, notiInfo);

			
			if(arrowArrivalInfo != null)
			{
				OnHitSyncAllDead(arrowArrivalInfo, notiInfo);
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	#endregion

	#region BattleRoomNotiRpc.Iface

	void BattleRoomNotiRpc.Iface.OnAllReady()
	{
		try
		{
			if (BattleRoomNotiRpc_OnAllReady != null)
			{
				BattleRoomNotiRpc_OnAllReady();
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	//Depricated
	void BattleRoomNotiRpc.Iface.OnPvPBattleEnd(bool isWin)
	{
		// Depricated
		throw new System.NotImplementedException("OnPvPBattleEnd");
	}

	/// <summary>
	/// Ends the BattleSecure timer for this tid and checks the room hash. The result itself comes
	/// through OnBattleArenaResult.
	/// </summary>
	void BattleRoomNotiRpc.Iface.OnPvPBattleEndEx01(bool isWin, long tid)
	{
		Singleton<BattleSecure>.Instance.EndTimer(tid);
		if ( Cache.Room != null )
		{
			Cache.Room.verifyHash();
		}
	}
	
	//Depricated
	void BattleRoomNotiRpc.Iface.OnPvEBattleEnd(bool isWin)
	{
		// Depricated
		throw new System.NotImplementedException("OnPvEBattleEnd");
	}

	/// <summary>
	/// Same end steps as PvP, and also re-enables the battle controller, which
	/// OnHitSyncPlayerKilled may have disabled in raid-boss mode.
	/// </summary>
	void BattleRoomNotiRpc.Iface.OnPvEBattleEndEx01(bool isWin, long tid)
	{
		try
		{
			Singleton<BattleSecure>.Instance.EndTimer(tid);

			if ( Cache.Room != null )
			{
				Cache.Room.verifyHash();
			}

			Singleton<BattleUIManager>.Instance.ActiveBattleController(true);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleRoomNotiRpc.Iface.OnPvPBattleResult(PvPBattleResult result)
	{
		if ( Cache.Room != null )
		{
			Cache.Room.verifyHash();
		}
	}

	/// <summary>
	/// Arena and practice results share one implementation. Only practice carries a statistics log,
	/// so arena passes null.
	/// </summary>
	void BattleRoomNotiRpc.Iface.OnBattleArenaResult(BattleArenaResult result)
	{
		OnBattleArenaResultImpl(result, null);
	}

	void BattleRoomNotiRpc.Iface.OnPracticeBattleResult(BattleArenaResult result, LastBattleStatisticsInfo log)
	{
		OnBattleArenaResultImpl(result, log);
	}

	/// <summary>
	/// PvE results go through the same arrow sync as arena results. EventAlreadyDoneExeption means
	/// the result was already handled and is deliberately ignored.
	/// </summary>
	void BattleRoomNotiRpc.Iface.OnPvEBattleResult(PvEBattleResult result)
	{
		try
		{
			if (Cache.Room != null )
			{
				Cache.Room.verifyHash();
			}

			BattleResultNotiInfo notiInfo = new BattleResultNotiInfo();
			notiInfo.pveResult = result;

			TrySyncArrowArrivalAndBattleResult(result.SkillInstanceId, notiInfo);
		}
		catch(EventAlreadyDoneExeption)
		{
			// do-nothing
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Shows a label-only popup whose title, caption and button text come from localized UI
	/// strings. Both of its buttons call GoLobby.
	/// </summary>
	void BattleRoomNotiRpc.Iface.OnNoContest()
	{
		Popup_LabelOnlyPopup noContestPopup =
			UIManager.BaseScene.ShowResourcePopUp(
				EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

		noContestPopup.SetTitleLabel(
			LocalSwitch.GetLocalUIString(1627));

		noContestPopup.SetLabeStyle(
			E_LABELSTYLE.LABEL_CAPTION,
			LocalSwitch.GetLocalUIString(1628),
			LocalSwitch.GetLocalUIString(1629));

		noContestPopup.SetButtonStyle(
			E_BUTTONSTYLE.BUTTON_START,
			GoLobby,
			GoLobby);

		noContestPopup.SetStartButtonString(
			LocalSwitch.GetLocalUIString(12));
	}

	#endregion

	#region BattleSurvivalNoti

	/// <summary>
	/// Updates survival state before raising the event, so subscribers read BATTLE_END and the
	/// stored result.
	/// </summary>
	void BattleSurvivalNotiRPC.Iface.SurvivalMatchResult(BattleSurvivalResult result)
	{
		SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE_END);
		SurvivalUtil.Set_SurvivalBattleResult(result);

		if (OnSurvivalMatchResult != null)
		{
			OnSurvivalMatchResult(result);
		}
	}

	/// <summary>
	/// Surviveds the battle start.
	/// </summary>
	/// <param name='battleUser'>
	/// Battle user.
	/// </param>
	/// <param name='reqType'>
	/// Manual or Auto
	/// </param>
	/// <param name='battleNo'>
	/// RS에 지정된 배틀 번호. 이것으로 연출을 결정. 0이면 무조건 배틀넘버 1번.
	/// </param>
	/// <param name='mapId'>
	/// 맵 ID
	/// </param>
	/// <param name='environmentId'>
	/// Environment identifier.
	/// </param>
	/// <param name='startPoint'>
	/// Start point.
	/// </param>
	void BattleSurvivalNotiRPC.Iface.SurviveBattleStart(SurvivalUserData battleUser, ESurvivialMatchRequestType reqType,
			int battleNo, int mapId, int environmentId, int startPoint)
	{
		// Map, environment and start position are written to the cache before subscribers react to
		// the battle start.
		Cache.Status.pvpMapId = mapId;
		Cache.Status.environmentId = environmentId;
		Cache.Room.BattleStartPositionIndex = startPoint ;
		Cache.Room.mapId = mapId;

		if (OnSurviveBattleStart != null)
		{
			OnSurviveBattleStart(battleUser, reqType);
		}
	}

	void BattleSurvivalNotiRPC.Iface.SurviveBattleToastMsg(BattleSurvivalMessage message)
	{
		UnitySingleton<SurvivalManager>.I.AddBattleSurvivalMessage(message);
	}

	void BattleSurvivalNotiRPC.Iface.OnChoiceFinish()
	{
		SurvivalUtil.Set_SurvivalChoiceState(SurvivalUtil.SURVIVAL_CHOICE.CHOICE_COMPLETE);
	}

	#endregion

	#region BattleSurvivalRoomNotiRpc.Iface

	/// <summary>
	/// Subscribers are notified before the survival state changes to BATTLE, so during the callback
	/// the state still holds its earlier value.
	/// </summary>
	void BattleSurvivalRoomNotiRpc.Iface.OnAllReady()
	{
		try
		{
			if (BattleSurvivalRoomNotiRpc_OnAllReady != null)
			{
				BattleSurvivalRoomNotiRpc_OnAllReady();
			}
			
			SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleSurvivalRoomNotiRpc.Iface.OnNoContest()
	{
		throw new System.NotImplementedException();
	}

	void BattleSurvivalRoomNotiRpc.Iface.OnSurvivalBattleEnd(bool isWin)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Mirrors OnPvPBattleEndEx01, using the room number as the timer key.
	/// </summary>
	void BattleSurvivalRoomNotiRpc.Iface.OnSurvivalBattleEndEx01(bool isWin, long roomNo)
	{
		Singleton<BattleSecure>.Instance.EndTimer(roomNo);

		if ( Cache.Room != null )
		{
			Cache.Room.verifyHash();
		}
	}

	void BattleSurvivalRoomNotiRpc.Iface.OnSurvivalBattleResult(BattleSurvivalResult result)
	{
		OnBattleSurvivalResultImpl(result, null);
	}

	/// <summary>
	/// Public so callers can pass a practice log. If the player has left, the result waits three
	/// seconds. Otherwise it is synced with the arrow named by SkillInstanceId.
	/// </summary>
	public void OnBattleSurvivalResultImpl(BattleSurvivalResult result, LastBattleStatisticsInfo log = null)
	{
		try
		{
			if (Cache.Room != null)
			{
				Cache.Room.verifyHash();
			}
			
			SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE_END);

			BattleResultNotiInfo notiInfo = new BattleResultNotiInfo();
			notiInfo.survivalResult = result;
			notiInfo.practiceLog = log;

			if (BattleSceneManager.Manager.IsPlayerLeave)
			{
				UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(
						BattleResultTimeOut(notiInfo));
			}
			else
			{
				TrySyncArrowArrivalAndBattleResult(result.SkillInstanceId, notiInfo);
			}
		}
		catch(EventAlreadyDoneExeption)
		{
			// do-nothing
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	void BattleSurvivalRoomNotiRpc.Iface.OnSurvivalBattleRunawaySuccess(long playeId)
	{
		if(BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawaySuccess != null)
		{
			BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawaySuccess(playeId);
		}
	}



	void BattleSurvivalRoomNotiRpc.Iface.OnSurvivalRunawayCastingStart(DateTime castCompleteData)
	{
		if(BattleSurvivalRoomNotiRpc_OnSurvivalRunawayCastingStart != null)
		{
			BattleSurvivalRoomNotiRpc_OnSurvivalRunawayCastingStart(castCompleteData);
		}
	}

	void BattleSurvivalRoomNotiRpc.Iface.OnSurvivalBattleRunawayStart(long playeId, DateTime successDate)
	{
		if(BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart != null)
		{
			BattleSurvivalRoomNotiRpc_OnSurvivalBattleRunawayStart(playeId, successDate);
		}
	}

	#endregion

	#region InGameMissionNotiRpc.Iface

	/// <summary>
	/// Achieved missions are only dumped to the console here.
	/// </summary>
	void InGameMissionNotiRpc.Iface.OnAchieveInGameMission(List<c_InGameMission> missions)
	{
		ObjectDumperUtil.DumpToConsole(missions, 5);
	}

	#endregion

	/// <summary>
	/// Runs when an arrow reaches its target on this client, for both local and remote shots. It
	/// shows immediate hit visuals and pairs the arrival with any pending fire, kill, all-dead or
	/// result notification. It reports own and bot hits to the server, then routes the arrival
	/// visuals by hit type.
	/// </summary>
	void ArrowTargetInfo_OnArrowArrived(c_BattleFiredSkill firedSkill,
							ArrowTargetInfo targetinfo,
							Vector3 hitpos,
							int arrowId,
							ColorVal4 hitcolor,
							Vector3 hitDir,
							ShooterType shooterType)  
	{
		try
		{
			// Arrivals after the game has left BATTLE are dropped.
			if ( false == CheckIsBattleState() )
			{
				return;
			}

			// Arrows shot by a summon clone change nothing here.
			if ( IsSummonShooter(shooterType) )
			{
				// 소환수가 쏜화살인경우 무시
				return;
			}

			AdjustFiredSkillByInGameTool(firedSkill);

			// The arrival details are collected once and shared by every sync pairing below.
			ArrowArrivalInfo arrowArrivalInfo = new ArrowArrivalInfo();
			arrowArrivalInfo.targetInfo = targetinfo;
			arrowArrivalInfo.hitPos = hitpos;
			arrowArrivalInfo.arrowId = arrowId;
			arrowArrivalInfo.hitColor = hitcolor;
			arrowArrivalInfo.hitDir = hitDir;

			// 소환수가 맞는경우 싱크없이 결과 출력
			if (IsTargetMirrorClone(targetinfo))
			{
				// In PvP, an arrow that hits the mirror clone resolves at once with no server
				// sync, and the clone is ended.
				HitSummonClone(firedSkill, arrowArrivalInfo);
				return;
			}

			// Non-synced hit visuals play immediately, before the server's fire result is known.
			OnHitNonSync(firedSkill, arrowArrivalInfo);

			{	// target Monster was Hit.(arrowArrivalInfo)
				// If the server's fire notification already came, it is returned here and the
				// synced hit runs now. Otherwise TryCallOnHitSyncByFireNoti runs it later.
				c_BattleFiredSkill notiInfo = arrowArrivalAndFireNotiSync.SetArrowArrived(firedSkill.skillInstanceId, arrowArrivalInfo);
				if (notiInfo != null)
				{
					OnHitSync(notiInfo, arrowArrivalInfo);
				}
			}

			// Only the local player's own arrows fire the Hit event, and only in these modes.
			// DType qualifies except in raid-boss matches. The server is told of the hit in every
			// mode.
			if (firedSkill.sourceId == roomCache.MyPlayerId)
			{
				//Me shot => Notify my hit to Rpc
				if ( Cache.Room.BattleMode == BattleMode.BType
					|| Cache.Room.BattleMode == BattleMode.CType
					|| ( Cache.Room.BattleMode == BattleMode.DType
						&& Cache.Room.MyMatchType != MatchType.PvERaidBoss )
					|| Cache.Room.BattleMode == BattleMode.PvP
					|| Cache.Room.BattleMode == BattleMode.Survival
					)
				{
					BattleAllEvent.FireEvtHit(firedSkill, firedSkill.FiredParts);
				}

				c_BattleFiredParts firedParts = firedSkill.FiredParts;

				try
				{
					// A HitTarget failure is reported through the battle RPC handler and does not
					// stop the sync steps below.
					battleRpc.HitTarget(
						roomCache.MyPlayerId,
						firedSkill,
						firedParts);
				}
				catch(Exception e)
				{
					TryHandleBattleRpcException(e);
				}
			}
			else
			{
				// Check A sender is PvpBot
				try
				{
					c_BattlePlayer sourcePlayer =
						Cache.Room.BattlePlayerList.FirstOrDefault(x => x.playerId == firedSkill.sourceId);

					// This client reports hits only for arrows from PvP or raid bots. Arrows from
					// other human players are not reported here.
					if ( sourcePlayer.IsPvpBot || sourcePlayer.IsRaidBot )
					{
						c_BattleFiredParts firedParts = firedSkill.FiredParts;


						battleRpc.HitTarget(
							roomCache.MyPlayerId,
							firedSkill,
							firedParts);
					}
				}
				catch(Exception e)
				{
					TryHandleBattleRpcException(e);
				}
			}

			{	// target player is Dead(arrowArrivalInfo)
				// The kill, all-dead and result notifications may be waiting on this arrow. Each
				// is shown only if its notification arrived first.
				PlayerKilledNotiInfo notiInfo = arrowArrivalAndPlayerKilledNotiSync.SetArrowArrived(firedSkill.skillInstanceId, arrowArrivalInfo);
				if (notiInfo != null)
				{
					OnHitSyncPlayerKilled(arrowArrivalInfo, notiInfo);
				}
			}

			{	// All Players in a team are Dead.(arrowArrivalInfo)
				AllDeadNotiInfo notiInfo = arrowArrivalAndAllDeadNotiSync.SetArrowArrived(firedSkill.skillInstanceId, arrowArrivalInfo);
				if (notiInfo != null)
				{
					OnHitSyncAllDead(arrowArrivalInfo, notiInfo);
				}
			}
			
			{	// Battle is end.(arrowArrivalInfo)
				BattleResultNotiInfo notiInfo = arrowArrivalAndBattleResultNotiSync.SetArrowArrived(firedSkill.skillInstanceId, arrowArrivalInfo);
				if (notiInfo != null)
				{
					OnHitSyncBattleResult(arrowArrivalInfo, notiInfo);
				}
			}

			// In PvE, a killing arrow ends the single-player battle from the client side.
			if ( firedSkill.isDead && Cache.Room.MyMatchType == MatchType.PvE )
			{
				TryNotifyBattleEndByDeath(firedSkill.targetId);
			}

			// from here are view effect item
			c_BattlePlayer targetPlayer =
				roomCache.BattlePlayerList.First(x => x.playerId == firedSkill.sourceId);
			// The player looked up is the arrow's source. Monster arrows go to the all-targets
			// handler when more than one target is listed. Player arrows are dispatched by
			// hitType.
			if ( targetPlayer.isMonster )
			{
				if (targetinfo.ListTargetPlayer.Count > 1)
				{
					OnArrowArrivedM2HTargetAll(firedSkill, arrowArrivalInfo);
				}
				else
				{
					OnArrowArrivedM2HTargetOne(firedSkill, arrowArrivalInfo);
				}
			}
			else
			{
				switch(firedSkill.hitType)
				{
				case HitType.SkillCancel:
					OnArrowArrivedPveSkillCancel(firedSkill, arrowArrivalInfo);
					break;
				case HitType.Weak:
					OnArrowArrivedPveWeakPoint(firedSkill, arrowArrivalInfo);
					break;
				case HitType.DestroyParts:
					OnArrowArrivedPveDestroyParts(firedSkill, arrowArrivalInfo);
					break;
				case HitType.PvpWeak:
					OnArrowArrivedPvpWeak(firedSkill, arrowArrivalInfo);
					break;
				case HitType.None:
					OnArrowArrivedMissed(firedSkill, arrowArrivalInfo);
					break;
				default:
					OnArrowArrivedNonParts(firedSkill, arrowArrivalInfo);
					break;
				}
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Only in PvP is a TheSummonHumanEnemy target treated as the mirror-arrow clone.
	/// </summary>
	private bool IsTargetMirrorClone( ArrowTargetInfo targetinfo )
	{
		// 거울화살 테크닉이 반영된 가상아군 소환수가 죽는 내용을 구현한다
		if ( Cache.Room.BattleMode == BattleMode.PvP
			&& targetinfo.TargetPlayer is TheSummonHumanEnemy )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The per-hit-type arrival handlers all forward to TriggerOnArrowArrived, except the missed
	/// one, which plays nothing.
	/// </summary>
	private void OnArrowArrivedM2HTargetAll(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedM2HTargetOne(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedPveSkillCancel(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedPveWeakPoint(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedPveDestroyParts(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedPvpCrack(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedPvpWeak(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private void OnArrowArrivedMissed(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		/* Nothing */
	}

	private void OnArrowArrivedNonParts(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnArrowArrived(firedSkill, arrowArrivalInfo);
	}

	private bool CheckIsBattleState()
	{
		if ( GameStateManager.GameState.BATTLE != Singleton<GameStateManager>.Instance.NowState)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Only ShooterType.SummonClone counts as a summon shooter.
	/// </summary>
	private bool IsSummonShooter( ShooterType shooterType )
	{
		switch( shooterType )
		{
			// 소환수가 쏜화살인경우 무시
			case ShooterType.SummonClone:
				return true;
		}

		return false;
	}

	private void AdjustFiredSkillByInGameTool( c_BattleFiredSkill firedSkill )
	{
	}

	/// <summary>
	/// Misses and CloneHit results play no arrival visuals. Every other result calls OnArrowArrived
	/// on each listed target with the same arrival data.
	/// </summary>
	private void TriggerOnArrowArrived( c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo )
	{
		ArrowTargetInfo targetinfo = arrowArrivalInfo.targetInfo;

		if (!targetinfo.HitPointResult.IsMissed()
			&& (HitPoint)targetinfo.HitPointResult != HitPoint.CloneHit )
		{
			foreach(TheBasePlayer player in targetinfo.ListTargetPlayer)
			{
				player.OnArrowArrived(firedSkill, targetinfo, arrowArrivalInfo.hitPos, arrowArrivalInfo.arrowId,
					arrowArrivalInfo.hitColor, arrowArrivalInfo.hitDir);
			}
		}
	}
		
	//Init
	public void InitCore()
	{
		// Notification processors are registered only on the first call. Later calls skip them but
		// still build a new rule runner, reconnect the local and offline proxies, refresh the
		// cached singletons and hook missions.
		if ( false == initFinish )
		{
			// rpcBarrier wraps mission RPC callbacks so their failures go to
			// HandleBattleRpcException.
			rpcBarrier = new ExceptionBarrier(HandleBattleRpcException);

			//main process
			InitAINoti();
			InitBattleNoti();
			InitBattleRoomNoti();
			InitBattleSurvivalRoomNoti();

			InitRevivalNoti();

			InitInGameMissionNotiRpc();
	
			InitEmoticonNoti();
		}

		// A new rule runner is built from the current room cache and battle mode for every battle.
		battleRuleRunner = new BattleRuleRunner(Cache.Room, Cache.Status.CurrentBattleMode);

		// The local-battle and offline proxies and the in-process AI handler receive the
		// controller's runner field by ref. GetAiNotifyHandler must return an
		// InprocessAINotifyHandler in these modes, or the cast throws.
		if (Singleton<Rpc>.I.BattleLocal != null)
		{
			Singleton<Rpc>.I.BattleLocal.SetBattleRuleRunner(ref battleRuleRunner);
			IAINotifyHandler ainh = Singleton<Rpc>.I.GetAiNotifyHandler();
			InprocessAINotifyHandler inah = (InprocessAINotifyHandler)ainh;
			inah.SetBattleRuleRunner(ref battleRuleRunner);
		}

		if (Singleton<Rpc>.I.BattleOfflineProxy != null)
		{
			Singleton<Rpc>.I.BattleOfflineProxy
				.SetBattleRuleRunner(ref battleRuleRunner);
			IAINotifyHandler ainh
				= Singleton<Rpc>.I.GetAiNotifyHandler();

			InprocessAINotifyHandler inah
				= (InprocessAINotifyHandler)ainh;

			inah.SetBattleRuleRunner(ref battleRuleRunner);
		}
		

		//singleton initialize
		InitFields();

		// Mission hooks are added only in PvP and Survival, matching the same check in
		// DestroyInGameMission.
		InitInGameMission();

		initFinish = true;
	}

	/// <summary>
	/// Survival notifications are registered only through this call, separately from InitCore.
	/// </summary>
	public void InitSurvival()
	{
		InitBattleSurvivalNoti();
	}

	private void ClearBattleCache()
	{
		lastCastSkill = null;
		lastFiredSkill = null;
	}

	/// <summary>
	/// The magazine starts full. Both the count and the maximum are taken from the local player's
	/// weapon MaxMag, so a weapon entry for MyPlayerId must exist.
	/// </summary>
	private void InitArrowCount()
	{
		c_BattlePlayerWeapon playerWeapon = roomCache.BattlePlayerWeaponList.FirstOrDefault(x => x.playerId == roomCache.MyPlayerId);
		roomCache.arrowCount = playerWeapon.MaxMag;
		roomCache.arrowMaxMagazine = playerWeapon.MaxMag;
	}

	//Get
	public BattleRuleRunner GetBattleRuleRunner()
	{
		return this.battleRuleRunner;
	}

	//purge
	public void DestroyCore()
	{	
		// DestroyInGameMission reads Cache.Room.BattleMode, so it runs before RemoveAllExceptMe
		// clears the cache. The arrow sync tables are emptied last.
		DestroyInGameMission();

		BattleAllEvent.FireEvtDestroyAI();

		Cache.RemoveAllExceptMe();

		DestroyHitSync();

		DestroyHitSyncDead();
	}

	/// <summary>
	/// Prepares a battle before it starts. It resets the result guard and arrow count, hooks UI
	/// input, and loads slot 0's skill, casting at once if the player model asks to.
	/// </summary>
	public void OnBattleReady()
	{
		alreadyShowBattleResult = false;

		ClearBattleCache();

		InitArrowCount();

		RegisterUiEvents();

		// Slot 0 must hold a skill. Its id becomes the loaded skill that CastImpl and FireImpl
		// use.
		roomCache.lastLoadedSkillId = roomCache.Me.SkillList.FirstOrDefault(x => x.slotId == 0).skillId;

		// clear & init myplayerhud
		playerManager.GetPlayerSurely(roomCache.MyPlayerId).OnLoadSkill(0, (bool needToCast) => {
			if ( needToCast )
			{
				CastImpl();
			}
		});

		DamageUIOn();
	}

	public void OnBattleStart()
	{
		// The state must become BATTLE before notifications are unblocked, or AI handlers would
		// throw their not-in-battle exception.
		GameStateManager.Instance.ChangeState(GameStateManager.GameState.BATTLE);

		Singleton<Rpc>.I.SetBlockGameNoti(false);

		InitBattleTimer();

		VerifyOnBattleStart();

		TryStartBattleLocalLifetime();

		BattleAllEvent.FireEvtBattleStart();

		if (Singleton<BattleTutorial>.Instance.TutorialStart)
		{
			BattleUIManager.BaseScene.BattleTimer.TutorialEndlessTime();
		}

		// In PvE, the server is told the battle is ready. Any error only shows a common popup.
		if (roomCache.MyMatchType == MatchType.PvE)
		{
			BattlePVESingleRPCHelper.BattlePVESingleReady(PVEDataHelp.PVEDataHelper.BattleId, (Exception e) =>
			{
				if ( e != null )
				{
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
			});
		}

		// The rule runner starts last, after the timer, local lifetime and start event are set up.
		battleRuleRunner.BattleStart();

		UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear = true;
	}

	public void TutorialSetting()
	{
		CastImpl();
	}

	public void TutorialDestroyBattleTimer()
	{
		DestroyBattleTimer();
	}

	public void TutorialReset()
	{
		UnregisterUiEvents();

		FmodAudioController.Instance.StopLoopSound();
	}

	//강제종료시 처리 : 
	public void OnBattleEnd()
	{
		// Notifications are blocked first, so server messages arriving during teardown are
		// ignored. The rule runner is dropped near the end, which OnCastSkillAll checks for.
		Singleton<Rpc>.I.SetBlockGameNoti(true);

		TryEndBattleLocalLifetime();

		//ForceDestroyEffect
		UnitySingleton<EffectPlayer>.Instance.ForceDestroy();

		UnregisterUiEvents();

		DestroyBattleTimer();

		DamageUIOff();

		DestroyCloneModelIfExist();

		BattleAllEvent.FireEvtBattleEnd();

		battleRuleRunner = null;

		FmodAudioController.Instance.StopLoopSound();
	}

	private void TryStartBattleLocalLifetime()
	{
		if ( Singleton<Rpc>.I.BattleLocalLifetime != null )
		{
			Singleton<Rpc>.I.BattleLocalLifetime.OnBattleStart();
		}
	}

	private void TryEndBattleLocalLifetime()
	{
		if ( Singleton<Rpc>.I.BattleLocalLifetime != null )
		{
			Singleton<Rpc>.I.BattleLocalLifetime.OnBattleEnd();
		}
	}
	
	/// <summary>
	/// Caches the singletons and the current Cache.Room reference. roomCache keeps the room that
	/// existed when InitCore ran, so InitCore must run after the battle's room is in place.
	/// </summary>
	private void InitFields()
	{
		battleRpc = Singleton<Rpc>.I.BattleRpc;
		roomCache = Cache.Room;
		playerManager = Singleton<PlayerManager>.I;
		uiManager = Singleton<BattleUIManager>.I;
		scheduler = Singleton<TimeScheduler>.I;
	}

	/// <summary>
	/// UnregisterUiEvents removes exactly these five handlers. OnBattleEnd and TutorialReset call
	/// it so repeated battles do not stack duplicate handlers.
	/// </summary>
	private void RegisterUiEvents()
	{
		BattleUIManager.BaseScene.SkillSlot.OnSkillActive += SkillSlot_OnSkillActive;
		uiManager.OnPullBowTrigger += BowTrigger_OnPull;
		uiManager.OnReleaseBowTrigger += BowTrigger_OnRelease;
		uiManager.OnTouchCrossbowTrigger += CrossbowTrigger_OnTouch;
		uiManager.OnTouchItemSlot += ItemSlot_OnTouch;
	}

	private void UnregisterUiEvents()
	{
		BattleUIManager.BaseScene.SkillSlot.OnSkillActive -= SkillSlot_OnSkillActive;
		uiManager.OnPullBowTrigger -= BowTrigger_OnPull;
		uiManager.OnReleaseBowTrigger -= BowTrigger_OnRelease;
		uiManager.OnTouchCrossbowTrigger -= CrossbowTrigger_OnTouch;
		uiManager.OnTouchItemSlot -= ItemSlot_OnTouch;
	}
	
	private void InitBattleTimer()
	{
		// Raid-boss battles time their length by raidId, and other match types by stageId.
		// OnBattleTimeOut is called when the timer runs out.
		int totalbattletime = ModeUtil.GetTotalBattleTime(roomCache.MyMatchType == MatchType.PvERaidBoss ? roomCache.raidId : roomCache.stageId);

		BattleUIManager.BaseScene.UpdateBattleTimerData(totalbattletime);
		BattleUIManager.BaseScene.BattleTimer.StartTimer (OnBattleTimeOut);
	}

	private void DestroyBattleTimer()
	{
		if (battleTimeOutSchedule != null)
		{
			Singleton<TimeScheduler>.I.RemoveSchedule(battleTimeOutSchedule);
		}
		battleTimeOutSchedule = null;

		BattleUIManager.BaseScene.BattleTimer.DestroyDelegate ();
	}

	private void VerifyOnBattleStart()
	{
	}

	private void DamageUIOn()
	{
		UnitySingleton<DamageUIRoot>.Instance.ShowUI(true);
	}

	private void DamageUIOff()
	{
		UnitySingleton<DamageUIRoot>.Instance.ShowUI(false);
	}

	//Destroy Clone Model
	private void DestroyCloneModelIfExist()
	{
		DestroySummonClone();
	}

	public void Update()
	{
	}  
	
	/// <summary>
	/// Switches the loaded skill to the one in the touched slot and lets the player model decide
	/// whether a cast must start again.
	/// </summary>
	private void SkillSlot_OnSkillActive(int slotIndex)
	{
		try
		{
			c_BattlePlayerSkill skill = roomCache.Me.SkillList.FirstOrDefault(x => x.slotId == slotIndex);
			if (skill == null)
			{
				// An empty slot only logs an error and returns, so the previously loaded skill
				// stays active.
				BattleLog.LogError("The player({0}, me) has no slot({1}). Use the first.", roomCache.MyPlayerId, slotIndex);
				return;
			}
			roomCache.lastLoadedSkillId = skill.skillId;

			playerManager.GetPlayerSurely(roomCache.MyPlayerId).OnLoadSkill(skill.slotId, (bool needToCast) => {
				if ( needToCast )
				{
					CastImpl();
				}
			});
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	public void SendMaxzoomRpc()
	{
		try
		{
			battleRpc.PullingEnd(Cache.Room.MyPlayerId, 100);
		}
		catch(Exception e)
		{
			TryHandleBattleRpcException(e);
		}
	}

	/// <summary>
	/// Pulling the bow sets IsPulling and starts the cast. The replay manager records the pull
	/// after the cast runs.
	/// </summary>
	private void BowTrigger_OnPull()
	{
		UnitySingletonPersistent<GameManager>.Instance.IsPulling = true;

		CastImpl();

		Singleton<Hwal2.Replay.ReplayManager>.I.BowTrigger_OnPull ();
	}

	/// <summary>
	/// Releasing the bow clears IsPulling, fires, and records the release for replay.
	/// </summary>
	private void BowTrigger_OnRelease()
	{
		UnitySingletonPersistent<GameManager>.Instance.IsPulling = false;

		FireImpl();

		Singleton<Hwal2.Replay.ReplayManager>.I.BowTrigger_OnRelease ();
	}

	/// <summary>
	/// A crossbow touch fires at once, and replay recording is optional. It always reports the
	/// touch as handled.
	/// </summary>
	private bool CrossbowTrigger_OnTouch(bool b_need_record)
	{
		FireImpl();

		if ( b_need_record )
		{
			Singleton<Hwal2.Replay.ReplayManager>.I.CrossbowTrigger_OnTouch ();
		}

		return true;
	}

	/// <summary>
	/// Uses the item in the touched slot. Each target goes first through the local rule runner and
	/// then the server call. Target type 2 hits every player on another team, and type 3 hits the
	/// user.
	/// </summary>
	private void ItemSlot_OnTouch(int slotId)
	{
		try
		{
			long sourceId = roomCache.MyPlayerId;
	
			c_BattlePlayerSkill playerItem =
				roomCache.BattlePlayerSkillList
					.FirstOrDefault(x => x.slotId == slotId && x.playerId == sourceId);

			if (playerItem == null)
			{
				return;
			}
			
			// An item with no uses left is ignored after an error log, and nothing is sent.
			if (playerItem.skillCount <= 0)
			{
				BattleLog.LogError("Ignored UseItem from the client");
				return;
			}

			l_Skill l_skill = l_Skill.List.Find(delegate (l_Skill x) { return x.Id == playerItem.skillId; } );

			DateTime useTime = DateTime.Now;

			// Target type 2 covers every player whose team differs from the local player's team.
			if (l_skill.Target == 2)
			{
				//player except sourcePlayer
				
				if (playerItem.skillId == 20012)// arrowswap
				{
					// For the skill id commented as arrow swap, the loader is hidden, any cast is
					// cancelled and the magazine refilled. Other skill buttons and the bow trigger
					// stay locked until ResetSkillClick after the loop.
					uiManager.ArrowLoaderInActive();

					playerManager.GetPlayerSurely(sourceId).TrySkillCancel();

					roomCache.SetArrowFull();

					// to lock other skill buttons
					Singleton<BattleUIManager>.I.LockSkillSlot = true;
					// to deactivate bowAni and keep trigger locked
					Singleton<BattleUIManager>.I.HoldingArrowLoader = true;

					UnitySingletonPersistent<GameManager>.Instance.IsPulling = false;

				}

				// One local rule run and one server call are made per opposing player. For
				// example, three opposing players produce three UseItem calls with the same slot
				// and time.
				List<c_BattlePlayer> listTarget = roomCache.BattlePlayerList.FindAll(
						x=>x.teamId != roomCache.Me.teamId
						);
				for (int i = 0; i < listTarget.Count; ++i)
				{
					//	1. ClientOnly
					c_BattleFiredSkill firedSkill;
					c_BattlePlayerSkill item;
					c_BattleTriggeredBuff triggerInfo;
					battleRuleRunner.UseItem(slotId, sourceId, listTarget[i].playerId, useTime, out firedSkill, out item, out triggerInfo);

					//	2. Ask & Sync
					try
					{
						if ( roomCache.MyMatchType == MatchType.Survival)
						{
							// In Survival, a negative skillCountForSurvival means the use costs
							// currency. The cost is subtracted locally and UseItemOnCost is sent.
							// A value of zero or more sends plain UseItem.
							if (playerItem.skillCountForSurvival < 0)
							{
								updateUseSkillUserCostSubtraction();
								battleRpc.UseItemOnCost(sourceId, listTarget[i].playerId, slotId, useTime);
							}
							else
							{
								battleRpc.UseItem(sourceId, listTarget[i].playerId, slotId, useTime);
							}
						}
						else
						{
							battleRpc.UseItem(sourceId, listTarget[i].playerId, slotId, useTime);
						}
					}
					catch( Exception e)
					{
						TryHandleBattleRpcException(e);
					}
				}

				if (playerItem.skillId == 20012)// arrowswap
				{
					BattleUIManager.BaseScene.SkillSlot.ResetSkillClick();
				}
			}
			else if (l_skill.Target == 3)
			{
				//player source is me
				//	1. ClientOnly
				c_BattleFiredSkill firedSkill;
				c_BattlePlayerSkill item;
				
				c_BattleTriggeredBuff triggerInfo;
				battleRuleRunner.UseItem(slotId, sourceId, sourceId, useTime, out firedSkill, out item, out triggerInfo);

				//	2. Ask & Sync
				try
				{
					if ( roomCache.MyMatchType == MatchType.Survival)
					{
						if (playerItem.skillCountForSurvival < 0)
						{
							updateUseSkillUserCostSubtraction();
							battleRpc.UseItemOnCost(sourceId, sourceId, slotId, useTime);
						}
						else
						{
							battleRpc.UseItem(sourceId, sourceId, slotId, useTime);
						}
					}
					else
					{
						battleRpc.UseItem(sourceId, sourceId, slotId, useTime);
					}
				}
				catch(Exception e)
				{
					TryHandleBattleRpcException(e);
				}
			}

			// The slot UI and replay record update even when the skill's Target is neither 2 nor 3
			// and nothing was used.
			BattleUIManager.BaseScene.SkillSlot.UpdateSkillData(playerItem);

			Hwal2.Replay.ReplayManager.Instance.ItemSlot_OnTouch (slotId);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Starts casting the loaded skill at the current enemy. The rule runner records it locally,
	/// the server is told, and the cast animation plays. A server failure is reported but the
	/// animation still plays.
	/// </summary>
	private void CastImpl()
	{
		try
		{
			DateTime castTime = DateTime.Now;
			c_BattlePlayer me = roomCache.Me;
			c_BattlePlayer enemy = roomCache.Enemy;
			
			int loadedSkillId = roomCache.lastLoadedSkillId;
			// A loaded skill id of 0 means nothing is loaded. The throw goes to the outer catch,
			// which resets the arrow loader and pulling UI.
			if (loadedSkillId == 0)
			{
				throw new Hwal2ClientException("No Loaded Skill.");
			}
			
			//1. ClientOnly
			c_BattleCastedSkill castedSkill = battleRuleRunner.CastSkill(loadedSkillId, me.playerId, enemy.playerId, castTime);
			
			try
			{
				//2. Ask & Sync
				battleRpc.CastSkill(me.playerId, enemy.playerId, castedSkill.skillId, castTime, castedSkill.Skill.CastingTime);
			}
			catch(Exception e)
			{
				TryHandleBattleRpcException(e);
			}

			List<long> targetList = new List<long>() { castedSkill.targetId };
			// The completion callback runs UnstableShot when the player model invokes it.
			playerManager.GetPlayerSurely(me.playerId).OnCast(castedSkill.sourceId, targetList, castedSkill.skillId,
				castedSkill.Skill.CastingTime, castedSkill.Skill.AnimationGroupName, () =>
				{
					uiManager.UnstableShot();
				}
			);
		}
		catch(Exception e)
		{
			Singleton<BattleUIManager>.I.ArrowLoaderInActive();
			Singleton<BattleUIManager>.I.PullingEnd();
			Singleton<BattleUIManager>.I.ArrowLoaderActive();
			HandleException(e);
		}
	}

	/// <summary>
	/// Fires the loaded skill. It aims, the local rule runner computes the result first, the server
	/// is sent the shot, and the arrow launches with ArrowTargetInfo_OnArrowArrived as its arrival
	/// callback.
	/// </summary>
	private void FireImpl()
	{
		try
		{
			DateTime fireTime = DateTime.Now;
			c_BattlePlayer caster = roomCache.Me;
			c_BattlePlayer target = roomCache.Enemy;
			bool noGroggyShot = false;

			c_BattlePlayerSkill playerSkill = roomCache.BattlePlayerSkillList
					.FirstOrDefault(x => x.skillId == roomCache.lastLoadedSkillId
					&& x.playerId == caster.playerId);
	
			// A loaded skill with no entry for the local player returns silently, with no arrow
			// and no decrement.
			if (playerSkill == null)
			{
				return;
			}

			// if a no-groggy shot is possible, shoot a no-groggy arrow
			if (UnitySingletonPersistent<GameManager>.Instance.nogroggyPossible == true)
			{
				UnitySingleton<EffectPlayer>.Instance.StartHUDEffect("FX_HUD_nogroggy_shot");
				UnitySingleton<CameraEffect>.Instance.RecorverShake();
				noGroggyShot = true;

				if (UnitySingletonPersistent<GameManager>.Instance.NogroggyCoroutine != null)
				{
					UnitySingletonPersistent<GameManager>.Instance.StopCoroutine(UnitySingletonPersistent<GameManager>.Instance.NogroggyCoroutine);
				}

				UnitySingletonPersistent<GameManager>.Instance.nogroggyPossible.Value = false;
			}

			ArrowTargetInfo aimedResult;

			// A no-groggy shot reuses the stored target info when one exists. Otherwise the shot
			// is aimed fresh with AimUtil.Aim.
			if (noGroggyShot == true && UnitySingletonPersistent<GameManager>.Instance.NogroggyTargetInfo != null)
			{
				aimedResult = UnitySingletonPersistent<GameManager>.Instance.NogroggyTargetInfo;
			}
			else
			{
				aimedResult = AimUtil.Aim();
			}

			// Assigning the callback routes this arrow's arrival back into this controller's sync
			// logic.
			aimedResult.OnArrowArrived = ArrowTargetInfo_OnArrowArrived;

			//2. ClientOnly (Result first)
			c_BattleFiredSkill firedSkill = new c_BattleFiredSkill();
			// If the local fire throws, the error goes to the RPC handler and the empty
			// c_BattleFiredSkill created above is used for the rest of the shot.
			try
			{
				c_BattleTriggeredBuff triggerInfo;
				battleRuleRunner.FireSkill(roomCache.lastLoadedSkillId, caster.playerId, target.playerId,
					fireTime, aimedResult.ColliderIndex, (HitPoint)aimedResult.HitPointResult,
					out firedSkill, out triggerInfo, false, aimedResult.IsSummonClone, roomCache.arrowCount);
			}
			catch(Exception e)
			{
				TryHandleBattleRpcException(e);
			}
			
			aimedResult.FiredSkillList = new List<c_BattleFiredSkill>() { firedSkill };

			// BeforeFire listeners run here, including the mission hook that sends a mission
			// action for this skill instance.
			BattleAllEvent.FireEvtBeforeFire(firedSkill);

			//preload skill effect
			List<c_BattleFiredSpecialOption> listfiredspecialoptions = Cache.Room.BattleFiredSpecialOption.FindAll(
				delegate (c_BattleFiredSpecialOption x) { return (x.RecentSkillInstanceId == firedSkill.skillInstanceId && x.IsNeedToShowEffect); });

			// Special options waiting to show their effect on this skill instance are attached to
			// the arrow, so OnHitSync can play them on arrival.
			for (int i = 0; i < listfiredspecialoptions.Count; ++i)
			{
				aimedResult.ListSpecialOptionID.Add(listfiredspecialoptions[i].SpecialID);
			}

			//3. Ask & Sync (skilId, hitPoint, colli)
			try
			{
				if (roomCache.MyMatchType == MatchType.Survival)
				{
					// In Survival, the cost path needs both a non-negative skillCount and a
					// negative skillCountForSurvival. For example, counts 3 and -1 send
					// FireSkillOnCost after subtracting the cost locally.
					if ((playerSkill.skillCount >= 0) && (playerSkill.skillCountForSurvival < 0))
					{
						updateUseSkillUserCostSubtraction();
						battleRpc.FireSkillOnCost(caster.playerId, target.playerId, firedSkill.skillId, fireTime,
							(int)firedSkill.hitType, (HitPoint)aimedResult.HitPointResult, aimedResult.ColliderIndex,
							roomCache.arrowCount, noGroggyShot);
					}
					else
					{
						battleRpc.FireSkill(caster.playerId, target.playerId, firedSkill.skillId, fireTime,
							(int)firedSkill.hitType, (HitPoint)aimedResult.HitPointResult, aimedResult.ColliderIndex,
							roomCache.arrowCount, noGroggyShot);
					}
				}
				else
				{
					battleRpc.FireSkill(caster.playerId, target.playerId, firedSkill.skillId, fireTime,
						(int)firedSkill.hitType, (HitPoint)aimedResult.HitPointResult, aimedResult.ColliderIndex,
						roomCache.arrowCount, noGroggyShot);
				}
			}
			catch(Exception e)
			{
				TryHandleBattleRpcException(e);
			}

			// The player model may ask for the next cast once the shot finishes, and CastImpl runs
			// in that case.
			playerManager.GetPlayerSurely(caster.playerId).OnFire(firedSkill, aimedResult, (needToCast) =>
			{
				if ( needToCast )
				{
					CastImpl();
				}
			});

			// The count sent to the rule runner and server is the value before this decrement.
			// With 5 arrows, the shot reports 5 and leaves 4.
			roomCache.DecArrowCount();
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Subtracts the survival skill cost from the matching currency in the local cache. The
	/// currency item and amount come from system variables. For example, a Gold item with cost 10
	/// lowers SelectedPlayer.Gold by 10.
	/// </summary>
	private void updateUseSkillUserCostSubtraction()
	{
		int itemId = l_SystemVariable.GetData<int>(SystemVariable.SurvivalSkillCostTypeId);
		int costValue = l_SystemVariable.GetData<int>(SystemVariable.SurvivalSkillCostCount);

		l_Item l_item = l_Item.DicTable[itemId];
		switch (l_item.SubCategory)
		{
		case ItemSubCategory.Gold:
			Cache.Me.SelectedPlayer.Gold -= costValue;
			break;
		case ItemSubCategory.Goldbar:
			// Goldbar costs are taken from the account's Cash field, not a player field.
			Cache.Me.Account.Cash-= costValue;
			break;
		case ItemSubCategory.GoldenArrow:
			Cache.Me.SelectedPlayer.GoldenArrow -= costValue;
			break;
		case ItemSubCategory.IAP:
			// IAP, MysteryCrystal and other subcategories change no local balance.
			break;
		case ItemSubCategory.ArenaToken1:
			Cache.Me.SelectedPlayer.ArenaToken1 -= costValue;
			break;
		case ItemSubCategory.MysteryCrystal:
			break;
		case ItemSubCategory.LuckyBag:
			Cache.Me.SelectedPlayer.EventCoin -= costValue;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// A newly created clone is left in None, so handlers do not mirror actions to it until
	/// StartSummonClone.
	/// </summary>
	public void CreateSummonClone(long summonPlayerId)
	{
		Singleton<PlayerManager>.I.CreateSummonClone(summonPlayerId);
		CurSummonCloneState = SummonCloneState.None;
	}

	/// <summary>
	/// Each existing summon is stopped first, which removes its buff and ends it, before all clones
	/// are destroyed and the state returns to None.
	/// </summary>
	public void DestroySummonClone()
	{
		// for revive
		List<TheSummon> list = Singleton<PlayerManager>.I.GetSumonList();
		foreach( TheSummon item in list )
		{
			StopSummonClone(item.PLAYERID);
		}

		Singleton<PlayerManager>.I.DestroyAllSummonClone();
		CurSummonCloneState = SummonCloneState.None;
	}

	/// <summary>
	/// The state is set to Start before the position coroutine begins, because that coroutine stops
	/// as soon as the state is no longer Start.
	/// </summary>
	public void StartSummonClone(long summonPlayerId)
	{
		CurSummonCloneState = SummonCloneState.Start;

		SetSummonHumanEnemyPosition(summonPlayerId, CurSummonCloneState);

		TheBasePlayer enemy = Singleton<PlayerManager>.I.GetEnemySurely(summonPlayerId);
		TheSummon summonEnemy = Singleton<PlayerManager>.I.GetSummonEnemySurely(summonPlayerId);
		summonEnemy.SetSummoner(enemy);
		summonEnemy.Creature.TriggerPlayBattle();

		enemy.OnSummonStart();
		summonEnemy.OnSummonStart();
	}

	public void EndSummonClone(long summonPlayerId)
	{
		// Ending does nothing unless SummonUtil reports the clone as started, so repeated ends are
		// ignored.
		if ( true == SummonUtil.IsSummonCloneStarted(summonPlayerId) )
		{	
			CurSummonCloneState = SummonCloneState.End;

			SetSummonHumanEnemyPosition(summonPlayerId, CurSummonCloneState);

			TheBasePlayer enemy = Singleton<PlayerManager>.I.GetEnemySurely(summonPlayerId);
			TheSummon summonEnemy = Singleton<PlayerManager>.I.GetSummonEnemySurely(summonPlayerId);

			enemy.OnSummonEnd();
			summonEnemy.OnSummonEnd();
		}
	}

	public void StopSummonClone(long summonPlayerId)
	{
		// The mirror-image buff is removed through the rule runner before the clone is ended
		// visually.
		battleRuleRunner.RemoveBuffBySkillFunction(summonPlayerId, summonPlayerId, SkillFunction.MirrorImageItemEffect);

		EndSummonClone(summonPlayerId);
	}

	/// <summary>
	/// A clone hit plays the synced hit at once, with no server pairing, and then ends the clone of
	/// the shot's target.
	/// </summary>
	public void HitSummonClone(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		OnHitForceSyncSummonClone(firedSkill, arrowArrivalInfo);

		EndSummonClone(firedSkill.targetId);
	}

	public void SetSummonHumanEnemyPosition(long playerId, SummonCloneState state)
	{
		// Both movements run as coroutines on the persistent GameManager. A None state throws.
		if ( state == SummonCloneState.Start )
		{
			//summon mode start 
			UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(MoveEnemyAfterSummonCreation(playerId));
		}
		else if ( state == SummonCloneState.End )
		{
			//summon mode end
			UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(MoveEnemyAfterSummonDelete(playerId));
		}
		else
		{
			throw new Hwal2ClientException("no state");
		}
	}

	public SummonCloneState CurSummonCloneState
	{
		get;
		private set;
	}

	/// <summary>
	/// Public tuning values. The offset is the local-z distance for enemy and clone, and the speeds
	/// scale the per-frame Lerp fraction.
	/// </summary>
	public float DistOffsetSummonHumanEnemy = 5f;
	public int MoveSpeedAfterSummonCreation = 10;
	public int MoveSpeedAfterSummonDelete = 10;

	/// <summary>
	/// Moves the enemy and the clone to opposite sides along local z. The side is random: an even
	/// roll puts the enemy at +offset and the clone at -offset, and an odd roll swaps them.
	/// </summary>
	private IEnumerator MoveEnemyAfterSummonCreation(long playerId)
	{
		TheBasePlayer humanEnemy = Singleton<PlayerManager>.I.GetEnemySurely(playerId);
		TheSummon summon = Singleton<PlayerManager>.I.GetSummonEnemySurely(playerId);

		int rn = Zenrobex.FLRandom.Instance.Range(0, 12);
		// For example, roll 4 gives randDir 1, so with the default offset 5 the enemy heads to z =
		// 5 and the clone to z = -5.
		int randDir = ((rn % 2) == 0) ? 1 : -1;

		Vector3 targetSummonPos = new Vector3(0, 0, -1 * randDir * DistOffsetSummonHumanEnemy);
		Vector3 targetEnemyPos = new Vector3(0, 0, 1 * randDir * DistOffsetSummonHumanEnemy);

		while ( true )
		{
			// Each frame closes part of the remaining gap. At 60 fps, 0.0167 × 10 is about 0.17 of
			// the distance per frame. The enemy moves one step even on the frame the loop then
			// stops.
			Vector3 hpos = Vector3.Lerp(humanEnemy.Creature.transform.localPosition, targetEnemyPos, Time.deltaTime * MoveSpeedAfterSummonCreation);
			humanEnemy.Creature.transform.localPosition = hpos;
		
			if ( null == summon )
			{
				yield break;
			}

			if ( CurSummonCloneState != SummonCloneState.Start )
			{
				yield break;
			}

			Vector3 spos = Vector3.Lerp(summon.Creature.transform.localPosition, targetSummonPos, Time.deltaTime * MoveSpeedAfterSummonCreation);
			summon.Creature.transform.localPosition = spos;

			// Unity's Vector3 equality is approximate, so the loop ends once both positions are
			// close enough to their targets.
			if ( hpos == targetEnemyPos && spos == targetSummonPos )
			{
				yield break;
			}

			yield return null;
		}
	}

	private IEnumerator MoveEnemyAfterSummonDelete(long playerId)
	{
		TheBasePlayer humanEnemy = Singleton<PlayerManager>.I.GetEnemySurely(playerId);
		TheSummon summon = Singleton<PlayerManager>.I.GetSummonEnemySurely(playerId);

		while ( true )
		{
			// After the clone ends, the enemy glides back to its local origin using the same
			// per-frame Lerp. It stops when approximately there.
			Vector3 pos = Vector3.Lerp(humanEnemy.Creature.transform.localPosition, new Vector3(0f, 0f, 0f), Time.deltaTime * MoveSpeedAfterSummonDelete);
			humanEnemy.Creature.transform.localPosition = pos;

			if ( pos == new Vector3(0f, 0f, 0f) )
			{
				yield break;
			}

			yield return null;
		}
	}

	private void OnBattleTimeOut()
	{
		// A timer expiring after the room already ended only logs. Only PvE reacts to timeouts.
		if ( roomCache.isEnd )
		{
			BattleLog.LogError("OnBattleTimeOut() called but roomCache.isEnd is true.");
			return;
		}

		NotifyBattleEndByTimeOut();
	}

	private void TryHandleBattleRpcException(Exception e)
	{
		// A null exception is ignored. Anything else is shown through the battle RPC exception
		// popup.
		if ( e != null )
		{
			HandleBattleRpcException(e);
		}
	}

	private void HandleBattleRpcException(Exception e)
	{
		RpcExceptionHandling.ShowBattleException(e);
	}

	private void HandleException(Exception e)
	{
	}

	public void SummonTest()
	{
		DateTime useTime = DateTime.Now;

		c_BattleFiredSkill firedSkill;
		c_BattlePlayerSkill item;
		c_BattleTriggeredBuff triggerInfo;
		battleRuleRunner.UseItem (0, -5, -5, useTime, out firedSkill, out item, out triggerInfo);

		try
		{
			battleRpc.UseItem(-5, -5, 0, useTime);
		}
		catch( Exception e)
		{
			TryHandleBattleRpcException(e);
		}
	}

	/// <summary>
	/// Clears battle state, then unloads the battlefield and resets PlayerManager.
	/// </summary>
	public void Destroying()
	{
		DestroyCore();
		UnloadCharacterAndBattleField();
	}

	private void UnloadCharacterAndBattleField()
	{
		MapUtil.UnloadBattleField();
		Singleton<PlayerManager>.Instance.Reset();
	}

	/// <summary>
	/// Only the fire-notification pairings are cleared here. Kill and all-dead pairings are cleared
	/// in DestroyHitSyncDead.
	/// </summary>
	private void DestroyHitSync()
	{
		arrowArrivalAndFireNotiSync.Clear();
	}

	/// <summary>
	/// Immediate hit visuals, played before the server's fire result is paired with the arrow.
	/// </summary>
	private void OnHitNonSync(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		try
		{
			TriggerOnHitNonSync( firedSkill, arrowArrivalInfo );
			return;
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Plays the server-confirmed hit. Special-option hit or miss effects play first, chosen by who
	/// shot. Then the hit is routed by whether the shooter is a monster and by hitType.
	/// </summary>
	private void OnHitSync(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		try
		{
			List<int> listspecialoptionid = arrowArrivalInfo.targetInfo.ListSpecialOptionID;
			for (int i = 0; i < listspecialoptionid.Count; ++i)
			{
				// An id of 0 is not an option and is skipped.
				if (listspecialoptionid[i] == 0)
				{
					continue;
				}

				// The first cached option with this SpecialID is marked as shown. The
				// IsNeedToShowEffect filter in FireImpl then stops it from being attached to later
				// arrows.
				Cache.Room.BattleFiredSpecialOption.Find(
					delegate (c_BattleFiredSpecialOption x) { return x.SpecialID == listspecialoptionid[i]; }).IsNeedToShowEffect = false;

				int effecttriggerID = l_SpecialOption.List.Find(delegate (l_SpecialOption x) {return x.Id == listspecialoptionid[i];}).EffectTriggerId;

				l_EffectTrigger l_effecttrigger = l_EffectTrigger.List.Find(delegate (l_EffectTrigger x) { return x.Id == effecttriggerID; });

				if (l_effecttrigger == null)
				{
					continue;
				}

				// The local player's shots play HUD effects plus 3D effects on the enemy model. An
				// enemy's shots use its own model and the Enemy* fields. An ally's shots play only
				// on the ally's model, through SpecialOptionEffect with the Enemy*Hud fields.
				if (Cache.Room.IsMe(firedSkill.sourceId))
				{
					if (HitPointHelper.IsMissed(firedSkill.hitPoint))
					{
						Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.MissHud, listspecialoptionid[i],
																	 firedSkill.sourceId, firedSkill.skillInstanceId);
					}
					else
					{
						Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.HitHud, listspecialoptionid[i],
																	 firedSkill.sourceId, firedSkill.skillInstanceId);
					}

					if (HitPointHelper.IsMissed(firedSkill.hitPoint))
					{
						playerManager.GetPlayerSurely(Cache.Room.Enemy.playerId).SpecialOptionEffect (l_effecttrigger.Miss3D, listspecialoptionid[i],
																			firedSkill.sourceId, firedSkill.skillInstanceId);
					}
					else
					{
						playerManager.GetPlayerSurely(Cache.Room.Enemy.playerId).SpecialOptionEffect (l_effecttrigger.Hit3D, listspecialoptionid[i],
																			firedSkill.sourceId, firedSkill.skillInstanceId);
					}
				}
				else if(Cache.Room.IsEnemy(firedSkill.sourceId))
				{
					if (HitPointHelper.IsMissed(firedSkill.hitPoint))
					{
						Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.EnemyMissHud, listspecialoptionid[i],
																	 firedSkill.sourceId, firedSkill.skillInstanceId);
					}
					else
					{
						Singleton<SpOptEffectUtility>.I.PlayHudEffect(l_effecttrigger.EnemyHitHud, listspecialoptionid[i],
																	 firedSkill.sourceId, firedSkill.skillInstanceId);
					}

					if (HitPointHelper.IsMissed(firedSkill.hitPoint))
					{
						playerManager.GetPlayerSurely(firedSkill.sourceId).SpecialOptionEffect (l_effecttrigger.EnemyMiss3D, listspecialoptionid[i],
																			firedSkill.sourceId, firedSkill.skillInstanceId);
					}
					else
					{
						playerManager.GetPlayerSurely(firedSkill.sourceId).SpecialOptionEffect (l_effecttrigger.EnemyHit3D, listspecialoptionid[i],
																			firedSkill.sourceId, firedSkill.skillInstanceId);
					}
				}
				else if(Cache.Room.IsAlly(firedSkill.sourceId))
				{
					if (HitPointHelper.IsMissed(firedSkill.hitPoint))
					{
						playerManager.GetPlayerSurely(firedSkill.sourceId).SpecialOptionEffect (l_effecttrigger.EnemyMissHud, listspecialoptionid[i],
																			firedSkill.sourceId, firedSkill.skillInstanceId);
					}
					else
					{
						playerManager.GetPlayerSurely(firedSkill.sourceId).SpecialOptionEffect (l_effecttrigger.EnemyHitHud, listspecialoptionid[i],
																			firedSkill.sourceId, firedSkill.skillInstanceId);
					}
				}
			}
			
			// First requires the shooter to be in the battle player list. It throws otherwise, and
			// the throw goes to the catch.
			c_BattlePlayer sourcePlayer = roomCache.BattlePlayerList.First(x => x.playerId == firedSkill.sourceId);
			if ( sourcePlayer.isMonster )
			{
				// from here are view effect item
				if ( arrowArrivalInfo.targetInfo.ListTargetPlayer.Count > 1 )
				{
					OnHitSyncM2HTargetAll(firedSkill, arrowArrivalInfo);
				}
				else
				{
					OnHitSyncM2HTargetOne(firedSkill, arrowArrivalInfo);
				}
			}
			else
			{
				switch ( firedSkill.hitType )
				{
					case HitType.SkillCancel:
						OnHitSyncPveSkillCancel(firedSkill, arrowArrivalInfo);
						break;
					case HitType.Weak:
						OnHitSyncPveWeakPoint(firedSkill, arrowArrivalInfo);
						break;
					case HitType.DestroyParts:
						OnHitSyncPveDestroyParts(firedSkill, arrowArrivalInfo);
						break;
					case HitType.PvpWeak:
						OnHitSyncPvpWeak(firedSkill, arrowArrivalInfo);
						break;
					case HitType.None:
						OnHitSyncMissed(firedSkill, arrowArrivalInfo);
						break;
					default:
						OnHitSyncNonParts(firedSkill, arrowArrivalInfo);
						break;
				}
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	private void OnHitSyncM2HTargetAll(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	private void OnHitSyncM2HTargetOne(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	/// <summary>
	/// A successful cancel hides the monster's latest cancel point and plays the cancel on the
	/// target. The cancel counter UI updates whether or not the cancel happened.
	/// </summary>
	private void OnHitSyncPveSkillCancel(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		c_BattleFiredParts firedParts = firedSkill.FiredParts;

		TheBasePlayer player = arrowArrivalInfo.targetInfo.TargetPlayer;

		if (firedParts.isSkillCancel == true)
		{
			HideSkillCancelPointByCancelation(firedSkill.targetId, firedParts.skillCancelPartsSkillInstanceId);
			player.DoSkillCancel(firedSkill.skillInstanceId, arrowArrivalInfo.targetInfo);
		}

		BattleUIManager.BaseScene.SkillCancle_Update(firedParts.curCancelCount, firedSkill.sourceId);
		
		TriggerOnHitSync(firedSkill, arrowArrivalInfo);
	}
	
	private void OnHitSyncPveWeakPoint(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	private void OnHitSyncPveDestroyParts(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		c_BattleFiredParts firedParts = firedSkill.FiredParts;

		TheBasePlayer player = arrowArrivalInfo.targetInfo.TargetPlayer;

		// Break visuals play when the part is damaged or broken. A broken part that is the room's
		// random weak part also reveals the weak point.
		if (firedParts.curPartsStatus == BreakablePartsStatus.Damaged || firedParts.isPartsBroken == true)
		{
			player.DoBreakParts(firedParts.hitPoint, firedParts.curPartsStatus);
		}

		if (firedParts.isPartsBroken == true)
		{
			if (Cache.Room.RandomPveWeakInpartsPoint == firedParts.hitPoint)
			{
				player.OnShowWeakPoint(firedParts.partsIndex);
			}

			Transform partsTF = player.Creature.FindColliderOnlyIndex(firedParts.partsIndex).transform;

			Vector3 partPos = partsTF.position;
			// The part's world position is converted to screen space with the main camera, then
			// into the UI camera's world space. z is zeroed so the Bezier effect flies flat to the
			// parts-break status group.
			Vector3 screenPos = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(BattleSceneUI.NAME).UICam.ScreenToWorldPoint(MainCamera.I.camera.WorldToScreenPoint(partPos));
			screenPos.z = 0;
			Vector3 healthBarPos = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(BattleSceneUI.NAME).partsBreakGroup.partsBreakStatusGroup.position;
			UnitySingleton<PartsBreakEffect>.Instance.StartBezier(screenPos, healthBarPos, UnitySingleton<DamageUIRoot>.Instance.EffectTrans);
		}

		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	private void OnHitSyncPvpCrack(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	private void OnHitSyncPvpWeak(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	private void OnHitSyncMissed(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSyncMissed(firedSkill, arrowArrivalInfo);
	}

	private void OnHitSyncNonParts(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync( firedSkill, arrowArrivalInfo );
	}

	private void OnHitForceSyncSummonClone(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		TriggerOnHitSync(firedSkill, arrowArrivalInfo);
	}

	/// <summary>
	/// Each listed target gets the fired skill whose targetId is its own id, so a multi-target
	/// arrow delivers each player its own result. List.Find gives null when no entry matches.
	/// </summary>
	private void TriggerOnHitSync( c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo )
	{
		ArrowTargetInfo targetinfo = arrowArrivalInfo.targetInfo;

		if (!targetinfo.HitPointResult.IsMissed()
			&& (HitPoint)targetinfo.HitPointResult != HitPoint.CloneHit )
		{
			foreach(TheBasePlayer player in targetinfo.ListTargetPlayer)
			{
				player.OnHitSync(targetinfo.FiredSkillList.Find(delegate (c_BattleFiredSkill x){ return x.targetId == player.PLAYERID; }), targetinfo, arrowArrivalInfo.hitPos, arrowArrivalInfo.arrowId,
					arrowArrivalInfo.hitColor, arrowArrivalInfo.hitDir);
			}
		}
	}

	/// <summary>
	/// Misses skip the hit filter. Every listed target receives the same fired skill through
	/// OnHitSyncMissed.
	/// </summary>
	private void TriggerOnHitSyncMissed(c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo)
	{
		ArrowTargetInfo targetinfo = arrowArrivalInfo.targetInfo;

		foreach(TheBasePlayer player in targetinfo.ListTargetPlayer)
		{
			player.OnHitSyncMissed(firedSkill, targetinfo);
		}
	}

	private void TriggerOnHitNonSync( c_BattleFiredSkill firedSkill, ArrowArrivalInfo arrowArrivalInfo )
	{
		ArrowTargetInfo targetinfo = arrowArrivalInfo.targetInfo;

		if (!targetinfo.HitPointResult.IsMissed()
			&& (HitPoint)targetinfo.HitPointResult != HitPoint.CloneHit )
		{
			foreach(TheBasePlayer player in targetinfo.ListTargetPlayer)
			{
				player.OnHitNonSync(targetinfo.FiredSkillList.Find(delegate (c_BattleFiredSkill x){ return x.targetId == player.PLAYERID; }), targetinfo, arrowArrivalInfo.hitPos, arrowArrivalInfo.arrowId,
					arrowArrivalInfo.hitColor, arrowArrivalInfo.hitDir);
			}
		}
	}

	/// <summary>
	/// Snapshots level, exp and arena rank before result handlers write new values, so result forms
	/// can show before and after.
	/// </summary>
	public void CachePrevMyInfo()
	{
		prevLv = Cache.Me.SelectedPlayer.Level;
		prevExp = Cache.Me.SelectedPlayer.Exp;
		prevArenaRank = Cache.Me.SelectedPlayer.ArenaRank;
	}

	private void DestroyHitSyncBattleResult()
	{
		arrowArrivalAndBattleResultNotiSync.Clear();
	}

	/// <summary>
	/// Shows the battle result once per battle. Both the arrow sync and the three-second timeout
	/// can call this, and OnBattleReady resets the guard. Arena, survival and PvE results are
	/// checked in that order.
	/// </summary>
	public void OnHitSyncBattleResult(ArrowArrivalInfo arrowArrivalInfo, BattleResultNotiInfo notiInfo)
	{
		try
		{
			if ( alreadyShowBattleResult )
			{
				return;
			}

			alreadyShowBattleResult = true;

			CachePrevMyInfo();

			FmodAudioController.Instance.StopLoopSound();

			if ( notiInfo.arenaResult != null )
			{
				OnHitSyncBattleResultArena( arrowArrivalInfo, notiInfo );
			}
			else if ( notiInfo.survivalResult != null )
			{
				OnHitSyncBattleResultSurvival( arrowArrivalInfo, notiInfo );
			}
			else if ( notiInfo.pveResult != null )
			{
				OnHitSyncBattleResultPve( arrowArrivalInfo, notiInfo );
			}
			else
			{
				BattleUIManager.BaseScene.BattleTimer.SetGameOver(BattleResultType.Result_Lose);

				// A notification carrying no result sets the timer to a loss and throws. The catch
				// below takes the throw.
				throw new Hwal2ClientException("No Result");
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Applies an arena result to the room and account caches, then plays the win or lose ending
	/// before showing the PvP result form.
	/// </summary>
	public void  OnHitSyncBattleResultArena(ArrowArrivalInfo arrowArrivalInfo, BattleResultNotiInfo notiInfo)
	{

		roomCache.isEnd = true;
		roomCache.isWin = notiInfo.arenaResult.IsWin;
		roomCache.BattleArenaResult = notiInfo.arenaResult;
		roomCache.isTimeOut = notiInfo.arenaResult.IsTimeOut;

		bool isFakeMatch = GameConst.isFakeMatch(notiInfo.arenaResult.MatchStyle);

		// Fake matches skip every account change: arena points, player data, rewards, extras, box
		// count and the tutorial check.
		if ( false == isFakeMatch )
		{
			Cache.Me.ArenaInfo.ArenaPoint = notiInfo.arenaResult.CurrentArenaPoint;

			Cache.Me.ListPlayer.Upsert(notiInfo.arenaResult.Me,
				(vt_Player x) =>
				{
					return x.PlayerId == notiInfo.arenaResult.Me.PlayerId;
				}
			);

			Cache.Me.AddNewItems( notiInfo.arenaResult.Rewards );
			// Rewards are passed to AddNewItems and also appended to ListPlayerItem.
			Cache.Me.ListPlayerItem.AddRange(notiInfo.arenaResult.Rewards);

			Cache.Me.ExtraList = notiInfo.arenaResult.Extras;

			// for pvp box
			Cache.Me.ArenaBoxRewardBattleCount = notiInfo.arenaResult.RewardBox.ArenaBoxRewardBattleCount;
		}

		MapEngine.Instance.SetResultSetting();

		if ( false == isFakeMatch )
		{
			PreCheckTutorial(notiInfo.arenaResult.RewardBox.Boxes);
		}

		Singleton<BattleSecure>.Instance.EndMonitorInput(roomCache.roomNo);
		Hwal2.Replay.ReplayManager.Instance.InputDeactivate ();

		// A win goes straight to EndToBattle. A loss first plays the lose cutscene between the
		// enemy and the local player, and its completion callback runs the same EndToBattle.
		if ( roomCache.isWin )
		{
			BattleSceneManager.Manager.EndToBattle(
				() => { PVPResultShow(notiInfo); });
		}
		else
		{
			Singleton<BattleEndCutSceneManager>.Instance.PrepareLoseEnd(
				Cache.Room.Enemy.playerId,
				Cache.Room.MyPlayerId,
				() =>
				{
					BattleSceneManager.Manager.EndToBattle(
						() => { PVPResultShow(notiInfo); });
				}
			);
		}

		EventManager.TriggerEvent(new RunEffectEvent(false, false, null));

	}
	
	/// <summary>
	/// Finishes the arena-box tutorial when it is pending and any reward box holds the item named
	/// by the ArenaBoxTutorialItemId system variable. A null box list does nothing.
	/// </summary>
	private void PreCheckTutorial(List<TimeBox> timebox)
	{
		if (timebox == null)
		{
			return;
		}

		if (Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.ArenaBox))
		{
			int TargetItem = l_SystemVariable.GetData<int>("ArenaBoxTutorialItemId");

			for (int i = 0; i < timebox.Count; ++i)
			{
				if (TargetItem == timebox[i].ItemId)
				{
					Singleton<TutorialManager>.Instance.FinishedTutorial(TutorialCode.ArenaBox);
					break;
				}
			}
		}
	}


	public void OnHitSyncBattleResultSurvival(ArrowArrivalInfo arrowArrivalInfo, BattleResultNotiInfo notiInfo)
	{
		roomCache.isEnd = true;
		roomCache.isWin = (notiInfo.survivalResult.ResultType == ESurvivialResultType.Win);
		// Timeout, both runaway kinds and match timeout all count as timeouts. Only the Win result
		// type counts as a win.
		roomCache.isTimeOut = (notiInfo.survivalResult.ResultType == ESurvivialResultType.TimeOut ||
		                       notiInfo.survivalResult.ResultType == ESurvivialResultType.Runaway ||
		                       notiInfo.survivalResult.ResultType == ESurvivialResultType.EnermyRunaway ||
		                       notiInfo.survivalResult.ResultType == ESurvivialResultType.MatchTimeout);
		roomCache.BattleSurvivalResult = notiInfo.survivalResult;
		MapEngine.Instance.SetResultSetting();
		
		Singleton<BattleSecure>.Instance.EndMonitorInput(roomCache.roomNo);
		
		// Dead users from the result are recorded with SurvivalManager before the ending plays.
		UnitySingleton<SurvivalManager>.I.AddResultDeadUser(notiInfo.survivalResult);
		
		if(roomCache.isWin)
		{
			BattleSceneManager.Manager.EndToBattle(
				() => { SurvivalResultShow(notiInfo); });
		}
		else
		{
			Singleton<BattleEndCutSceneManager>.Instance.PrepareLoseEnd(
				Cache.Room.Enemy.playerId,
				Cache.Room.MyPlayerId,
				() =>
				{
					BattleSceneManager.Manager.EndToBattle(
						() => { SurvivalResultShow(notiInfo); });
				}
			);
		}
		
		EventManager.TriggerEvent(new RunEffectEvent(false, false, null));
	}

	private void OnHitSyncBattleResultPve(ArrowArrivalInfo arrowArrivalInfo, BattleResultNotiInfo notiInfo)
	{
		roomCache.isEnd = true;
		// The win is decided by comparing the winning team id with the local player's team.
		roomCache.isWin = (notiInfo.pveResult.WinnerTeamId == roomCache.Me.teamId);
		roomCache.PvEBattleResult = notiInfo.pveResult;

		Cache.Me.Account = notiInfo.pveResult.Account;

		Cache.Me.ListPlayer.Upsert(notiInfo.pveResult.Player,
			(vt_Player x) =>
			{
				return x.PlayerId == notiInfo.pveResult.Player.PlayerId;
			}
		);

		Cache.Me.AddNewItems( notiInfo.pveResult.RewardItemList );
		Cache.Me.ListPlayerItem.AddRange(notiInfo.pveResult.RewardItemList);

		// Raid bosses show the raid result form after EndToBattle. Other PvE match types only
		// close the give-up popup.
		switch(Cache.Room.MyMatchType)
		{
			case MatchType.PvERaidBoss:
			{
				BattleSceneManager.Manager.EndToBattle(
					() => { RaidResultShow(notiInfo); });
			}
			break;

			default:
			{
				BattleSceneManager.Manager.EndToBattle(
					() => { Singleton<BattleUIManager>.Instance.GiveUpPopup(false); });
			}
			break;
		}


		MapEngine.Instance.SetResultSetting();
	}

	private void NotifyBattleEndByTimeOut()
	{
		long playerId = roomCache.MyPlayerId;

		// Only PvE reacts to a timeout. Passing the local player's id as the dead player makes
		// PveSingleBattleEnd report a loss.
		if(Cache.Room.MyMatchType == MatchType.PvE)
		{
			PveSingleBattleEnd(true, playerId);
		}
	}

	/// <summary>
	/// Only PvE ends the battle on a death from here.
	/// </summary>
	private void TryNotifyBattleEndByDeath(long deadPlayerId)
	{
		if ( Cache.Room.MyMatchType == MatchType.PvE )
		{
			PveSingleBattleEnd(false, deadPlayerId);
		}
	}

	public void TryPveSingleEnd()
	{
		PveSingleBattleEnd(false, roomCache.MyPlayerId);
	}

	/// <summary>
	/// Reports a single-player PvE end to the server once. A duplicate send is blocked by
	/// PacketHolder. If the connection check fails, the socket is force-closed and the call
	/// retries.
	/// </summary>
	private void PveSingleBattleEnd( bool isTimeOut, long deadPlayerId = 0)
	{
		{
			// The dead player must be in the battle player list. An unknown id only logs and sends
			// nothing.
			c_BattlePlayer deadPlayer = Cache.Room.BattlePlayerList.FirstOrDefault(e=>e.playerId==deadPlayerId);
			if ( deadPlayer == null )
			{
				BattleLog.LogError("c_BattlePlayer({0}) Not found", deadPlayerId);
				return;
			}
		}

		// 스팸공격방어 PVEBattleEnd 1회 
		if ( false == Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.PVE_BATTLEEND) )
		{
			long myId = Cache.Room.MyPlayerId;
			// The result is a win unless the dead player is the local player. For example, a
			// monster id gives a win, and MyPlayerId gives a loss.
			bool isWin = ( myId == deadPlayerId ) ? false : true;
			
			int remainHealth = SingleResultUtil.GetRemainHp(myId);
			int accuracyPercent = SingleResultUtil.GetAccuracyPercent(myId);
			List<c_BattlePlayerParts> monsterParts = Cache.Room.BattleBreakablePartsList;

			// Item shots are the local player's fired skills with HitItem. Each is mapped to the
			// local player's item entry with the same skillId to get the used item ids.
			List<c_BattleFiredSkill> listfiredskill = roomCache.BattleFiredSkillList.FindAll(
				delegate (c_BattleFiredSkill x) { return (x.sourceId == myId && x.hitPoint == HitPoint.HitItem); }); 

			List<int> listUsedItemId = listfiredskill.ConvertAll(x => roomCache.BattlePlayerItemList.Find(i => i.playerId == myId && i.skillId == x.skillId).itemId);

			NetworkExceptionPolicyUtil.FireByCommonRpcException((bool restoreSucc, Exception ne) =>
			{
				if ( restoreSucc )
				{
					// The packet flag is set before sending and cleared in the response callback
					// whether the call succeeds or fails.
					Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.PVE_BATTLEEND, true);

					BattlePVESingleRPCHelper.BattlePVESingleEnd(PVEDataHelp.PVEDataHelper.BattleId,
																 isWin,
																 remainHealth,
																 accuracyPercent,
																 monsterParts,
																 listUsedItemId,
																 (long)BattleUIManager.BaseScene.BattleTimer.mResultTime,
																 (BattlePVESingleResult result, Exception exception) =>
																 {
																	 if ( exception == null )
																	 {
																		 roomCache.isEnd = true;
																		 roomCache.isWin = isWin;
																		 roomCache.PvESingleBattleResult = result;
																		 OnBattleResultPve(result);
																	 }
																	 else
																	 {
																		 RpcExceptionHandling.ShowCommonPopup(exception, null);
																	 }
                                                                     
																	 Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.PVE_BATTLEEND, false);
																 });
				}
				else
				{
					Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.PVE_BATTLEEND, false);

					// When the connection check fails, the flag is cleared, the socket is
					// force-closed and the whole end is retried with the same arguments.
					PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.ForceCloseSocket();
					PveSingleBattleEnd(isTimeOut, deadPlayerId);
				}
			}, false);
		}
	}

	/// <summary>
	/// Snapshots the old level and exp, writes the server's exp, goldbar and level into the cache,
	/// then shows the PvE result form after EndToBattle.
	/// </summary>
	private void OnBattleResultPve(BattlePVESingleResult pveResult)
	{
		//Player Info update
		CachePrevMyInfo();
		Cache.Me.SelectedPlayer.Exp = pveResult.Experience;
		Cache.Me.Account.Cash = pveResult.Goldbar;
		Cache.Me.SelectedPlayer.Level = pveResult.Level;

		// Battle result
		BattleSceneManager.Manager.EndToBattle(
			() => { PVEResultShow(pveResult); });

		
		MapEngine.Instance.SetResultSetting();
	}

	private void PVPResultShow(BattleResultNotiInfo notiInfo)
	{
		// Battle result
		PVPResultForm resultForm = BattleUIManager.BaseScene.ShowFormType(EFormType.PVPResultForm) as PVPResultForm;
		resultForm.UpdateInfo(notiInfo.arenaResult, prevExp, prevLv, prevArenaRank, notiInfo.practiceLog);
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.PvpResult = resultForm;

		BattleEndEventController.Instance.UpdateInfo(notiInfo.arenaResult, prevLv, prevExp);
		TalkingDataUtil.OnTDReward(notiInfo.arenaResult.Rewards, "Reward Pvp");
	}

	private void SurvivalResultShow(BattleResultNotiInfo notiInfo)
	{
		// Battle result
		BaseForm form = BattleUIManager.BaseScene.ShowFormType(EFormType.SurvivalResultForm);
		SurvivalResultForm resultForm = form as SurvivalResultForm;
		
		SurvivalUtil.SurvivalMyInfo.status = Cache.Room.Me.Status;
		SurvivalUtil.SurvivalMyInfo.killCnt = notiInfo.survivalResult.KillCount;
		
		resultForm.UpdateInfo(notiInfo.survivalResult);
		
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.SurvivalResult = resultForm;
		
		BattleEndEventController.Instance.UpdateInfo(notiInfo.survivalResult, prevLv, prevExp);
		TalkingDataUtil.OnTDReward(notiInfo.survivalResult.RewardItemList, "Reward Survival");
	}

	private void RaidResultShow(BattleResultNotiInfo notiInfo)
	{
		Singleton<BattleUIManager>.Instance.GiveUpPopup(false);

		// The raid-clear preference key is written with 1 only the first time a raid result is
		// shown.
		if (PlayerPrefs.HasKey("RaidClearCheck") == false)
		{
			PlayerPrefs.SetInt("RaidClearCheck", 1);
		}

		PVEBossResultForm resultForm = BattleUIManager.BaseScene.ShowFormType(EFormType.PVEBossResultForm) as PVEBossResultForm;
		resultForm.UpdateInfo(notiInfo.pveResult, prevExp, prevLv);
		UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.BossResult = resultForm;

		BattleEndEventController.Instance.UpdateInfo(notiInfo.pveResult, prevLv, prevExp);
		TalkingDataUtil.OnTDReward(notiInfo.pveResult.RewardItemList, "Reward Pve Boss Raid");
	}

	private void PVEResultShow(BattlePVESingleResult pveResult)
	{
		Singleton<BattleUIManager>.Instance.GiveUpPopup(false);

		// Result
		PVEResultForm result = BattleUIManager.BaseScene.ShowFormType(EFormType.PVEResultForm) as PVEResultForm;
		result.UpdateInfo(pveResult, prevExp, prevLv);

		BattleEndEventController.Instance.UpdateInfo(pveResult, prevLv, prevExp);
		TalkingDataUtil.OnTDReward(pveResult.IncreaseGoldbar, "Reward Pve");
	}
	
	private void DestroyHitSyncDead()
	{
		arrowArrivalAndPlayerKilledNotiSync.Clear();
		arrowArrivalAndAllDeadNotiSync.Clear();
	}

	private void OnHitSyncPlayerKilled(ArrowArrivalInfo arrowArrivalInfo, PlayerKilledNotiInfo notiInfo)
	{
		try
		{
			// Every kill plays the target's death. Only a raid-boss death of the local player,
			// while the battle controller is active, stores the revival data, disables the
			// controller and opens the give-up popup.
			playerManager.GetPlayerSurely(notiInfo.targetId).OnPlayerDead(0);

			if ( roomCache.MyMatchType == MatchType.PvERaidBoss && notiInfo.targetId == roomCache.MyPlayerId && true == Singleton<BattleUIManager>.Instance.mBattleControllerActive )
			{
				roomCache.CurRevivalable = notiInfo.revivable;
				roomCache.CurRevivalUseCountByGoldCoin = notiInfo.goldReviveCount;
				roomCache.CurRevivalUseCountByGoldBar = notiInfo.goldBarReviveCount;

				Singleton<BattleUIManager>.Instance.ActiveBattleController(false);
				Singleton<BattleUIManager>.Instance.GiveUpPopup(true);
			}

			BattleAllEvent.FireEvtPlayerDie(notiInfo.sourceId, notiInfo.targetId, notiInfo.revivable, notiInfo.goldReviveCount, notiInfo.goldBarReviveCount);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

 	private void OnHitSyncAllDead(ArrowArrivalInfo arrowArrivalInfo, AllDeadNotiInfo notiInfo)
	{
		try
		{
			// The countdown left is the server's seconds minus the time since receipt. For
			// example, 10 seconds received 2.5 seconds before the arrow landed shows 7.5.
			float remainCountDownSec = notiInfo.countDownSec 
				- (Time.realtimeSinceStartup  - notiInfo.countDownStartTime);

			Singleton<BattleUIManager>.I.SetLastTime(remainCountDownSec);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Mission tracking exists only in PvP and Survival. BeforeFire sends the action and Hit
	/// applies its result.
	/// </summary>
	private void InitInGameMission()
	{
		if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			BattleAllEvent.EvtHit += BattleAllEvent_OnHit;
			BattleAllEvent.EvtBeforeFire += BattleAllEvent_OnBeforeFire;
		}
	}
	
	/// <summary>
	/// Unhooks through BattleAllEvent's remove methods and drops any mission results still waiting
	/// for a hit.
	/// </summary>
	private void DestroyInGameMission()
	{
		if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
		{
			BattleAllEvent.RemoveFireEvtHit();
			BattleAllEvent.RemoveFireEvtBeforeFire();
			
			inGameMissionActionResults.Clear();
		}
	}
	
	/// <summary>
	/// Sends a mission action for a shot at the current enemy before it flies. The server's answer
	/// is kept under the skill instance id until that arrow's Hit event.
	/// </summary>
	void BattleAllEvent_OnBeforeFire(c_BattleFiredSkill firedSkill)
	{
		try
		{
			if (firedSkill.targetId != Cache.Room.Enemy.playerId)
			{
				return;
			}
			if (InGameMissionUtil.IsAllMissionCompleted())
			{
				return;
			}
			
			BattleMissionCode targetCode = GetMissionCode(firedSkill.hitType, firedSkill.hitPoint);
			if (targetCode != BattleMissionCode.None)
			{
				InGameMissionUtil.SendMissionAction(targetCode,
					rpcBarrier.Wrap<c_InGameMission>(
						(c_InGameMission resultMission) =>
						{
							// Dictionary.Add throws on a duplicate key, so each skill instance may
							// hold only one pending result.
							inGameMissionActionResults.Add(firedSkill.skillInstanceId, resultMission);
						},
						null)
				);
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}
	
	/// <summary>
	/// Applies a mission result only when a pending result exists for this arrow, and removes it so
	/// it is counted once.
	/// </summary>
	void BattleAllEvent_OnHit(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedPart)
	{
		try
		{
			if (firedSkill.targetId != Cache.Room.Enemy.playerId)
			{
				return;
			}
			
			c_InGameMission resultMission = null;
			if (!inGameMissionActionResults.TryGetValue(firedSkill.skillInstanceId, out resultMission))
			{
				return;
			}
			
			inGameMissionActionResults.Remove(firedSkill.skillInstanceId);

			InGameMissionUtil.UpdateMissionCount(resultMission);
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Horse hit points are checked before hit types. For example, a Knock on HorseHead gives
	/// VehicleHeadHit, not CharacterHeadHit.
	/// </summary>
	BattleMissionCode GetMissionCode(HitType hitType, HitPoint hitPoint)
	{
		if (hitPoint == HitPoint.HorseBody)
		{
			return BattleMissionCode.VehicleBodyHit;
		}
		else if (hitPoint == HitPoint.HorseHead)
		{
			return BattleMissionCode.VehicleHeadHit;
		}
		else if (hitType == HitType.Hit)
		{
			return BattleMissionCode.CharacterBodyHit;
		}
		else if (hitType == HitType.Knock)
		{
			return BattleMissionCode.CharacterHeadHit;
		}
		else if (hitType == HitType.None)
		{
			return BattleMissionCode.MissShot;
		}
		else if (hitType == HitType.PvpWeak)
		{
			return BattleMissionCode.WeakHit;
		}
		return BattleMissionCode.None;
	}

	/// <summary>
	/// AI notifications are registered directly, with no replay wrapper. The battle, room,
	/// emoticon, survival-room and mission processors are wrapped by ReplayManager first.
	/// </summary>
	private void InitAINoti()
	{
		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(AINotiRpc),
			new AINotiRpc.Processor(this, null));
	}

	private void InitBattleNoti()
	{
		// The replay manager gets the real processor and returns the TProcessor that is
		// registered, so battle notifications pass through it.
		BattleNotiRpc.Processor processor =
			new BattleNotiRpc.Processor(this,
									Singleton<Hwal2.Replay.ReplayManager>.Instance);

		Thrift.TProcessor replay =
			Singleton<Hwal2.Replay.ReplayManager>.Instance.RegisterReplayNotiRpc(
					typeof(BattleNotiRpc),
					processor);

		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(BattleNotiRpc), replay);
	}

	/// <summary>
	/// The cached status for the same playerId is replaced. UpdateSurely requires one to exist.
	/// </summary>
	private void SyncBattlePlayerStatus(c_BattlePlayerStatus playerStatus)
	{
		roomCache.BattlePlayerStatusList.UpdateSurely(playerStatus,
			(c_BattlePlayerStatus x) =>
			{
				return x.playerId == playerStatus.playerId;
			}
		);
	}

	/// <summary>
	/// Shared handling for every single-target fire notification. It stores the server's status,
	/// fired skill and weak combo, pairs the result with the arrow, then launches the arrow for
	/// remote shooters or updates the local player's skills.
	/// </summary>
	private void OnFireSkillImpl(
		long sourceId,
		long targetId,
		int skillId,
		DateTime fireTime,
		int extraPullTime,
		HitPoint hitPoint,
		int colliderId,
		HitType hitType,
		c_BattlePlayerStatus playerStatus,
		c_BattleFiredSkill firedSkill,
		bool noGroggyshot,
		c_BattlePlayerSkill playerSkill)
	{
		try
		{
			AssertSkillIdMatchingOnFireSkill(sourceId, targetId, firedSkill);

			AssertPlayerStatusAndFiredSkillOnFireSkill(
					sourceId, targetId, playerStatus, firedSkill);

			SyncBattlePlayerStatus(playerStatus);

			// Fired skills are keyed by instance and target, so one arrow at several targets keeps
			// one entry per target.
			roomCache.BattleFiredSkillList.Upsert(firedSkill,
				(c_BattleFiredSkill x) =>
				{
					return x.skillInstanceId == firedSkill.skillInstanceId
						&& x.targetId == targetId;
				}
			);

			Cache.Room.BattleWeakCombo.UpdateSurely(firedSkill.WeakCombo,
				(c_BattleWeakCombo x) =>
				{
					return x.userId == sourceId;
				}
			);

			firedSkill.Container = roomCache;
			ArrowManager.Instance.RefreshFiredSkill(firedSkill);

			{   // arrowArrivalInfo 미리 update
				// If the arrow already landed, its target info gets the server's fired skill
				// before the sync call below. TriggerOnHitSync then reads the confirmed result
				// instead of the local prediction.
				if (arrowArrivalAndFireNotiSync.FindArrowArrivalInfo(firedSkill.skillInstanceId) != null)
				{
					arrowArrivalAndFireNotiSync.FindArrowArrivalInfo(firedSkill.skillInstanceId).targetInfo
						.FiredSkillList.UpdateSurely(firedSkill,
						(c_BattleFiredSkill firedSkillInfo) =>
						{
							return firedSkillInfo.skillInstanceId == firedSkill.skillInstanceId;
						}
					);
				}
			}


			TryCallOnHitSyncByFireNoti(firedSkill);

			// Remote shooters need their arrow launched from server data. The local player's arrow
			// was already launched by FireImpl.
			if (sourceId != roomCache.MyPlayerId)
			{
				c_BattlePlayer sourcePlayer =
					roomCache.BattlePlayerList.FirstOrDefault(
						x =>
						{
							// Raid bots use their own target-info builder. Every other remote
							// source is fired as a remote player.
							return x.playerId == sourceId && x.IsRaidBot == true;
						}
					);

				if ( sourcePlayer != null )
				{
					FireArrowOfRaidBot(firedSkill, sourceId, targetId, colliderId, hitPoint);
				}
				else
				{
					FireArrowOfRemotePlayer(firedSkill, sourceId, targetId, colliderId, hitPoint);
					if (noGroggyshot == true)
					{
						UnitySingleton<EffectPlayer>.Instance.TryStartEffect(
							"FX_nogroggy_shot",
							((TheHumanEnemy)playerManager.GetPlayerSurely(
								sourceId)).WeaponTransform.CachedTransform,
							string.Empty,
							default(Vector3),
							0);
					}
				}

				if (playerSkill != null)
				{
					roomCache.BattlePlayerSkillList.UpdateSurely(playerSkill,
					(c_BattlePlayerSkill playerSkillInfo) =>
						{
							return playerSkillInfo.playerId == playerSkill.playerId
								&& playerSkillInfo.slotId == playerSkill.slotId;
						}
					);
				}
			}
			else
			{
				// For the local player, BattleSecure is told of the fire. The server's skill
				// counts update the cache and the skill slot UI.
				Singleton<BattleSecure>.Instance.OnFireSkill();
				if (playerSkill != null)
				{
					roomCache.BattlePlayerSkillList.UpdateSurely(playerSkill,
					(c_BattlePlayerSkill playerSkillInfo) =>
						{
							return playerSkillInfo.playerId == playerSkill.playerId
								&& playerSkillInfo.slotId == playerSkill.slotId;
						}
					);

					BattleUIManager.BaseScene.SkillSlot.UpdateSkillData(playerSkill);
				}
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Shared handling for a multi-target fire. The three lists are read in parallel by index, so
	/// both result lists must be at least as long as listTargetId. The first fired skill is the one
	/// paired with the arrow.
	/// </summary>
	private void OnFireSkillTargetAllImpl(
		long sourceId,
		List<long> listTargetId,
		int skillId,
		DateTime fireTime,
		int extraPullTime,
		HitPoint hitPoint,
		int colliderId,
		HitType hitType,
		List<c_BattlePlayerStatus> listPlayerStatus,
		List<c_BattleFiredSkill> listFiredSkill)
	{
		try
		{
			for(int i = 0; i < listTargetId.Count; ++i)
			{
				c_BattlePlayerStatus playerStatus = listPlayerStatus[i];
				c_BattleFiredSkill firedSkill = listFiredSkill[i];

				SyncBattlePlayerStatus(playerStatus);

				roomCache.BattleFiredSkillList.Upsert(firedSkill,
					(c_BattleFiredSkill x) =>
					{
						return x.skillInstanceId == firedSkill.skillInstanceId
							&& x.targetId == firedSkill.targetId;
					}
				);

				firedSkill.Container = roomCache;
			}

			AssertMultiTargetStatusAndFiredSkillOnFireSkill(
					sourceId, listTargetId, listPlayerStatus, listFiredSkill);

			TryCallOnHitSyncByFireNoti(listFiredSkill[0]);

			if(sourceId != roomCache.MyPlayerId)
			{
				FireArrowOfRemotePlayer(listFiredSkill, sourceId, listTargetId, hitPoint);
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	private void OnUseItemImpl(long sourceId, long targetId, int slotId, DateTime useTime,
								c_BattlePlayerStatus playerStatus,
								c_BattleFiredSkill firedSkill,
								c_BattlePlayerSkill playerSkill
							)
	{
		try
		{
			// A remote player's item use is first registered as a cast in the local rule runner,
			// so later steps find the casted skill.
			if ( sourceId != roomCache.MyPlayerId )
			{
				AddCastedSkillFromRemoteUsingItem(sourceId, targetId, slotId, useTime);
			}

			AssertPlayerItemOnUseItem(sourceId, targetId, firedSkill, playerSkill);

			AssertSkillIdMatchingOnFireSkill(sourceId, targetId, firedSkill);

			AssertPlayerStatusAndFiredSkillOnFireSkill(
				sourceId, targetId, playerStatus, firedSkill);

			roomCache.BattlePlayerSkillList.UpdateSurely(playerSkill,
				(c_BattlePlayerSkill playerSkillInfo) =>
					{
						return playerSkillInfo.playerId == playerSkill.playerId
							&& playerSkillInfo.slotId == playerSkill.slotId;
					}
			);

			SyncBattlePlayerStatus(playerStatus);

			roomCache.BattleFiredSkillList.Upsert(firedSkill,
				(c_BattleFiredSkill x) =>
				{
					return x.skillInstanceId == firedSkill.skillInstanceId
						&& x.targetId == targetId;
				}
			);

			firedSkill.Container = roomCache;

			// The user plays the use and the target plays the item hit. An active clone of the
			// target also receives the hit.
			playerManager.GetPlayerSurely(sourceId).OnUseItem(firedSkill, playerSkill);
			playerManager.GetPlayerSurely(targetId).OnHitItem(firedSkill);

			if (CurSummonCloneState == SummonCloneState.Start
				&& playerManager.IsSummonCloneExist(targetId))
			{
				playerManager.GetSummonEnemySurely(targetId).OnHitItem(firedSkill);
			}
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	private void AddCastedSkillFromRemoteUsingItem(long sourceId, long targetId, int slotId, DateTime useTime)
	{
		// The item is found by slot and user. An unknown slot throws before any cast is recorded.
		c_BattlePlayerSkill playerSkill = roomCache.BattlePlayerSkillList
			.FirstOrDefault(x => x.slotId == slotId && x.playerId == sourceId);

		if ( playerSkill == null )
		{
			throw new Exception(YYY.With("c_BattlePlayerItem(slotId:{0}) Not Found", slotId));
		}

		int skillId = playerSkill.skillId;

		battleRuleRunner.CastSkill(skillId, sourceId, targetId, useTime);
	}

	/// <summary>
	/// Builds a remote player's arrow from server data, attaches pending special options, and fires
	/// it from the shooter and from the shooter's active clone.
	/// </summary>
	private void FireArrowOfRemotePlayer(c_BattleFiredSkill firedSkill, long sourceId, long targetId, int colliderId, HitPoint hitPoint)
	{
		ArrowTargetInfo arrowTargetInfo =
			ProjectileUtil.CreateTargetInfo(sourceId, targetId, colliderId, hitPoint ,firedSkill);

		arrowTargetInfo.OnArrowArrived = ArrowTargetInfo_OnArrowArrived;

		//preload skill effect
		List<c_BattleFiredSpecialOption> listfiredspecialoptions = Cache.Room.BattleFiredSpecialOption.FindAll(
			delegate (c_BattleFiredSpecialOption x) { return (x.RecentSkillInstanceId == firedSkill.skillInstanceId && x.IsNeedToShowEffect); });

		for (int i = 0; i < listfiredspecialoptions.Count; ++i)
		{
			arrowTargetInfo.ListSpecialOptionID.Add(listfiredspecialoptions[i].SpecialID);
		}

		playerManager.GetPlayerSurely(sourceId).OnFire(firedSkill, arrowTargetInfo, null);

		if (CurSummonCloneState == SummonCloneState.Start
			&& playerManager.IsSummonCloneExist(sourceId))
		{
			playerManager.GetSummonEnemySurely(sourceId).OnFire(firedSkill, arrowTargetInfo, null);
		}
	}

	/// <summary>
	/// The multi-target version collects pending special options from every fired skill into one
	/// arrow. It does not fire from a clone.
	/// </summary>
	private void FireArrowOfRemotePlayer(List<c_BattleFiredSkill> firedSkill
		, long sourceId, List<long> listTargetId, HitPoint hitPoint)
	{		
		ArrowTargetInfo arrowTargetInfo =
			ProjectileUtil.CreateTargetAllInfo(sourceId, listTargetId, hitPoint , firedSkill);

		arrowTargetInfo.OnArrowArrived = ArrowTargetInfo_OnArrowArrived;

		//preload skill effect
		for (int j = 0; j < firedSkill.Count; ++j)
		{
			List<c_BattleFiredSpecialOption> listfiredspecialoptions = Cache.Room.BattleFiredSpecialOption.FindAll(
				delegate (c_BattleFiredSpecialOption x) { return (x.RecentSkillInstanceId == firedSkill[j].skillInstanceId && x.IsNeedToShowEffect); });

			for (int i = 0; i < listfiredspecialoptions.Count; ++i)
			{
				arrowTargetInfo.ListSpecialOptionID.Add(listfiredspecialoptions[i].SpecialID);
			}
		}

		playerManager.GetPlayerSurely(sourceId).OnFire(firedSkill, arrowTargetInfo, null);
	}
	
	private void FireArrowOfRaidBot(c_BattleFiredSkill firedSkill, long sourceId, long targetId, int colliderId, HitPoint hitPoint)
	{
		// Raid bot arrows use CreateTargetOfRaidBot and are not mirrored to a clone.
		ArrowTargetInfo arrowTargetInfo = ProjectileUtil.CreateTargetOfRaidBot(sourceId, targetId, colliderId, hitPoint, firedSkill);
		arrowTargetInfo.OnArrowArrived = ArrowTargetInfo_OnArrowArrived;

		//preload skill effect
		List<c_BattleFiredSpecialOption> listfiredspecialoptions = Cache.Room.BattleFiredSpecialOption.FindAll(
			delegate (c_BattleFiredSpecialOption x) { return (x.RecentSkillInstanceId == firedSkill.skillInstanceId && x.IsNeedToShowEffect); });

		for (int i = 0; i < listfiredspecialoptions.Count; ++i)
		{
			arrowTargetInfo.ListSpecialOptionID.Add(listfiredspecialoptions[i].SpecialID);
		}

		playerManager.GetPlayerSurely(sourceId).OnFire(firedSkill, arrowTargetInfo, null);
	}

	private void TryCallOnHitSyncByFireNoti(c_BattleFiredSkill firedSkill)
	{
		// Records the server's result for this arrow. If the arrow already landed, its arrival
		// info comes back and the synced hit plays now.
		ArrowArrivalInfo arrowArrivalInfo = arrowArrivalAndFireNotiSync.SetReceivedFireNoti(firedSkill.skillInstanceId, firedSkill);
		if (arrowArrivalInfo != null)
		{
			OnHitSync(firedSkill, arrowArrivalInfo);
		}
	}
	
	private void AssertSkillIdMatchingOnFireSkill(long sourceId, long targetId, c_BattleFiredSkill firedSkill)
	{
	}

	private void AssertPlayerStatusAndFiredSkillOnFireSkill(long sourceId, long targetId, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
	{
	}

	private void AssertFiredPartsAndPlayerPartsOnFireSkill(long sourceId, long targetId, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts playerParts)
	{
	}

	private void AssertPvpWeakOnFireSkill(long sourceId, long targetId, c_BattleFiredSkill firedSkill, c_BattlePlayerPvpWeakPoint weakPoint)
	{
	}

	private void AssertMultiTargetStatusAndFiredSkillOnFireSkill(long sourceId, List<long> listTargetId, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill)
	{
	}

	private void AssertPlayerItemOnUseItem(long sourceId, long targetId, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{
	}

	// skill cancel
#region skill cancel

	private void TryShowSkillCancelPointByMonsterCasting(long sourceId, int skillId, long skillInstanceId)
	{
		// Only CType and DType battles use monster skill-cancel points. A caster not found in the
		// list is treated like a monster.
		if (roomCache.BattleMode != BattleMode.CType && roomCache.BattleMode != BattleMode.DType)
		{
			return;
		}

		c_BattlePlayer sourcePlayer =
			Cache.Room.BattlePlayerList.FirstOrDefault(e => (e.playerId == sourceId));

		if ( sourcePlayer != null && false == sourcePlayer.isMonster )
		{
			return;
		}

		c_BattlePlayerParts newPartInfo =
			PartsUtil.TryGenerateSkillCancelInfo(sourceId, skillId, skillInstanceId);

		// The rule runner activates the new point. It is shown on the monster only while its
		// cancel count is above zero.
		if (newPartInfo != null)
		{
			battleRuleRunner.ActivatePveSkillCancelPoint(newPartInfo);
			if (newPartInfo.curCancelCount > 0)
			{
				playerManager.GetEnemySurely(newPartInfo.playerId).OnShowSkillCancelPoint(newPartInfo);
			}
		}
	}

	private void TryHideSkillCancelPointByMonsterFiring(long sourceId, long skillInstanceId)
	{
		// Same mode and monster filter as showing. The point returned by the rule runner, if any,
		// is hidden on the monster.
		if (roomCache.BattleMode != BattleMode.CType && roomCache.BattleMode != BattleMode.DType)
		{
			return;
		}

		c_BattlePlayer sourcePlayer =
			roomCache.BattlePlayerList.FirstOrDefault(e => (e.playerId == sourceId));

		if (sourcePlayer != null && false == sourcePlayer.isMonster)
		{
			return;
		}

		c_BattlePlayerParts oldPartInfo =
			battleRuleRunner.TryDeactivatePveSkillCancelPoint(sourceId);

		if ( oldPartInfo != null )
		{
			playerManager.GetEnemySurely(sourceId).OnHideSkillCancelPoint(oldPartInfo);
		}
	}

	private void HideSkillCancelPointByCancelation(long targetId, long skillInstanceId)
	{
		// Uses the latest cancel point stored for the target. skillInstanceId is used only in the
		// error message when none exists.
		c_BattlePlayerParts skillCancelInfo =
			roomCache.BattleSkillCancelPointList.LastOrDefault(x => x.playerId == targetId); 

		if (skillCancelInfo == null)
		{
			string message =
				YYY.With("c_BattlePlayerParts(cancel) Not Found. targetId:{0}, skillInstanceId:{1}"
						, targetId, skillInstanceId);

			throw new Hwal2ClientException(message);
		}

		playerManager.GetEnemySurely(targetId).OnHideSkillCancelPoint(skillCancelInfo);
	}

#endregion 
	// pvp weakability

	private c_BattlePlayerPvpWeakPoint TryEnablePvpWeakPoint(long playerId)
	{
		// Activates the player's first inactive PvP weak point and returns it. A missing list or
		// no inactive point returns null and changes nothing.
		if ( null == roomCache.BattlePvpWeakPointList )
		{
			return null;
		}

		c_BattlePlayerPvpWeakPoint newInfo =
			roomCache.BattlePvpWeakPointList
				.FirstOrDefault(
						x => x.PlayerId == playerId
						&& x.Status == PvpWeakPointStatus.Inactive);

		if ( newInfo != null )
		{
			newInfo.Status = PvpWeakPointStatus.Active;
		}
		else
		{
			return null;
		}

		return newInfo;
	}

	private void InitEmoticonNoti()
	{
		BattleEmoticonNotiRPC.Processor processor =
			new BattleEmoticonNotiRPC.Processor(this,
					Singleton<Hwal2.Replay.ReplayManager>.Instance);

		Thrift.TProcessor replay =
			Singleton<Hwal2.Replay.ReplayManager>.Instance.RegisterReplayNotiRpc(
					typeof(BattleEmoticonNotiRPC),
					processor);

		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(BattleEmoticonNotiRPC), replay);
	}

	/// <summary>
	/// Revival notifications are registered without the replay wrapper.
	/// </summary>
	private void InitRevivalNoti()
	{
		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(BattleRevivalNotiRpc),
			new BattleRevivalNotiRpc.Processor(this, null));
	}

	private void InitBattleRoomNoti()
	{
		BattleRoomNotiRpc.Processor processor =
			new BattleRoomNotiRpc.Processor(this,
					Singleton<Hwal2.Replay.ReplayManager>.Instance);

		Thrift.TProcessor replay =
			Singleton<Hwal2.Replay.ReplayManager>.Instance.RegisterReplayNotiRpc(
					typeof(BattleRoomNotiRpc),
					processor);

		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(BattleRoomNotiRpc), replay);
	}

	private void OnBattleArenaResultImpl(BattleArenaResult result, LastBattleStatisticsInfo log)
	{
		try
		{
			if ( Cache.Room != null )
			{
				Cache.Room.verifyHash();
			}

			// In replay matching, the result is marked as a replay match style.
			if (Cache.Me.MatchingStyle == EMatchingStyle.PvpReplay)
			{
				result.MatchStyle = EMatchingStyle.PvpReplay;
			}

			
			BattleResultNotiInfo notiInfo = new BattleResultNotiInfo();
			notiInfo.arenaResult = result;
			notiInfo.practiceLog = log;

			// If the player has left, arrow syncing is skipped and the result appears after the
			// three-second timeout.
			if ( BattleSceneManager.Manager.IsPlayerLeave )
			{
				UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(
						BattleResultTimeOut(notiInfo));
			}
			else
			{
				TrySyncArrowArrivalAndBattleResult(result.SkillInstanceId, notiInfo);
			}
		}
		catch(EventAlreadyDoneExeption)
		{
			// do-nothing
		}
		catch(Exception e)
		{
			HandleException(e);
		}
	}

	/// <summary>
	/// Marks the timer as game over, then shows the result at once or waits for the arrow or for
	/// the timeout. A skillInstanceId of 0 shows it at once.
	/// </summary>
	private void TrySyncArrowArrivalAndBattleResult(long skillInstanceId, BattleResultNotiInfo notiInfo)
	{
		BattleUIManager.BaseScene.BattleTimer.SetGameOver(BattleResultType.Result_Win);

		if (skillInstanceId == 0)
		{
			OnHitSyncBattleResult(null, notiInfo);
			return;
		}
		else
		{
			// If the arrow already landed, the result shows now. Otherwise the notice is stored
			// for the arrow's arrival.
			ArrowArrivalInfo arrowArrivalInfo = arrowArrivalAndBattleResultNotiSync.SetReceivedBattleResultNoti(skillInstanceId, notiInfo);
			if (arrowArrivalInfo != null)
			{
				OnHitSyncBattleResult(arrowArrivalInfo, notiInfo);
				return;
			}
		}

		// When the instance belongs to a triggered buff with the arrow-rain damage-over-time
		// function, no arrow will arrive, so the result shows at once.
		c_BattleTriggeredBuff buff = Cache.Room.BattleTriggeredBuffList.Find(delegate (c_BattleTriggeredBuff x) { return x.skillInstanceId == skillInstanceId; });
		if (buff != null)
		{
			c_BuffFunction bufffunc = buff.functionList.Find(delegate (c_BuffFunction y) { return y.function == SkillFunction.TakeDotValArrowRain; });

			if (bufffunc != null)
			{
				OnHitSyncBattleResult(null, notiInfo);
				return;
			}
		}

		// 정상경우가 아니라고 판단. 일단 대기 3초후 강제 결과화면 출력처리
		UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(
			BattleResultTimeOut(notiInfo));
	}

	/// <summary>
	/// Fallback that shows the result three seconds later. If the arrow sync shows it first, the
	/// alreadyShowBattleResult guard makes this call return.
	/// </summary>
	private IEnumerator BattleResultTimeOut(BattleResultNotiInfo notiInfo)
	{
		yield return new WaitForSeconds(3.0f);

		OnHitSyncBattleResult(null, notiInfo);
	}

	/// <summary>
	/// Force-ends the battle and hands the move to the lobby to BattleSceneManager.
	/// </summary>
	public void GoLobby()
	{
		BattleSceneManager.Manager.ForceEndBattle();
	}

	/////////////////////////////////SURVIVAL////////////
	private void InitBattleSurvivalNoti()
	{
		// Survival notifications are registered without the replay wrapper, and only through
		// InitSurvival.
		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(BattleSurvivalNotiRPC),
			new BattleSurvivalNotiRPC.Processor(this, null));
	}

	private void InitBattleSurvivalRoomNoti()
	{
		// Survival room notifications go through the replay manager like battle and room
		// notifications.
		BattleSurvivalRoomNotiRpc.Processor processor =
			new BattleSurvivalRoomNotiRpc.Processor(this,
				Singleton<Hwal2.Replay.ReplayManager>.Instance);

		Thrift.TProcessor replay =
			Singleton<Hwal2.Replay.ReplayManager>.Instance.RegisterReplayNotiRpc(
				typeof(BattleSurvivalRoomNotiRpc),
				processor);

		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(BattleSurvivalRoomNotiRpc), replay);
	}

	public ClientBattleController()
	{
	}

	private void InitInGameMissionNotiRpc()
	{
		// Mission notifications go through the replay manager before registration.
		InGameMissionNotiRpc.Processor processor =
			new InGameMissionNotiRpc.Processor(this,
					Singleton<Hwal2.Replay.ReplayManager>.Instance);

		Thrift.TProcessor replay =
			Singleton<Hwal2.Replay.ReplayManager>.Instance.RegisterReplayNotiRpc(
					typeof(InGameMissionNotiRpc),
					processor);

		Singleton<Rpc>.I.RegisterGameNotificationHandler(typeof(InGameMissionNotiRpc), replay);
	}

	/// <summary>
	/// Created in InitCore and passed by ref to the local and offline proxies and the AI handler.
	/// OnBattleEnd sets it to null.
	/// </summary>
	private BattleRuleRunner battleRuleRunner;
	private PlayerManager playerManager;
	private BattleUIManager uiManager;
	private TimeScheduler scheduler;

	/// <summary>
	/// Removed through TimeScheduler in DestroyBattleTimer when set, and cleared to null there.
	/// </summary>
	private TimeScheduleData battleTimeOutSchedule;

	// added about firedSkill information
	private BattleRpc.Client battleRpc;
	/// <summary>
	/// The Cache.Room reference captured by InitFields. Most handlers read the room through this
	/// field.
	/// </summary>
	private ClientRoomCache roomCache;

 	/// <summary>
 	/// Created once in InitCore. It wraps mission callbacks so their failures are shown as battle
 	/// RPC errors.
 	/// </summary>
 	private ExceptionBarrier rpcBarrier;

	private c_BattleCastedSkill lastCastSkill;
	private c_BattleFiredSkill lastFiredSkill;

	/// <summary>
	/// True after the first InitCore, which stops notification processors from being registered
	/// twice.
	/// </summary>
	private bool initFinish = false;

	// Hit Sync;
	private ArrowArrivalAndFireNotiSync arrowArrivalAndFireNotiSync
		= new ArrowArrivalAndFireNotiSync();
	// BattleResult Hit Sync;
	private ArrowArrivalAndBattleResultNotiSync arrowArrivalAndBattleResultNotiSync
		= new ArrowArrivalAndBattleResultNotiSync();
	/// <summary>
	/// The four sync tables pair an arrow's arrival with its fire, kill, all-dead and battle-result
	/// notifications, keyed by skill instance id. The first three are cleared in DestroyCore.
	/// </summary>
	private ArrowArrivalAndPlayerKilledNotiSync arrowArrivalAndPlayerKilledNotiSync
		= new ArrowArrivalAndPlayerKilledNotiSync();
	private ArrowArrivalAndAllDeadNotiSync arrowArrivalAndAllDeadNotiSync
		= new ArrowArrivalAndAllDeadNotiSync();

	/// <summary>
	/// Set by CachePrevMyInfo before results are applied, and passed to the result forms and
	/// BattleEndEventController as the before values.
	/// </summary>
	private int prevLv = 0;
	private int prevExp = 0;
	private int prevArenaRank = 0;

	/// <summary>
	/// Guards OnHitSyncBattleResult against showing a result twice. It is set when a result is
	/// shown and reset in OnBattleReady.
	/// </summary>
	public bool alreadyShowBattleResult = false;

	/// <summary>
	/// Created by the first speech notification and reused for later ones.
	/// </summary>
	private BattleMessageBox messageBox;

	/// <summary>
	/// Mission results waiting for their arrow's Hit event, keyed by skill instance id.
	/// </summary>
	private Dictionary<long, c_InGameMission> inGameMissionActionResults = new Dictionary<long, c_InGameMission>();

	/// <summary>
	/// None after a clone is created or destroyed, Start while it fights beside the enemy, and End
	/// after EndSummonClone. Handlers mirror actions to the clone only in Start.
	/// </summary>
	public enum SummonCloneState
	{
		None,
		   Start,
		   End,
	}
}
