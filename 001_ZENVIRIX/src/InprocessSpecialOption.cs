/*
 * Runs special options locally. SetBattleRuleRunner subscribes to the runner's special-buff event
 * and starts a loop that calls UpdateSpOption every 0.1 seconds until Clear. Special-buff events
 * are relayed to OnSpecialOptionBuff. While the tutorial is running, setup, pulling end and Clear
 * do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InprocessSpecialOption
{
    private RoomCache roomCache;

	TimeScheduler scheduler;
	BattleRuleRunner battleRuleRunner;

	public InprocessSpecialOption(IRoomCacheAccessor roomCacheAccessor, TimeScheduler scheduler)
    {
        roomCache = roomCacheAccessor.GetRoomCache();
		this.scheduler = scheduler;
    }

    public Action<List<SpecialBuffEventItem>> OnSpecialOptionBuff;
    public void RuleEvtSpecialBuff(List<SpecialBuffEventItem> item)
    {
        // A listener must be attached before the rule runner raises the event.
        OnSpecialOptionBuff(item);
    }

    public void SetBattleRuleRunner(ref BattleRuleRunner runner)
    {
		if (Singleton<BattleTutorial>.I.TutorialStart)
			return;

		battleRuleRunner = runner;
        battleRuleRunner.RuleEvtSpecialBuff += RuleEvtSpecialBuff;

		// On the first tick UpdateSpOption runs twice: once inside OnSpecialOptionUpdate and once
		// here.
		scheduler.AddSchedule(0.10f, new Action(() =>
		{
			OnSpecialOptionUpdate();
			battleRuleRunner.UpdateSpOption();
		}));
    }

    public void OnSpecialOptionUpdate()
    {
		// The next tick is scheduled before the update runs, so the loop continues until the
		// schedule is cleared.
		scheduler.AddSchedule(0.10f, new Action(() =>
		{
			OnSpecialOptionUpdate();
		}));

		battleRuleRunner.UpdateSpOption();
    }

	public void OnPullingEnd(int pullingPercent)
    {
        if (Singleton<BattleTutorial>.I.TutorialStart)
            return;

        // Reports the pull for the first player in the room list.
        battleRuleRunner.PullingEnd(roomCache.BattlePlayerList[0].playerId, pullingPercent);
    }

    public void Clear()
    {
        if (Singleton<BattleTutorial>.I.TutorialStart)
            return;

        scheduler.ClearSchedule();
    }
}
