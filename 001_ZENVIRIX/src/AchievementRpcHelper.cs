/*
 * Wraps the achievement RPCs of the Rpc singleton so that each server reply also updates the
 * achievement state held in Cache.Me before the caller's callback runs. Action and ActionList
 * report progress; on success they apply the same counts to the local cache through
 * RefreshAchievementList rather than fetching the lists again, and on any error they show the
 * common popup instead of calling back. The increments only reach the accumulated achievements
 * once GetAccrueAchievements has filled vAchievementAccumDic through
 * ConvertAchievementListToDictionary. The fetch methods show a loading view, hide it in the reply,
 * and always pass the exception (null on success) to a callback that must not be null.
 */
using System;
using System.Collections.Generic;
using PELVEDEX.Hwal2.Net;

public static class AchievementRpcHelper
{
    public static void Action(int achieveCode, int count, Action<int> callback)
    {
        var callerMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

        NetHwal2.UiNewDirty();

        Singleton<Rpc>.I.AchievementRpc.Action(achieveCode, count, (successId, e) =>
        {
            if (null == e)
            {
                // The local counts are increased by the requested count, not by anything returned
                // from the server; successId is only passed on.
                RefreshAchievementList(achieveCode, count);

                // The callback is optional here, and it is skipped on error, where only the popup
                // appears.
                if (null != callback)
                    callback(successId);
            }
            else if (e is Hwal2Exception)
            {
                var re = e as Hwal2Exception;
            }

            if (e != null)
                RpcExceptionHandling.ShowCommonPopup(e);
        });
    }

    public static void ActionList(List<int> codeList, List<int> countList, Action<List<int>> callback)
    {
        var callerMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

        Singleton<Rpc>.I.AchievementRpc.ActionList(codeList, countList, (successList, e) =>
        {
            if (null == e)
            {
                // Codes and counts pair up by index, so countList needs at least as many entries
                // as codeList; for example codes [5, 7] with counts [1, 3] add 1 to code 5 and 3
                // to code 7.
                for (int i = 0; i < codeList.Count; ++i)
                {
                    RefreshAchievementList(codeList[i], countList[i]);
                }

                if (null != callback)
                    callback(successList);
            }
            else
            {
                if (e is Hwal2Exception)
                {
                    var re = e as Hwal2Exception;
                }

                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    public static void GetAccrueAchievements(Action<Exception> callback)
    {
        var callerMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
        
        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.AchievementRpc.GetAccrueAchievements((achievementList, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (null == e)
            {
                ConvertAchievementListToDictionary(achievementList);
            }
            else
            {
                if (e is Hwal2Exception)
                {
                    var re = e as Hwal2Exception;
                }
            }

            // Runs on both success and failure, so callers tell the two apart by checking whether
            // the exception is null.
            callback(e);
        });
    }

    public static void GetDailyAchievements(Action<Exception> callback)
    {
        var callerMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

        Singleton<UIManager>.I.ShowLoadingView(false);
        Singleton<Rpc>.I.AchievementRpc.GetDailyAchievements((achievementDailyList, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (null == e)
            {
                // The daily list is replaced as a whole, and RefreshAchievementList later updates
                // these same objects.
                Cache.Me.vAchievementDailyList = achievementDailyList;
            }
            else
            {
                if (e is Hwal2Exception)
                {
                    var re = e as Hwal2Exception;
                }
            }

            callback(e);
        });
    }

    public static void RequestCompensate(int achieveId, Action<Exception> callback)
    {
        var callerMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

        Singleton<UIManager>.I.ShowLoadingView(false);
        NetHwal2.UiNewDirty();

        Singleton<Rpc>.I.AchievementRpc.Compensate(achieveId, (accountTbl, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (null == e)
            {
                Cache.Me.Account = accountTbl;
            }
            else if (e is Hwal2Exception)
            {
                var re = e as Hwal2Exception;
            }

            callback(e);
        });
    }

    public static void RequestCompleteCount(int type, Action<Exception> callback)
    {
        var callerMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

        Singleton<UIManager>.I.ShowLoadingView(false);
        NetHwal2.UiNewDirty();

        Singleton<Rpc>.I.AchievementRpc.CompletedCount(type, (resCount, e) =>
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (null == e)
            {
                // Type 1 stores the daily completed count and type 2 the accumulated one; any
                // other type still calls back but changes no cache.
                if (type == 1)
                {
                    Cache.Me.CurAchievementCompleteCountDaily = resCount;
                }
                else if (type == 2)
                {
                    Cache.Me.CurAchievementCompleteCountAccrue = resCount;
                }
            }
            else if (e is Hwal2Exception)
            {
                var re = e as Hwal2Exception;
            }

            callback(e);
        });
    }

    /// <summary>
    /// An accumulated entry is only updated when its code is a key in the dictionary, and in the
    /// daily list only the first entry with a matching ActionCode is changed because of the break.
    /// For example, with two daily entries for code 3 and a count of 2, only the first one grows by
    /// 2.
    /// </summary>
    public static void RefreshAchievementList(int achievementCode, int achievementCount)
    {
        AchievementCode achiCode = (AchievementCode)achievementCode;

        if (Cache.Me.vAchievementAccumDic.ContainsKey(achiCode))
        {
            Cache.Me.vAchievementAccumDic[achiCode].CurrentCount += achievementCount;
        }

        for (int i = 0; i < Cache.Me.vAchievementDailyList.Count; ++i)
        {
            if (Cache.Me.vAchievementDailyList[i].ActionCode == achievementCode)
            {
                Cache.Me.vAchievementDailyList[i].CurrentCount += achievementCount;
                break;
            }
        }
    }

    public static void ConvertAchievementListToDictionary(List<vv_Achievement> accAchievementList)
    {
        // An empty reply returns early and leaves the previously cached list and dictionary as
        // they were.
        if (accAchievementList.Count == 0)
            return;

        Dictionary<AchievementCode, vv_Achievement> accAchieveAccumDic =
            new Dictionary<AchievementCode, vv_Achievement>(new AchievementKeyEqualityComparer());

        for (int i = 0; i < accAchievementList.Count; ++i)
        {
            // Only entries not yet rewarded are indexed, so rewarded achievements get no local
            // increments.
            if (accAchievementList[i].IsReward == false)
            {
                // Dictionary.Add throws if two unrewarded entries have codes that the comparer
                // treats as equal.
                accAchieveAccumDic.Add((AchievementCode)accAchievementList[i].ActionCode, accAchievementList[i]);
            }
        }

        // The list keeps every entry while the dictionary holds the same objects for the
        // unrewarded ones, so an increment made through the dictionary also shows up in the list.
        Cache.Me.vAchievementAccumList = accAchievementList;
        Cache.Me.vAchievementAccumDic = accAchieveAccumDic;
    }

}
