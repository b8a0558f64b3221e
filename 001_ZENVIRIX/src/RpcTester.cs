/*
 * Fires achievement RPCs by hand: each method sends one request through AchievementRpcHelper and
 * discards the outcome. Action passes no callback at all, and the others pass a callback that
 * ignores its argument.
 */
using UnityEngine;
using System;

public class RpcTester : UnitySingletonPersistent<RpcTester>
{
    public void DoAction(int code, int count)
    {
        AchievementRpcHelper.Action(code, count, null);
    }

    public void DoGetAccrueAchievements()
    {
        AchievementRpcHelper.GetAccrueAchievements((e) => { return; });
    }

    public void DoGetDailyAchievements()
    {
        AchievementRpcHelper.GetDailyAchievements((e) => { return; });
    }

    public void DoCompensate(int achievementId)
    {
        AchievementRpcHelper.RequestCompensate(achievementId, (e) => { return; });
    }

    public void DoCompleteCount(int achievementType)
    {
        AchievementRpcHelper.RequestCompleteCount(achievementType, (e) => { return; });
    }
}
