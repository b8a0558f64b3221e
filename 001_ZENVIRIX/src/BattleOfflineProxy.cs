/*
 * Stands in for the battle, room, revival and in-game-mission servers during offline play, taking
 * room data, delays and player ids from OfflineProxyConfig. Skill, item and hit requests run after
 * a randomized delay through the same in-process skill handler and buff runner. When a skill
 * result, a buff tick or the AI handler reports a death of the local player or the enemy, the
 * battle timer stops, handler state is cleared, and end and result notifications are sent, with
 * mission results added in PvP. Ready schedules OnAllReady and starts the battle timer, whose
 * expiry ends the battle as a loss unless endless time restarts the timer. GetMissions draws up to
 * three missions, and Action then advances them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleOfflineProxy : IBattleOfflineProxyTool, IAINotifyHandlerAccessor, BattleRevivalRpc.Iface, BattleRoomRpc.Iface, BattleRpc.Iface, InGameMissionRpc.Iface
{
	InprocessAINotifyHandler aiNotifyHandler;
	/// <summary>
	/// Holds the handle that the battle timer returns so it can be removed; null when no timer is
	/// pending.
	/// </summary>
	TimeScheduleData battleTimeOutSchedule;
    InprocessSkillNotiHandler skillNotiHandler;
    InprocessBuffRunner buffRunner;
    InprocessSpecialOption specialoption;

    /// <summary>
    /// Set by GetMissions; Action and GetCompletedMissions read it, so GetMissions has to be called
    /// before either of them.
    /// </summary>
    private List<c_InGameMission> missions;
    /// <summary>
    /// Id of the only mission that Action currently accepts; it moves to the next uncompleted
    /// mission in list order.
    /// </summary>
    private int currentMissionId;

    private IRoomCacheAccessor roomCacheAccessor;

	public BattleOfflineProxy(IRoomCacheAccessor roomCacheAccessor)
	{
	    this.roomCacheAccessor = roomCacheAccessor;
        InprocessSkillNotiHandler newSkillNotiHandler;
        InitBattleRpc(out newSkillNotiHandler);
        InitAINotifyHandlerAccessor(newSkillNotiHandler);
    }
	#region IAINotifyHandlerAccessor

	IAINotifyHandler IAINotifyHandlerAccessor.GetAINotifyHandler()
	{
		return this.aiNotifyHandler;
	}

	#endregion

	#region IBattleOfflineProxyTool

	void IBattleOfflineProxyTool.NotifyBattleEndByPlayerDead(bool isWin)
	{
        // The forced death is applied before the early return, so a win and a loss both go through
        // it.
        skillNotiHandler.ForceDead(true);
        if (isWin)
        {
            return;
        }
		((IBattleOfflineProxyTool)this).NotifyEnemyCast(WorkaroundUtil.GetDefaultSkillId(), DateTime.Now);
		((IBattleOfflineProxyTool)this).NotifyEnemyFire(WorkaroundUtil.GetDefaultSkillId(), HitType.Hit, HitPoint.Body, DateTime.Now);
	}

	void IBattleOfflineProxyTool.NotifyBattleEndByTimeOut()
	{
	}

	void IBattleOfflineProxyTool.NotifyEnemyCast(int skillId, System.DateTime castTime)
	{
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
		long sourceId = config.Room.Enemy.playerId;
		long targetId = config.Room.MyPlayerId;
		// A cast duration of 0 is passed for enemy casts driven from here.
		int castDuration = 0;
		IAINotifyHandler handler = this.aiNotifyHandler;
		handler.CommandCastSkill(sourceId, targetId, skillId, castTime, castDuration);
	}

	void IBattleOfflineProxyTool.NotifyEnemyFire(int skillId, HitType hitType, HitPoint hitPoint, DateTime fireTime)
	{
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
		long sourceId = config.Room.Enemy.playerId;
		long targetId = config.Room.MyPlayerId;
        // Enemy fire driven from here always uses collider 1 and allows groggy shots.
        int colliderId = 1;
        bool noGroggy = false;
		IAINotifyHandler handler = this.aiNotifyHandler;
		handler.CommandFireSkill(sourceId, targetId, skillId, fireTime, hitType, hitPoint, colliderId, noGroggy);
	}

	void IBattleOfflineProxyTool.NotifyEnemyUseItem(int slotId)
	{
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
		long sourceId = config.Room.Enemy.playerId;
		// The enemy uses the item on itself, so source and target are the same player.
		long targetId = sourceId;
		IAINotifyHandler handler = this.aiNotifyHandler;
		handler.CommandUseItem(sourceId, targetId, slotId, DateTime.Now);
	}

	#endregion

	#region BattleRevivalRpc.Iface

	void BattleRevivalRpc.Iface.RequestRevival(long sourceId, RevivalType revivalType)
	{

    }

	void BattleRevivalRpc.Iface.RequestGiveUp(long sourceId)
	{

    }

	void BattleRevivalRpc.Iface.RequestObserver(long sourceId)
	{

    }

	#endregion

	#region BattleRpc.Iface

	void BattleRpc.Iface.SmartPing(long sourceId, int type, int partsIndex)
	{

    }

	void BattleRpc.Iface.LoadSkill(long sourceId, int skillId)
	{

    }

	void BattleRpc.Iface.CastSkill(long sourceId, long targetId, int skillId, System.DateTime castTime, int castDuration)
	{

    }

	void BattleRpc.Iface.CastSkillAll(long sourceId, List<long> listTargetId, int skillId, System.DateTime castTime, int castDuration)
	{

    }

	void BattleRpc.Iface.FireSkill(long sourceId, long targetId, int skillId, System.DateTime fireTime, int hitType, HitPoint hitPoint, int colliderId, int arrowCount, bool noGroggyshot)
	{
		// The skill result is computed only after the configured network-like delay, so callers
		// see it arrive asynchronously.
		DoAfterDelay(() =>
		{
			var result = skillNotiHandler.FireSkill(sourceId, targetId, skillId, fireTime, (HitType)hitType, hitPoint, colliderId, noGroggyshot);
			if (result.firedSkill.isDead)
			{
				// targetId is passed as the dead player; OnBattleEndByPlayerDead ignores it unless
				// it is the local player or the enemy.
				OnBattleEndByPlayerDead(targetId, result.firedSkill.skillInstanceId);
			}
		});
	}

	void BattleRpc.Iface.FireSkillAll(long sourceId, List<long> listTargetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId)
	{

    }

	void BattleRpc.Iface.UseItem(long sourceId, long targetId, int slotId, System.DateTime useTime)
	{
		DoAfterDelay(() =>
		{
			var result = skillNotiHandler.UseItem(sourceId, targetId, slotId, useTime);
			if (result.firedSkill.isDead)
			{
				// A killing item use ends the battle and skips the buff start; a surviving target
				// gets the triggered buff instead.
				OnBattleEndByPlayerDead(targetId, result.firedSkill.skillInstanceId);
			}
			else
			{
				TryStartBuff(result.firedSkill.skillInstanceId);
			}
		});
	}

	void BattleRpc.Iface.UseItemAll(long sourceId, List<long> listTargetId, int slotId, System.DateTime useTime)
	{

	}

	void BattleRpc.Iface.HitTarget(long sourceId, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
	{
		DoAfterDelay(() =>
		{
			TryStartBuff(firedSkill.skillInstanceId);
		});
	}

	void BattleRpc.Iface.NotifyPvpSkillCancel(long sourceId, long targetId, int skillId)
	{

	}

	void BattleRpc.Iface.GiveBuff(long sourceId, long targetId, int buffId, int castingRate, HitPoint hitPoint)
	{

	}

	void BattleRpc.Iface.RemoveBuffById(long sourceId, long targetId, int buffId)
	{

	}

	void BattleRpc.Iface.RemoveBuffByType(long sourceId, long targetId, int buffType)
	{

	}

	void BattleRpc.Iface.FireSkillOnCost(long sourceId, long targetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, int arrowCount, bool noGroggyShot)
	{

    }

	void BattleRpc.Iface.UseItemOnCost(long sourceId, long targetId, int slotId, System.DateTime useTime)
	{

	}

	void BattleRpc.Iface.PullingEnd(long sourceId, int pullingPercent)
	{
		// Runs immediately, without the delay that the skill and item requests receive.
		specialoption.OnPullingEnd(pullingPercent);
	}

	#endregion

	#region Initializer

	private void InitAINotifyHandlerAccessor(InprocessSkillNotiHandler skillNotiHandlerArg)
	{
		this.aiNotifyHandler = new InprocessAINotifyHandler(roomCacheAccessor, Singleton<Rpc>.I.AINotiRpc, Singleton<Rpc>.I.BattleNotiRpc, skillNotiHandlerArg, buffRunner, Singleton<TimeScheduler>.I);
		// Deaths caused by AI-driven actions go through the same end-of-battle path as deaths from
		// player requests.
		this.aiNotifyHandler.OnPlayerDead += AiNotifyHandler_OnPlayerDead;
	}

	private void AiNotifyHandler_OnPlayerDead(c_BattleFiredSkill firedSkill)
	{
        OnBattleEndByPlayerDead(firedSkill.targetId, firedSkill.skillInstanceId);
	}

	// 결과 출력및 미션 보상
	private void SendResult(bool isWin, long skillInstanceId) 
    {
		// End notification first, then the result notification, then missions, and missions only
		// in PvP; PvE battles never send mission results.
		SendBattleEndNoti(isWin);
        SendBattleResultNoti();
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        if (config.Room.BattleMode == BattleMode.PvP)
		{
			SendMissionResult(isWin);
		}
	}

	private void SendBattleEndNoti(bool isWin)
	{
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        if (config.Room.BattleMode == BattleMode.PvP)
		{
			// The PvP and PvE end notifications differ only in which RPC is called; both receive
			// the win flag and 0.
			Singleton<Rpc>.I.BattleRoomNotiRpc.OnPvPBattleEndEx01(isWin, 0);
		}
		else
		{
			Singleton<Rpc>.I.BattleRoomNotiRpc.OnPvEBattleEndEx01(isWin, 0);
		}
	}

	private void SendBattleResultNoti()
    {
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        if (config.Room.BattleMode == BattleMode.PvP)
		{
			// The result payloads are prebuilt in the config room and are sent unchanged, whatever
			// the outcome of the battle.
			Singleton<Rpc>.I.BattleRoomNotiRpc.OnBattleArenaResult(config.Room.BattleArenaResult);
		}
		else
		{
			Singleton<Rpc>.I.BattleRoomNotiRpc.OnPvEBattleResult(config.Room.PvEBattleResult);
		}
	}

	private void SendMissionResult(bool isWin)
	{
        if (isWin)
		{
			// A win reports every mission marked completed; a loss reports an empty list, so no
			// mission counts as achieved.
			Singleton<Rpc>.I.InGameMissionNotiRpc.OnAchieveInGameMission(GetCompletedMissions());
		}
		else
		{
			Singleton<Rpc>.I.InGameMissionNotiRpc.OnAchieveInGameMission(new List<c_InGameMission>());
		}
	}

	private void InitBattleRpc(out InprocessSkillNotiHandler skillNotiHandlerOut)
	{
        skillNotiHandler = new InprocessSkillNotiHandler(roomCacheAccessor, Singleton<Rpc>.I.BattleNotiRpc);
        buffRunner = new InprocessBuffRunner(roomCacheAccessor, Singleton<TimeScheduler>.I);
        // Every buff tick is relayed, and a tick that kills its target also ends the battle.
        buffRunner.OnBuffTick += InprocessBuffRunner_OnBuffTick;
        specialoption = new InprocessSpecialOption(roomCacheAccessor, Singleton<TimeScheduler>.I);
        specialoption.OnSpecialOptionBuff += InprocessSpecialOption_OnSpecialBuff;

        skillNotiHandlerOut = skillNotiHandler;
	}

	public void SetBattleRuleRunner(ref BattleRuleRunner runner)
	{
		specialoption.SetBattleRuleRunner(ref runner);
		buffRunner.SetBattleRuleRunner(ref runner);
	}


	private void InprocessSpecialOption_OnSpecialBuff(List<SpecialBuffEventItem> item)
	{
		Singleton<Rpc>.I.BattleNotiRpc.OnRuleEvtSpecialOptionBuff(item);
	}


	private void InprocessBuffRunner_OnBuffTick(c_BattleTriggeredBuff triggeredBuff, c_BattleFiredBuff firedBuff, c_BattlePlayerStatus targetStatus)
	{
		Singleton<Rpc>.I.BattleNotiRpc.OnFireBuff(triggeredBuff.sourceId, triggeredBuff.targetId, triggeredBuff.buffId, firedBuff.status, targetStatus, firedBuff);
		if (firedBuff.isDead)
		{
			// The death is attributed to the buff's target and to the skill instance that
			// triggered the buff.
			OnBattleEndByPlayerDead(triggeredBuff.targetId, triggeredBuff.skillInstanceId);
		}
	}

	private static void DoAfterDelay(System.Action action)
	{
		float averageSec = UnitySingletonPersistent<OfflineProxyConfig>.I.BattleNotiRpcDealyAverageSec;
		float rangeSec = UnitySingletonPersistent<OfflineProxyConfig>.I.BattleNotiRpcDealyRangeSec;
		// The delay is the average plus a uniform offset within half the range either side. For
		// example, average 0.5 and range 0.2 give a delay between 0.4 and 0.6 seconds. If the
		// range exceeds twice the average, the result can be negative.
		float delaySec = averageSec + UnityEngine.Random.Range(rangeSec * -0.5f, rangeSec * 0.5f);
        //skill noti delay.
        Singleton<TimeScheduler>.I.AddSchedule(delaySec, new System.Action(() =>
        {
            try
            {
                action();
            }
            catch (System.Exception exceptionms)
            {
                Debug.LogException(exceptionms);
            }
        }));
    }

	private void TryStartBuff(long skillInstanceId)
	{
        var roomCache = roomCacheAccessor.GetRoomCache();
        // When several entries match, the most recently added one is used; no match leaves the
        // buff runner untouched.
        var fireInfo = roomCache.BattleTriggeredBuffList.LastOrDefault(x => x.skillInstanceId == skillInstanceId);
		if (fireInfo != null)
		{
			buffRunner.StartBuff(fireInfo);
		}
	}

	#endregion

	public List<c_InGameMission> GetMissions(long accountId)
	{
        var newMissions = new List<c_InGameMission>();
        // Seeded with the current second (0 to 59), so calls made within the same second over the
        // same list draw the same missions.
        var randomSort = new System.Random(DateTime.Now.Second);
        // Ordering by a random key shuffles the list, and Take keeps at most 3. If the list is
        // empty, First below throws InvalidOperationException.
        IEnumerable<l_PvpMission> sampling = l_PvpMission.List.Where(x => !IsBlackList(x)).OrderBy(x => randomSort.Next()).Take(3);
        foreach (l_PvpMission lookup in sampling)
        {
            newMissions.Add(CreateMissionFromLookup(lookup));
        }

        this.missions = newMissions;
        // Progress starts with the first drawn mission, so Action rejects every other id until
        // that mission is completed.
        currentMissionId = newMissions.First().MissionId;

        return newMissions;
    }

	public c_InGameMission Action(long playerId, int missionId, BattleMissionCode code, int count)
	{
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        // Requests for any player other than the local account's last player, or for a mission out
        // of turn, throw instead of returning.
        if (playerId != config.Me.Account.LastPlayerId) throw new Hwal2Exception { Why = "Invalid PlayerId" };
        if (missionId != currentMissionId) throw new Hwal2Exception { Why = "Invalid MissionId" };

        var mission = missions.First(x => x.MissionId == missionId);
        var lookup = l_PvpMission.List.First(x => x.Id == missionId);
        // A wrong action code leaves progress as it is, except for continuous missions, whose
        // count resets to 0.
        if (code != lookup.MissionCode)
        {
            if (lookup.IsContinuous == 1) mission.CurrentCount = 0;
            return mission;
        }

        mission.CurrentCount += count;
        // The count is capped at the goal. For example, goal 5, current 3 and count 4 give 7,
        // which is stored as 5, and the mission is marked completed.
        if (mission.CurrentCount >= mission.GoalCount)
        {
            mission.CurrentCount = mission.GoalCount;
            mission.Completed = true;
            var next = missions.FirstOrDefault(x => !x.Completed);
            // When every mission is completed, currentMissionId keeps the last one, so later calls
            // still reach it and are capped again.
            if (next != null) currentMissionId = next.MissionId;
        }

        return mission;
	}

    private c_InGameMission CreateMissionFromLookup(l_PvpMission lookup)
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var instance = new c_InGameMission()
        {
            PlayerId = config.Me.Account.LastPlayerId,
            MissionId = lookup.Id,
            GoalCount = lookup.MissionCount,
            CurrentCount = 0,
            Completed = false
        };
        return instance;
    }

    private List<c_InGameMission> GetCompletedMissions()
    {
        return missions.Where(x => x.Completed).ToList();
    }

    private bool IsBlackList(l_PvpMission lookup)
    {
        return false;
    }

	#region BattleRoomRpc.Iface

	public BattleJoinResult Join(long userId, long roomnm)
	{
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
		// The buff list is regenerated before the result is built, so the join result holds a
		// freshly generated buff list.
		config.Room.GeneratePlayerBuffList();
		
		return new BattleJoinResult() {
							BattlePlayerList = config.Room.BattlePlayerList, 
							BattlePlayerAbilityList = config.Room.BattlePlayerAbilityList, 
							BattlePlayerStatusList = config.Room.BattlePlayerStatusList,
							BattlePlayerSkillList = config.Room.BattlePlayerSkillList, 
							BattlePlayerBuffList = config.Room.BattlePlayerBuffList, 
							BattlePlayerItemList = config.Room.BattlePlayerItemList, 
							BattlePlayerWeaponList = config.Room.BattlePlayerWeaponList, 
							BattlePlayerVehicleList = config.Room.BattlePlayerVehicleList, 
							BattleBreakablePartsList = config.Room.BattleBreakablePartsList,
							BattleMultiSlotList = config.Room.BattleMultiSlot,
							BattlePlayerPvpWeakPoint = config.Room.BattlePvpWeakPointList,
                            BattleSystemVariable = config.Room.BattleSystemVariable,
                            ModeId = config.Room.stageId,
                            BattlePlayerSpecialOptionList = config.Room.BattlePlayerSpecialOptionList,
                            RandomPveWeakPoint = config.Room.RandomPveWeakPoint,
                            BattlePlayerAccuracyList = config.Room.BattlePlayerAccuracyList
                        };
	}

	public void Ready(long userId)
	{
		OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
		// config.Enable is checked when the delay expires, not when Ready is called, so disabling
		// the proxy during the wait suppresses OnAllReady and the timer.
		Singleton<TimeScheduler>.I.AddSchedule(config.AllReadyNotiDelaySec, new System.Action(() =>
		{
			if (config.Enable)
			{
				Singleton<Rpc>.I.BattleRoomNotiRpc.OnAllReady();
                InitBattleTimer();
            }
		}));
	}

	public DateTime Ping(System.DateTime time)
	{
		// Echoes the time it receives.
		return time;
	}

	public void PvEBattleEnd(PvEBattleEndRequest endRequest)
	{

    }

	public void LoadingKeepAlive()
	{

    }

	private void InitBattleTimer()
    {
        RoomCache roomCache = roomCacheAccessor.GetRoomCache();
        int time = ModeUtil.GetTotalBattleTime(roomCache.stageId);
        // The handle is kept so that a death-driven end can cancel the timeout.
        battleTimeOutSchedule = Singleton<TimeScheduler>.I.AddSchedule(time, new System.Action(() =>
        {
            OnBattleEndByTimeOut();
        }));
    }

    private void DestroyBattleTimer()
    {
        // Called both on timeout and on death; it sets the handle to null after removal.
        Singleton<TimeScheduler>.I.RemoveSchedule(battleTimeOutSchedule);
        battleTimeOutSchedule = null;
    }

    private void OnBattleEndByTimeOut()
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        // Nothing happens while the proxy is disabled or a tutorial is running; the expired timer
        // is not restarted in that case.
        if (config.Enable && !Singleton<BattleTutorial>.Instance.TutorialStart)
        {
            DestroyBattleTimer();

            // In endless-time mode the timer restarts and the battle goes on, without clearing the
            // handlers or sending results.
            if (BattleUIManager.BaseScene.BattleTimer.endlesstime)
            {
                InitBattleTimer();
                return;
            }

            buffRunner.Clear();
            specialoption.Clear();
            aiNotifyHandler.Clear();

            bool isWin = false;
            // A timeout always counts as a loss for the local player.
            SendResult(isWin, 0);
        }
    }

    private void OnBattleEndByPlayerDead(long deadPlayerId, long skillInstanceId)
    {
        ClientRoomCache roomCache = roomCacheAccessor.GetRoomCache();
        // The death of anyone other than the local player or the enemy does not end the battle.
        if (deadPlayerId != roomCache.MyPlayerId && deadPlayerId != roomCache.Enemy.playerId)
        {
            return;
        }
        DestroyBattleTimer();
        buffRunner.Clear();
        specialoption.Clear();
        aiNotifyHandler.Clear();

        // The local player wins whenever the dead player is not the local player, for example when
        // the enemy's id is the one passed in.
        bool isWin = deadPlayerId != roomCache.MyPlayerId;
        SendResult(isWin, skillInstanceId);
    }

    #endregion
}
