/*
 * Static helper for the player's PVE progress, which the chapter form and others query. Chapter
 * progress sits in Cache.Me.ChapterInfoList and is fetched by RPC only when missing or forced;
 * CallChapterDataWithPrev chains a fetch of the previous chapter before the requested one through
 * three static fields. The getters derive clear rank, star totals and open or cleared state from
 * that cache and return 0, false or null when a chapter is not cached. The saved chapter, last
 * clear stage and last clear chapter live in PlayerPrefs under keys built from the account id and
 * the selected player's body type. The rest looks up rows of the l_Stage table: the stage after
 * the last clear and the battle mode for a stage.
 */
#pragma warning disable 168

using UnityEngine;
using System;
using System.Collections.Generic;


namespace PVEDataHelp
{
    /// <summary>
    /// PVEDataHelper
    /// </summary>
    public class PVEDataHelper
    {
        const int DefaultID = 0;
        const int ChapterMin = 1;
        const int ChapterMax = 8;

        /// <summary>
        /// Shared by CallChapterDataWithPrev and prevCallback. They hold a single pending target,
        /// so a second call made before the previous-chapter reply arrives replaces the chapter,
        /// callback and flag that the first chain will use.
        /// </summary>
        private static int _WithChapterId = 0;
        private static Action _WithCallBack = null;
        private static bool _Unconditional = false;

        /// <summary>
        /// Templates for GetKey: {0} takes the account id and {1} the selected player's body type,
        /// so each character's progress is stored apart.
        /// </summary>
        private static string _SaveChapterKey       = "PVE_SaveChapterID_{0}{1}";
        private static string _LastClearChapterKey  = "PVE_LastClearChapterID_{0}{1}";
        private static string _LastClearStageKey    = "PVE_LastClearStageID_{0}{1}";

        /// <summary>
        /// if (unconditional == false) : chapterInfoList별 1회 Request 가능
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="callback"></param>
        /// <param name="unconditional"></param>
        public static void CallChapterData(int chapterId, Action callback, bool unconditional = false)
        {
            // When not forced, a chapter already present in the cache triggers no RPC, and the
            // callback runs at once, in the same call.
            if (!unconditional) {
                if (!Cache.Me.ChapterInfoList.ContainsKey(chapterId)) {
                    RequestChapterInfo(chapterId, callback);
                } else {
                    if (callback != null)
                        callback();
                }
            } else {
                RequestChapterInfo(chapterId, callback);
            }
        }
        /// <summary>
        /// 전장에 따른 현장 제한으로 인해 prchapter에 대한 정보 요청을 위함
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="callback"></param>
        /// <param name="unconditional"></param>
        public static void CallChapterDataWithPrev(int chapterId, Action callback, bool unconditional = false)
        {
            _WithChapterId = chapterId;
            _WithCallBack = callback;
            _Unconditional = unconditional;

            // Example: chapterId 3 fetches chapter 2 with prevCallback, which then fetches chapter
            // 3 with the stored callback. chapterId 1 has no previous chapter, so chapter 1 is
            // fetched once with the caller's callback.
            var prevId = (chapterId > 1) ? chapterId - 1 : chapterId;
            Action prevAction = (chapterId > 1) ? new Action(prevCallback) : callback;

            CallChapterData(prevId, prevAction, unconditional);
        }
        private static void prevCallback()
        {
            CallChapterData(_WithChapterId, _WithCallBack, _Unconditional);
        }

        public static long BattleId { get; set; }
        /// <summary>
        /// RPC1
        /// </summary>
        /// <param name="chapterId"></param>
        private static void RequestChapterInfo(int chapterId, Action Callback)
        {
            // The callback runs only on success. On an exception a popup is shown and the screen
            // fades in, and the chain stops, so a callback such as the form's Refresh is not
            // called.
            BattlePVESingleRPCHelper.GetChapter(chapterId, (result, exception) => {
                if (exception == null) {
                    if (Callback != null)
                        Callback();
                } else {
                    RpcExceptionHandling.ShowCommonPopup(exception);
                    UIManager.BaseScene.ScreenFade(false, 0f);
                }
            });
        }

