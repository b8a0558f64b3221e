/*
 * Wraps the arena RPCs of the Rpc singleton behind a common pattern. The loading view is shown
 * before each request and hidden when the reply arrives, and then the result and exception go
 * unchanged to the caller's callback, which is invoked on every reply and must not be null. A few
 * methods also write the result into Cache.Me, which they do before the callback runs so the
 * caller already sees the new state: the arena info, the arena ranking info and the selected
 * player's national-athlete value. GetRivalRankingInfo also advances a quest after the callback
 * when the local player ranks first.
 */
using System;
using System.Collections.Generic;
using PELVEDEX.Hwal2;

public static class ArenaRpcHelper
{
    public static void EnterArena(Action<vEnterArena, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.EnterArena((r, e) =>
            {
                // The loading view is hidden only when there is no error; on an error it is still
                // showing when resultCallback runs.
                if (null == e)
                {
                    Singleton<UIManager>.I.HideLoadingView();
                }

                resultCallback(r, e);
            });
        
    }

    public static void RequestDailyReward(Int32 dailyAchievementId, Action<int, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.RequestDailyReward(dailyAchievementId, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();
            resultCallback(r, e);
        });
    }

    public static void GetRewardArenaStreak(Action<vRewardArenaStreak, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.GetRewardArenaStreak((r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();
            resultCallback(r, e);
        });
    }

    public static void GetRewardArenaAccure(Action<vRewardArenaAccure, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.GetRewardArenaAccure((r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();
            resultCallback(r, e);
        });
    }

    /// <summary>
    /// Paging and filter flags go to the server unchanged; this helper does no checking or slicing
    /// of them.
    /// </summary>
    public static void GetRankings(int offset, int count, bool passed, bool accure, bool local, Action<List<vArenaRanking>, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.GetRankings(offset, count, passed, accure, local, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();
            resultCallback(r, e);
        });
    }

    public static void RequestRankReward(Action<vRewardArenaRanking, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.RequestRankReward((r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (null == e)
            {
                // Copied onto the selected player before the callback so that the caller reads the
                // updated value.
                Cache.Me.SelectedPlayer.NationalAthlete = r.NationalAthlete;
            }

            resultCallback(r, e);
        });
    }
    public static void GetRivalRankingInfo(Action<vRivalRankingInfo, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.GetRivalRankingInfo((r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();
            // The callback runs before the rank check below, so any quest progress happens after
            // the caller has handled the reply.
            resultCallback(r, e);
            // Only r is tested, not e, and r.StateInfo is read without a null check.
            if (r != null && r.StateInfo.State == RivalRankingState.Result)
            {
                // Find returns the first ranking with rank 1, or null when there is none.
                var rank1 = r.RivalRankings.Find(x => x.Rank == 1);

                // The quest count is only increased when the rank-1 profile belongs to the
                // currently selected player.
                if (rank1 != null && rank1.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId)
                {
                    AchievementUtil.IncreaseQuestCountAfterCheck(QuestCode.RivalRankingRank1, false, 1);
                }
            }
        });

    }

    public static void GetArenaInfo(Action<vArenaInfo, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.GetArenaInfo((r, e) =>
        {
            if (null == e)
            {
                // Stored before the view is hidden and the callback runs, so the callback can rely
                // on Cache.Me.ArenaInfo; on error the old value stays.
                Cache.Me.ArenaInfo = r;
            }

            Singleton<UIManager>.I.HideLoadingView();

            resultCallback(r, e);
        });
    }

    public static void GetArenaRankingInfo(Action<vArenaRankingInfo, Exception> resultCallback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.ArenaRpc.GetArenaRankingInfo((r, e) =>
        {
            if (null == e)
            {
                // As with the arena info, the old ranking info stays cached when the request
                // fails.
                Cache.Me.ArenaRankingInfo = r;
            }

            Singleton<UIManager>.I.HideLoadingView();

            resultCallback(r, e);
        });
    }

    public static void GetWeaponRankings(int offset, int count, bool passed, bool local, ItemSubCategory weapon, Action<vWeaponRankingInfo, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);

        Singleton<Rpc>.I.ArenaRpc.GetWeaponRankings(offset, count, passed, local, weapon, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            callback(r, e);
        });
    }

    public static void GetNationalRankings(int offset, int count, Action<List<vArenaRanking>, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);

        Singleton<Rpc>.I.ArenaRpc.GetNationalRankings(offset, count, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            callback(r, e);
        });
    }

    public static void GetNationalWeaponRankings(int offset, int count, ItemSubCategory weapon, Action<List<vArenaRanking>, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);

        Singleton<Rpc>.I.ArenaRpc.GetNationalWeaponRankings(offset, count, weapon, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            callback(r, e);
        });
    }

    public static void GetNationRankings(int offset, int count, Action<vNationRankingInfo, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);

        Singleton<Rpc>.I.ArenaRpc.GetNationRankings(offset, count, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            callback(r, e);
        });
    }

    public static void GetSurviveRanking(int offset, int count, Action<vSurviveRanking, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView(false);

        Singleton<Rpc>.I.ArenaRpc.GetSurviveRanking(offset, count, (r, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            callback(r, e);
        });
    }
}
