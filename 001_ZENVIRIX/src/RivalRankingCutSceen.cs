/*
 * Plays a one-shot cut scene of the player's rival ranking entry beside a neighbouring entry.
 * SetRivalRankingInfo stores the state and close callback, fills the timer label and builds both
 * rows from the cached rival rankings before starting the animation. WaitClose polls every frame
 * until the animation stops, then runs the callback and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System;
using UIHelp;

public class RivalRankingCutSceen : MonoBehaviour {
    [SerializeField]
    private AnimationWrapper anim;
    [SerializeField]
    private GameObject rivalListItem;
    [SerializeField]
    private Transform myTransform;
    [SerializeField]
    private Transform enemyTransform;
    [SerializeField]
    private UILabel timerLabel;

    /// <summary>
    /// Called from ClosePopup just before the object is destroyed.
    /// </summary>
    private Action _closeCallback;

    private vRivalRankingStateInfo _rivalRankingInfo;

    public void SetRivalRankingInfo(vRivalRankingStateInfo info, Action closeCallback) {
        _closeCallback = closeCallback;
        _rivalRankingInfo = info;
        timerLabel.text = getRivalRankingTimer();
        myItemSetting();
        enemyItemSetting();
        anim.PlayForMode(null);
        StartCoroutine(WaitClose());
    }

    private IEnumerator WaitClose() {
        while(anim.IsPlaying) {
            yield return null;
        }
        ClosePopup();
    }

    public void ClosePopup() {
        if (_closeCallback != null) {
            _closeCallback();
        }
        Destroy(gameObject);
    }

    private void myItemSetting() {
        vRivalRanking info = null;
        // Finds the player's own entry in the cache and then overwrites its rank and points in
        // place with the current values.
        info = Cache.Me.CachedRivalRankings.Find(x => {
            return x.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId;
        });
        info.Rank = _rivalRankingInfo.CurMyRank;
        info.TotalArenaPoint = _rivalRankingInfo.CurMyPoint;
        rivalRankingItemSetting(myTransform, makeArenaRanking(info));
    }

    private void enemyItemSetting() {
        vRivalRanking info = null;
        vRivalRanking enemy = null;

        // If an entry matches, its rank is set to one less than CurMyRank; otherwise the scan
        // picks the entry with the smallest rank still above CurMyRank.
        enemy = Cache.Me.CachedRivalRankings.Find(x =>{
            return x.Profile.PlayerId == _rivalRankingInfo.CurMyRank;
        });

        if (enemy == null) {
            for (int i = 0; i < Cache.Me.CachedRivalRankings.Count; i++) {
                info = Cache.Me.CachedRivalRankings[i];
                if (enemy == null) {
                    // 내 랭킹보다 낮은 랭킹을 찾기.
                    if (info.Rank > _rivalRankingInfo.CurMyRank) {
                        enemy = info;
                    }
                }
                else {
                    // 내 랭킹 다음 랭킹을 찾기.
                    if (info.Rank > _rivalRankingInfo.CurMyRank) {
                        if (info.Rank < enemy.Rank) {
                            enemy = info;
                        }
                    }
                }
            }
        }
        else {
            enemy.Rank = _rivalRankingInfo.CurMyRank - 1;
        }

        // With no candidate, no enemy row is built.
        if (enemy != null) {
            rivalRankingItemSetting(enemyTransform, makeArenaRanking(enemy));
        }
    }

    private void rivalRankingItemSetting(Transform trans, vArenaRanking info) {
        GameObject slotitemObj = Instantiate(rivalListItem);
        // Passing false keeps the prefab's local position and scale under the new parent.
        slotitemObj.transform.SetParent(trans, false);

        PVPRankingListItem rankItem = slotitemObj.GetComponent<PVPRankingListItem>();
        rankItem.OnSetItemData(info, false);
        rankItem.CheckMyItem(info.Profile.PlayerId);
        rankItem.SetActiveDetailButton(false);
    }

    private vArenaRanking makeArenaRanking(vRivalRanking info) {
        vArenaRanking newinfo = new vArenaRanking() {
            Profile = info.Profile,
            Ranking = info.Rank,
            Point = info.TotalArenaPoint,
            Level = info.Profile.Level
        };
        return newinfo;
    }

    private string getRivalRankingTimer() {
        double CurrentTotalSeconds = 0;
        string hour = string.Empty;
        string minute = string.Empty;
        string second = string.Empty;
        string timeFormat = LocalSwitch.GetLocalUIString(1336);

        // Remaining time against server time; if it is not positive, all three fields stay empty.
        TimeSpan gpan = _rivalRankingInfo.RemainTime.Subtract(UIHelper.GetNowServerTime());
        if (gpan.TotalSeconds > 0 && CurrentTotalSeconds != gpan.TotalSeconds) {
            CurrentTotalSeconds = gpan.TotalSeconds;
            // Hours come from TotalHours, so a day or more is not wrapped, e.g. 1 day 3 h 4 m 5 s
            // gives 27, 04 and 05.
            hour = ((int)gpan.TotalHours).ToString();
            minute = gpan.Minutes.ToString();
            second = gpan.Seconds.ToString();
            if (gpan.Minutes < 10) { minute = '0' + minute; }
            if (gpan.Seconds < 10) { second = '0' + second; }
        }

        // Fills the localized template with the three values by their names.
        timeFormat = StringUtilEx.Replace(timeFormat, new {
            hour = hour,
            minute = minute,
            second = second
        });
        return timeFormat;
    }

}