        //============================ GET =======================================
        /// <summary>
        /// 스테이지 정보 가져오기
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static BattlePVESingleStage GetStageInfo(int chapterId, int stageId)
        {
            BattlePVESingleStage stage = null;

            // Returns null when the chapter is not cached, its cached value is null, or the stage
            // id is not in its Stages list.
            if (Cache.Me.ChapterInfoList.ContainsKey(chapterId)) {
                BattlePVESingleChapter chapter;
                Cache.Me.ChapterInfoList.TryGetValue(chapterId, out chapter);
                if (chapter != null) {
                    stage = chapter.Stages.Find(x => x.StageId == stageId);
                }
            }
            return stage;
        }

        /// <summary>
        /// 스테이지 별 획득한 별들의 갯수 가져오기
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static int GetClearRank(int chapterId, int stageId)
        {
            // A stage with no cached info counts as rank 0, the same as an uncleared stage.
            int rank = 0;

            BattlePVESingleStage stage = GetStageInfo(chapterId, stageId);
            if (stage != null) {
                rank = stage.ClearRank;
            }

            return rank;
        }

        public static bool GetStageIsOpen(int chpaterID, int stageID)
        {
            bool result = false;

            // Stage 1 is always open. Any other stage is open only when the stage before it is
            // cleared in the cache.
            if (stageID == 1) {
                result = true;
            } else {
                int chapterID;
                // Stage ids run on across chapters, so a stage where id % 4 == 1 in a chapter
                // above 1 has its predecessor looked up in the previous chapter. Example: chapter
                // 2, stage 5 checks chapter 1, stage 4.
                if (stageID%4 == 1 && (chpaterID > 1)) {
                    chapterID = chpaterID-1;
                } else {
                    chapterID = chpaterID;
                }
                if (stageID == 1) {
                    result = true;
                } else {
                    result = GetStageIsClear(chapterID, stageID-1);
                }
            }

            return result;
        }

