/*
 * Drives buffs locally through the scheduler. Each step applies the buff through the rule runner
 * and reports the result with the target's status via OnBuffTick. It then reschedules itself after
 * buffTick milliseconds for as long as UpdateBuffState reports that work remains. Buffs with no
 * tick count also get a once-a-second force-end poll. Starting and removing a buff use the same
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;


// 싱글 플레이에서 로컬에서 unityrule을 돌리기 위함
public class InprocessBuffRunner
{
    private BattleRuleRunner battleRuleRunner;
    private RoomCache roomCache;
	TimeScheduler scheduler;
	/// <summary>
	/// Buffs that already have a force-end poll running, so each buff gets at most one poll at a
	/// time.
	/// </summary>
	private readonly HashSet<c_BattleTriggeredBuff> forceEndCheckedBuffs = new HashSet<c_BattleTriggeredBuff>();
    /// <summary>
    /// A listener must be attached before any buff runs, because OnBuff invokes it without a null
    /// check.
    /// </summary>
    public Action<c_BattleTriggeredBuff, c_BattleFiredBuff, c_BattlePlayerStatus> OnBuffTick;

    public InprocessBuffRunner(IRoomCacheAccessor roomCacheAccessor, TimeScheduler scheduler)
    {
        roomCache = roomCacheAccessor.GetRoomCache();
		this.scheduler = scheduler;
    }

    public void StartBuff(c_BattleTriggeredBuff triggeredBuff)
    {     
        OnBuff(triggeredBuff);
    }

    public void SetBattleRuleRunner(ref BattleRuleRunner runner)
    {
        battleRuleRunner = runner;
    }

    /// <summary>
    /// Runs the same step as StartBuff; the rule runner's ApplyBuff decides what that step means
    /// for the buff's current state.
    /// </summary>
    public void RemoveBuff(c_BattleTriggeredBuff triggeredBuff)
    {
        OnBuff(triggeredBuff);
    }

    private void OnBuff(c_BattleTriggeredBuff triggeredBuff)
    {
        var buffRes = battleRuleRunner.ApplyBuff(triggeredBuff);

        // First throws if the target has no status entry in the room cache.
        var stats = roomCache.BattlePlayerStatusList.First(x => x.playerId == triggeredBuff.targetId);
        OnBuffTick(triggeredBuff, buffRes, stats);

        var isSchduleRemain = battleRuleRunner.UpdateBuffState(triggeredBuff);
        if (isSchduleRemain)
        {
			// A buff with no positive tick count gets a force-end poll alongside its ticks.
			if (triggeredBuff.totalBuffTickCount <= 0)
			{
				// buffTick is in milliseconds; for example, 500 becomes a 0.5-second delay.
				scheduler.AddSchedule(triggeredBuff.buffTick * 0.001f, new Action<c_BattleTriggeredBuff>(OnBuff), triggeredBuff);
				if (forceEndCheckedBuffs.Add(triggeredBuff))
					scheduler.AddSchedule(1.00f, new Action<c_BattleTriggeredBuff>(OnBuffUpdate), triggeredBuff);
			}
			else
			{
				scheduler.AddSchedule(triggeredBuff.buffTick * 0.001f, new Action<c_BattleTriggeredBuff>(OnBuff), triggeredBuff);
			}
        }
    }

    public void OnBuffUpdate(c_BattleTriggeredBuff triggeredBuff)
    {
        // While the buff is not due to end, it polls again one second later.
        var result = battleRuleRunner.CheckForceBuffEnd(triggeredBuff);
        if (!result)
        {
			scheduler.AddSchedule(1.00f, new Action<c_BattleTriggeredBuff>(OnBuffUpdate), triggeredBuff);
            return;
        }

		// The buff leaves the set before its final step, so that if it is started again it can get
		// a new poll.
		forceEndCheckedBuffs.Remove(triggeredBuff);
		OnBuff(triggeredBuff);
    }

	/// <summary>
	/// Clears every scheduled tick and poll together with the poll bookkeeping, so no stale buff
	/// continues.
	/// </summary>
	public void Clear()
    {
		scheduler.ClearSchedule();
		forceEndCheckedBuffs.Clear();
    }
}
