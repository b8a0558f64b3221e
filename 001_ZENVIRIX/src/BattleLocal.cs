/*
 * Runs battle requests inside the client process, with no server call. Skill-fire, item-use and
 * hit requests are handed to the TimeScheduler with a delay of 0. There they go through
 * InprocessSkillNotiHandler, and then any triggered buff recorded for the resulting skill instance
 * is started on InprocessBuffRunner. The constructor has to build the skill handler, buff runner
 * and special option before the AI notify handler, because that handler receives the first two as
 * constructor arguments. Buff ticks and special-option buff events are forwarded to BattleNotiRpc,
 * and battle end clears the state of the buff runner, special option and AI handler.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleLocal : IBattleLocalLifetime, IAINotifyHandlerAccessor, BattleRpc.Iface
{
	/// <summary>
	/// Created in the constructor and shared by the RPC methods, the event handlers and the AI
	/// notify handler.
	/// </summary>
	InprocessAINotifyHandler aiNotifyHandler;
	InprocessSkillNotiHandler skillNotiHandler;
	InprocessBuffRunner buffRunner;
	InprocessSpecialOption specialoption;

    private IRoomCacheAccessor roomCacheAccessor;

	public BattleLocal(IRoomCacheAccessor roomCacheAccessor)
	{
	    this.roomCacheAccessor = roomCacheAccessor;
        InprocessSkillNotiHandler newSkillNotiHandler;
        // Must run first: InitAINotifyHandlerAccessor reads the buffRunner field that this call
        // assigns.
        InitBattleRpc(out newSkillNotiHandler);
        InitAINotifyHandlerAccessor(newSkillNotiHandler);
    }

	IAINotifyHandler IAINotifyHandlerAccessor.GetAINotifyHandler()
	{
		return aiNotifyHandler;
	}

	void IBattleLocalLifetime.OnBattleStart()
	{

	}

	void IBattleLocalLifetime.OnBattleEnd()
	{
		// Clears the buff runner, special option and AI handler so that no state carries over into
		// the next battle.
		buffRunner.Clear();
		specialoption.Clear();
		aiNotifyHandler.Clear();
	}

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
		// The skill is applied inside the scheduled action, so exceptions thrown by the handler
		// are logged by DoAsync and never reach the RPC caller.
		DoAsync(() =>
		{
			var result = skillNotiHandler.FireSkill(sourceId, targetId, skillId, fireTime, (HitType)hitType, hitPoint, colliderId, noGroggyshot);
			if (result.firedSkill.isDead)
			{
			}
		});
	}

	void BattleRpc.Iface.FireSkillAll(long sourceId, List<long> listTargetId, int skillId, System.DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId)
	{

    }

	void BattleRpc.Iface.UseItem(long sourceId, long targetId, int slotId, System.DateTime useTime)
	{
		DoAsync(() =>
		{
			var result = skillNotiHandler.UseItem(sourceId, targetId, slotId, useTime);
			if (result.firedSkill.isDead)
			{
			}
			else
			{
				// A buff is started only when the target survived the item use.
				TryStartBuff(result.firedSkill.skillInstanceId);
			}
		});
	}

	void BattleRpc.Iface.UseItemAll(long sourceId, List<long> listTargetId, int slotId, System.DateTime useTime)
	{

	}

	void BattleRpc.Iface.HitTarget(long sourceId, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
	{
		DoAsync(() =>
		{
			// The buff is looked up by the skill instance id that the caller supplies, so a hit
			// whose instance has no triggered buff in the room cache starts nothing.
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
		// Unlike the skill and item requests, this runs at once on the calling thread instead of
		// through the scheduler.
		specialoption.OnPullingEnd(pullingPercent);
	}

	private void InitAINotifyHandlerAccessor(InprocessSkillNotiHandler skillNotiHandlerArg)
	{
		// buffRunner has to be assigned already; the constructor calls InitBattleRpc first for
		// this reason.
		aiNotifyHandler = new InprocessAINotifyHandler(roomCacheAccessor, Singleton<Rpc>.I.AINotiRpc, Singleton<Rpc>.I.BattleNotiRpc, skillNotiHandlerArg, buffRunner, Singleton<TimeScheduler>.I);
	}

	private void InitBattleRpc(out InprocessSkillNotiHandler skillNotiHandlerOut)
	{
		skillNotiHandler = new InprocessSkillNotiHandler(roomCacheAccessor, Singleton<Rpc>.I.BattleNotiRpc);
		buffRunner = new InprocessBuffRunner(roomCacheAccessor, Singleton<TimeScheduler>.I);
		// Each buff tick is relayed as an OnFireBuff notification through
		// InprocessBuffRunner_OnBuffTick.
		buffRunner.OnBuffTick += InprocessBuffRunner_OnBuffTick;
		specialoption = new InprocessSpecialOption(roomCacheAccessor, Singleton<TimeScheduler>.I);
		specialoption.OnSpecialOptionBuff += InprocessSpecialOption_OnSpecialBuff;

		skillNotiHandlerOut = skillNotiHandler;
	}

	public void SetBattleRuleRunner(ref BattleRuleRunner runner)
	{
		// The same runner reference goes to both the special option and the buff runner, so both
		// work against one rule runner.
		specialoption.SetBattleRuleRunner(ref runner);
		buffRunner.SetBattleRuleRunner(ref runner);
	}
    
	private void InprocessBuffRunner_OnBuffTick(c_BattleTriggeredBuff triggeredBuff, c_BattleFiredBuff firedBuff, c_BattlePlayerStatus targetStatus)
	{
		Singleton<Rpc>.I.BattleNotiRpc.OnFireBuff(triggeredBuff.sourceId, triggeredBuff.targetId, triggeredBuff.buffId, firedBuff.status, targetStatus, firedBuff);
		if (firedBuff.isDead)
		{
		}
	}

	private void InprocessSpecialOption_OnSpecialBuff(List<SpecialBuffEventItem> item)
	{
		Singleton<Rpc>.I.BattleNotiRpc.OnRuleEvtSpecialOptionBuff(item);
	}

	/// <summary>
	/// Wraps the action in a try/catch before handing it to the TimeScheduler, so an exception is
	/// logged to the Unity console instead of escaping into the scheduler.
	/// </summary>
	private static void DoAsync(System.Action action)
	{
        Singleton<TimeScheduler>.I.AddSchedule(0, new System.Action(() =>
        {
            try
            {
                action();
            }
            catch (System.Exception exceptionms)
            {
                UnityEngine.Debug.LogException(exceptionms);
            }
        }));
    }

	private void TryStartBuff(long skillInstanceId)
	{
		var roomCache = roomCacheAccessor.GetRoomCache();
		// If several triggered buffs share the instance id, the last one in the list is used; if
		// there is none, LastOrDefault yields null and no buff starts.
		var fireInfo = roomCache.BattleTriggeredBuffList.LastOrDefault(x => x.skillInstanceId == skillInstanceId);
		if (fireInfo != null)
		{
			buffRunner.StartBuff(fireInfo);
		}
	}
}