        //------------
        public static bool GetStageIsClear(int chpaterID, int stageID)
        {
            bool result = false;

            var stageInfo = GetStageInfo(chpaterID, stageID);
            // Cleared means a cached ClearRank above 0. A chapter that has not been fetched yet
            // reads as not cleared.
            if (stageInfo != null && stageInfo.ClearRank > 0) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 챕터 별 정보 가져오기
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static BattlePVESingleChapter GetChapterInfo(int chapterId)
        {
            BattlePVESingleChapter chapter = null;
            // Finds the entry by key with a full scan and returns null when the chapter is not
            // cached.
            foreach (KeyValuePair<int, BattlePVESingleChapter> kvp in Cache.Me.ChapterInfoList) {
                if (kvp.Key == chapterId) {
                    chapter = kvp.Value;
                    break;
                }
            }
            return chapter;
        }

        /// <summary>
        /// 챕터 안에 스테이지들의 별을 모두 합한 갯수 가져오기
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static int GetAllClearStar(int chapterId)
        {
            int star = 0;
            BattlePVESingleChapter chapter;
            // Sums ClearRank over the chapter's stages and skips null entries. An uncached chapter
            // gives 0.
            if (Cache.Me.ChapterInfoList.TryGetValue(chapterId, out chapter)) {
                for (int j = 0; j < chapter.Stages.Count; ++j) {
                    BattlePVESingleStage stageData = chapter.Stages[j];
                    if (stageData != null) {
                        star += stageData.ClearRank;
                    }
                }
            }
            return star;
        }

        //============================ SYNC =======================================
        
        /// <summary>
        /// Sync
        /// </summary>
        /// <param name="stage"></param>
        public static void SyncPVESingleStage(BattlePVESingleStage stage)
        {
            if (stage == null) {
                return;
            }

            // Replaces the stage in its chapter's cached list, matched by StageId. A stage that is
            // not already in the list is not added, and an uncached chapter is left as it is.
            foreach (KeyValuePair<int, BattlePVESingleChapter> kvp in Cache.Me.ChapterInfoList) {
                if (kvp.Key == stage.ChapterId) {
                    List<BattlePVESingleStage> stageList = kvp.Value.Stages;
                    int foundIndex = stageList.FindIndex(x => x.StageId == stage.StageId);
                    if (foundIndex >= 0) {
                        stageList[foundIndex] = stage;
                    }
                    break;
                }
            }

            //lastClear 체크
            if (stage.StageId == Cache.Me.LastClearStage.StageId) {
                // Keeps LastClearStage pointing at the newest data when the synced stage is the
                // last cleared one.
                Cache.Me.LastClearStage = stage;
            }
        }

         /// <summary>
        /// 챕터 진입 가능한 차비인지 확인
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static bool IsOpenChapter(int chapterId)
        {
            // Every chapter id is reported as open.
            bool result = true;

            return result;
        }

        /// <summary>
        /// 스테이지 Id로 스테이지 Test 테스트
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static bool DirectGoStage(int stageId)
        {
            bool isSuccess = true;

            // Sets the direct-move targets that PVEChapterForm reads in OnDirectBattleStart and
            // CallChapterDataType. An id with no l_Stage row returns false and leaves the cache
            // unchanged.
            var stageData = l_Stage.List.Find(x => x.Id == stageId);
            if (stageData != null) {
                Cache.Me.DirectGoChapterId = stageData.ChapterId;
                Cache.Me.DirectGoStageId = stageId;
            } else {
                isSuccess = false;
            }

            return isSuccess;
        }

        //=======================================================
        /// <summary>
        /// 챕터 ID 저장
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static bool SetSaveChapterID(int chapterId)
        {
            // The return value is true when the id is outside 1..ChapterMax, in which case nothing
            // is saved. PVEChapterForm's ChapterID setter calls this with an id that is already
            // clamped.
            bool isOutOfRange = IsChapterIdOutOfRange(chapterId);
            if (!isOutOfRange) {
                var key = GetKey(_SaveChapterKey);
                PlayerPrefs.SetInt(key, chapterId);
            }
            return isOutOfRange;
        }
        /// <summary>
        /// ID
        /// </summary>
        /// <returns></returns>
        public static int GetSaveChapterID()
        {
            var key = GetKey(_SaveChapterKey);
            // A missing key is first written as 1, so a fresh character reads chapter 1 and never
            // the PlayerPrefs default.
            if (!PlayerPrefs.HasKey(key)) {
                SetSaveChapterID(1);
            }

            int id = PlayerPrefs.GetInt(key);
            return id;
        }

        //
        /// <summary>
        /// ID
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static bool SetLastClearStageID(int chapterId, int stageId)
        {
            // Saves only when the stage belongs to that chapter in l_Stage and a player is
            // selected. GetKey needs the selected player's body type. Returns true when the stage
            // is out of range.
            bool isOutOfRange = IsStageIdOutOfRange(chapterId, stageId);
            if (!isOutOfRange && Cache.Me.SelectedPlayer != null) {
                var key = GetKey(_LastClearStageKey);
                PlayerPrefs.SetInt(key, stageId);
            }
            return isOutOfRange;
        }
        /// <summary>
        ///ID Cache.Me.SelectedPlayer is in BattleProcess ARENA
        /// </summary>
        /// <returns></returns>
        public static int GetLastClearStageID()
        {
            // With no selected player the result is always 1. SetLastClearStageID skips the write
            // in that case, so nothing is stored.
            if (Cache.Me.SelectedPlayer == null) {
                SetLastClearStageID(1, 1);
                return 1;
            }
            var key = GetKey(_LastClearStageKey);
            if (!PlayerPrefs.HasKey(key)) {
                SetLastClearStageID(1, 1);
            }

            int id = PlayerPrefs.GetInt(key);
            return id;
        }

        //
        /// <summary>
        /// ID
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        public static bool SetLastClearChapterID(int chapterId)
        {
            bool isOutOfRange = IsChapterIdOutOfRange(chapterId);
            if (!isOutOfRange && Cache.Me.SelectedPlayer != null) {
                var key = GetKey(_LastClearChapterKey);
                PlayerPrefs.SetInt(key, chapterId);
            }
            return isOutOfRange;
        }

        /// <summary>
        ///  ID
        /// </summary>
        /// <returns></returns>
        public static int GetLastClearChapterID()
        {
            // Same guard as GetLastClearStageID. The stored chapter may then be moved up one step
            // by IsPossibleNextChapter.
            if (Cache.Me.SelectedPlayer == null) {
                SetLastClearChapterID(1);
                return 1;
            }

            var key = GetKey(_LastClearChapterKey);
            if (!PlayerPrefs.HasKey(key)) {
                SetLastClearChapterID(1);
            }

            int id = PlayerPrefs.GetInt(key);
            return IsPossibleNextChapter(id);
        }
        private static int IsPossibleNextChapter(int chapterId)
        {
            var result = chapterId;

            //스테이지가 현재 끝까지 클리어한상태
            int maxStageId = GetMaxStageId(chapterId);
            // Moves forward only when the saved last clear stage equals the chapter's highest
            // stage id. Example: if chapter 2's highest l_Stage id is 8 and the saved stage is 8,
            // the result is 3, provided 3 <= ChapterMax and 3 <= TopArenaRank. Otherwise it stays
            // 2.
            if (maxStageId != 0 && GetLastClearStageID() == maxStageId) {
                //현재 클리어한 챕터가 다음 챕터로 가능한지 체크
                int nextChpaterId = chapterId + 1;
                if (nextChpaterId <= ChapterMax && nextChpaterId <= Cache.Me.SelectedPlayer.TopArenaRank) {
                    result = nextChpaterId;
                }
            }

            return result;
        }

        /// <summary>
        /// 챕터에 최대 지를 찾는다
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        private static int GetMaxStageId(int chapterId)
        {
            int stageId = 0;
            // Returns 0 when the chapter has no rows. IsPossibleNextChapter treats 0 as meaning it
            // cannot advance.
            List<l_Stage> stage = l_Stage.List.FindAll(x => x.ChapterId == chapterId);
            if (stage != null && stage.Count > 0) {
                stage.Sort((a, b) => a.Id.CompareTo(b.Id));
                stageId = stage[stage.Count - 1].Id;
            }
            return stageId;
        }

        /// <summary>
        /// 키 생성
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string GetKey(string key)
        {
            var bodyType = Cache.Me.SelectedPlayer.BodyType;
            // Appends the account id and body type straight onto the template. The key changes
            // with the selected character, so switching characters reads different stored values.
            var newKey = string.Format(key, Cache.Me.Account.AccountId, bodyType);
            return newKey;
        }

        /// <summary>
        /// 마지막 Stage ID
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="stageId"></param>
        /// <returns></returns>
        private static bool IsStageIdOutOfRange(int chapterId, int stageId)
        {
            l_Stage foundStage = null;
            // Out of range means no l_Stage row has both this chapter id and this stage id.
            List<l_Stage> stage = l_Stage.List.FindAll(x => x.ChapterId == chapterId);
            if (stage != null) {
                foundStage = stage.Find(x => x.Id == stageId);
            }

            return (foundStage == null) ? true : false;
        }

        /// <summary>
        /// 마지막 Chapter ID
        /// </summary>
        /// <param name="chapterId"></param>
        /// <returns></returns>
        private static bool IsChapterIdOutOfRange(int chapterId)
        {
            bool isUnited = false;

            // The range is inclusive. Ids 1 and 8 are valid, while 0 and 9 are out of range.
            if ((chapterId >= ChapterMin) && (chapterId <= ChapterMax)) {
                isUnited = false;
            } else {
                isUnited = true;
            }
            return isUnited;
        }

        //=======================================================

        /// <summary>
        /// 스테이지 id로 l_stage 찾기.
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static l_Stage GetStageData(int stageId)
        {
            l_Stage foundStage = l_Stage.List.Find(x => x.Id == stageId);
            // An unknown id falls back to the first table row with a log message instead of null.
            // Callers such as GetLastClearNextStageData therefore get a real row even for an id
            // that has no row.
            if (foundStage == null) {
                foundStage = l_Stage.List[0];
                Debug.Log("l_Stage Data is NULL! Check it!");
            }
            return foundStage;
        }


        /// <summary>
        /// FirstStageClearInfo Set
        /// </summary>
        /// <param name="stageId"></param>
        public static void SetFirstStageClearInfo(int stageId)
        {
            // Set before the battle scene loads, from PVEChapterForm's battle start. Example: with
            // last clear 5, starting stage 6 gives true and replaying stage 5 gives false.
            Cache.Me.IsStageFirstClear = (stageId > Cache.Me.LastClearStage.StageId) ? true : false;
        }

        //------------------------------------------------
        /// <summary>
        /// 마지막 long Stage 인지 여부
        /// </summary>
        /// <param name="stageData"></param>
        /// <returns></returns>
        public static bool IsLastClearStage(l_Stage stageData)
        {
            bool isLast = false;

            // A LastClearStage.StageId of 0 means nothing is cleared yet, so only stage 1 counts.
            // Otherwise the stage must be the one that follows the last clear.
            if (Cache.Me.LastClearStage.StageId != 0) {
                l_Stage lastNextStage = GetLastClearNextStageData();
                if (lastNextStage != null && stageData.Id == lastNextStage.Id) {
                    isLast = true;
                }
            } else {
                //최초 시작
                if (stageData.Id == 1) {
                    isLast = true;
                }
            }

            return isLast;
        }

        /// <summary>
        /// [16.05.05] 개선 : ChapterId 기준이 아니라, USER Clear state 기준.
        /// </summary>
        /// <returns></returns>
        public static l_Stage GetLastClearNextStageData()
        {
            l_Stage lastNextStage = null;

            l_Stage lastClearStage = GetStageData(Cache.Me.LastClearStage.StageId);
            if (lastClearStage != null) {
                // NextStage 0 marks a stage with nothing after it, so the last cleared stage
                // itself is returned. PVEChapterForm's lock check then compares against that
                // stage's chapter.
                if (lastClearStage.NextStage == 0) {
                    lastNextStage = lastClearStage;
                } else {
                    lastNextStage = GetStageData(lastClearStage.NextStage);
                }
            }

            if (lastNextStage == null) {
                Debug.LogError("lastNextStage is NULL!");
            }
            return lastNextStage;
        }

        /// <summary>
        /// 몬스터의 타입에 따라 BattleMode를 정하도록 한다.
        /// </summary>
        /// <param name="stageData"></param>
        /// <returns></returns>
        public static BattleMode GetBattleMode(l_Stage stageData)
        {
            // Maps the table's StageMonsterType 0, 1 and 2 to BType, CType and DType. Any other
            // value logs an error and returns BattleMode.None, which the form stores as the
            // current battle mode.
            switch (stageData.StageMonsterType) {
            case 0:
                return BattleMode.BType; 
            case 1:
                return BattleMode.CType; 
            case 2:
                return BattleMode.DType; 
            default:
                Debug.LogError("BattleMode is wrong.");
                return BattleMode.None;
            }
        }
    }


}
