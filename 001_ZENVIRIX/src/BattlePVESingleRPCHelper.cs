/*
 * Wraps the single-player PvE battle RPCs. Each method shows the loading view, sends the request
 * and hides the view when the reply arrives. On success most of them store the result in Cache
 * before passing the result and exception to the caller's callback. The start method also fills
 * Cache.Status and Cache.Room from the stage and map tables before it sends anything, so later
 * battle code can read the mode, stage, map and start position. Error handling differs by method:
 * some show the common popup, some leave the exception to the callback, and the reward methods
 * call back only on success.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using UnityEngine;



public static class BattlePVESingleRPCHelper
{
    /// <summary>
    /// Fetches the last cleared stage. On success the result becomes Cache.Me.LastClearStage, and
    /// the callback runs whether or not the request failed.
    /// </summary>
    public static void GetLastClearStage(Action<BattlePVESingleStage, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();

        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleGetLastClearStage((result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            if (exception == null) {
                if (result != null) {
                    Cache.Me.LastClearStage = result;
                    // A ChapterId of 0 is stored as 1, so a reply with ChapterId 0 leaves the
                    // cache pointing at chapter 1.
                    if(Cache.Me.LastClearStage.ChapterId == 0)
                    {
                        Cache.Me.LastClearStage.ChapterId = 1;
                    }
                }
            }

            else {
                RpcExceptionHandling.ShowCommonPopup(exception);
            }

            if (callback != null)
                callback(result, exception);

        });
    }
    
    public static void GetChapter(int chapterId, Action<BattlePVESingleChapter, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();

        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleGetChapter(chapterId,(result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            if (exception == null) {
                if (result != null) {
                    // Adds the entry or replaces it, so fetching the same chapter again overwrites
                    // the older data instead of throwing on a duplicate key.
                    if (!Cache.Me.ChapterInfoList.ContainsKey(chapterId))
                    {
                        Cache.Me.ChapterInfoList.Add(chapterId, result);
                    }
                    else
                    {
                        Cache.Me.ChapterInfoList[chapterId] = result;
                    }
                    
                        
                }
            }

            else {
                RpcExceptionHandling.ShowCommonPopup(exception);
            }

            if (callback != null)
                callback(result, exception);

        });
    }
    /// <summary>
    /// Prepares the battle state in Cache and then requests the start. If stageId has no row in
    /// l_Stage, it returns at once, sends nothing and never calls the callback.
    /// </summary>
    public static void BattlePVESingleStart(int chapterId, int stageId, List<int> buffItems, List<int> consumableItems, Action<BattlePVESingleStartData, Exception> callback)
    {
        l_Stage stageTableData = l_Stage.List.FirstOrDefault(x => x.Id == stageId);
        
        if (stageTableData == null)
        {
            return;
        }
        
        
        // The stage's monster type picks the battle mode, and the stage id is kept as the mode id.
        Cache.Status.CurrentBattleMode = ModeMonsterTypeHelper.ToBattleMode((ModeMonsterType)stageTableData.StageMonsterType);
        Cache.Status.modeId = stageId;
        
        l_Stage stageTable = l_Stage.List.Find(e => e.Id == stageId);
        if(stageTable != null)
        {
            l_Map tb = l_Map.List.Find(e => e.Id == stageTable.StageMapId);
            // Picks a random start point on the stage's map and records it, with the map id, in
            // Cache.Room.
            int battleStartPosIndex = UnityEngine.Random.Range(0, tb.StartPointCount - 1);
            Cache.Room.BattleStartPositionIndex = battleStartPosIndex;
            Cache.Room.mapId = tb.Id;
            
        }
        Cache.Room.MyMatchType = MatchType.PvE;

        Singleton<UIManager>.I.ShowLoadingView();
        
        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleStart(chapterId, stageId, buffItems, consumableItems, (result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            if (exception == null) {
                if (result != null) {
                    Cache.Me.PVESingleStartInfo = result;
                }
            }


            // Unlike the fetch methods, a failure here shows no popup, so the exception reaches
            // the caller only through the callback.
            if (callback != null)
                callback(result, exception);

        });
    }

    /// <summary>
    /// Sends the battle outcome. Nothing is cached and no popup is shown, so the caller must handle
    /// both the result and any exception.
    /// </summary>
    public static void BattlePVESingleEnd(long battleId, bool isWin, int remainHealth, int accuracyPercent, List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long clearTime, Action<BattlePVESingleResult, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();
        
        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleEnd(battleId, isWin, remainHealth, accuracyPercent, monsterParts, consumableItems, clearTime, (result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();

            if(callback != null)
                callback(result, exception);

        });
    }

    public static void BattlePVESingleImmediateEnd(int chapterId, int stageId, List<int> buffItems, int immediateCount, Action<BattlePVESingleImmediateResult, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();
        
        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleImmediateEnd(chapterId, stageId, buffItems, immediateCount, (result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            if (exception == null) {
                if (result != null) {
                    Cache.Me.PVESweepResult = result;
                    // The stage clear count is copied only into a chapter that GetChapter has
                    // already cached; an uncached chapter is left unchanged.
                    if (Cache.Me.ChapterInfoList.ContainsKey(chapterId))
                    {
                        Cache.Me.ChapterInfoList[chapterId].StageClearCount = result.StageClearCount;
                    }
                    
                    if(UIManager.BaseScene.topHud != null)
                        UIManager.BaseScene.topHud.UpdateEnergyInfo();

                    // The reply carries the player's new level, experience and gold. These
                    // overwrite the selected player before the achievement updates run, so those
                    // updates see the new values.
                    Cache.Me.SelectedPlayer.Level = result.Level;
                    Cache.Me.SelectedPlayer.Exp = result.Experience;
                    Cache.Me.SelectedPlayer.Gold = result.Gold;
                    
                    // 업적 갱신
                    AchievementUtil.UpdateUseMysteryCrystal(chapterId, stageId, immediateCount, result.ResultList);
                    AchievementUtil.UpdateLevelUpAchievement(true);
                    
                }
            }
            if(callback != null)
                callback(result, exception);

        });
    }
    /// <summary>
    /// On failure the common popup is shown and the callback is not called. A successful but null
    /// result also skips the callback, so callers must not wait on it.
    /// </summary>
    public static void BattlePVESingleGetRewardChapter(int chapterId, Action<List<vt_PlayerItem>, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();

        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleGetRewardChapter(chapterId, (result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            if (exception == null) {
                if (result != null) {
                    if (callback != null)
                        callback(result, exception);
                }
            }

            else {
                RpcExceptionHandling.ShowCommonPopup(exception);
            }

            

        });
    }
    /// <summary>
    /// Follows the same rule as the chapter reward: the callback runs only for a non-null
    /// successful result.
    /// </summary>
    public static void BattlePVESingleGetRewardPlayStage(int chapterId, Action<vt_PlayerItem, Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();

        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleGetRewardPlayStage(chapterId, (result, exception) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            if (exception == null) {
                if (result != null) {
                    if (callback != null)
                        callback(result, exception);
                }
            }

            else {
                RpcExceptionHandling.ShowCommonPopup(exception);
            }

            

        });
    }

    /// <summary>
    /// Sends the ready signal with no loading view and no cache change, passing only the exception
    /// to the callback.
    /// </summary>
    public static void BattlePVESingleReady(long battleId, Action<Exception> callback)
    {
        Singleton<Rpc>.I.BattlePVESingleRPC.BattlePVESingleReady(battleId, exception => {

            if(callback != null)
                callback(exception);

        });
    }
}
