/*
 * Drives the result screen shown after a PvP match. UpdateInfo takes the server's
 * BattleArenaResult and fills the player, enemy, guild coin, nation point and win/lose panels. It
 * also builds the star effects, starts the star box cooldown and runs the result slider animation.
 * When that animation ends, OnFinishAnimation either shows the bottom buttons at once or starts
 * StarAniAndCheckPopup, which plays each reward stage in a fixed order and waits on an IsClose
 * flag that the stage's close callback sets back to true. Button handlers cover leaving, rematch
 * behind a typed-code check, stealing, friend requests, mail and guild coin gifts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Zenrobex;
using Hwal2;
using Hwal2.Replay;
using Thrift.Protocol;
using UIHelp;
using UnityEngine;

/// <summary>
/// Result form for arena, friend, practice and replay matches. Most checks read
/// GameConst.isFakeMatch on the match style, and the fake styles skip saving records, guild coins,
/// rank popups and the social buttons.
/// </summary>
public class PVPResultForm : BaseResultForm
{
    /// <summary>
    /// Server result for the match just shown. It is set by UpdateInfo, and nearly every other
    /// method reads it, so UpdateInfo must run before them.
    /// </summary>
    [NonSerialized]
    public BattleArenaResult battleResult;
    
    /// <summary>
    /// Battle logs passed into UpdateInfo, converted to the simple form. Null when no statistics or
    /// logs were supplied.
    /// </summary>
    private List<BattleLogInfoSimple> practiceLog;
    /// <summary>
    /// Record opened by ShowBattleDetail. It is built locally for practice, or by
    /// RpcBattleDetailInfo for real matches, and stays null for replays, which read
    /// Cache.Practice.Record instead.
    /// </summary>
    private BattleRecord practiceRecord;
    
    /// <summary>
    /// Arena rank before the match. CheckArenaUpDown compares it with the new rank, and
    /// GetTimeRankValue uses it to look up the battle time row.
    /// </summary>
    [NonSerialized]
    public int prevArenaRank;
    
    public EmoticonChat myEmotionChat;
    public EmoticonChat enemyEmotionChat;
    
    public UserInfo myInfo;
    public UserInfo enemyInfo;

    /// <summary>
    /// Index of the next season reward id that ShowToast will announce. It only grows, so each
    /// reward toast appears once per form.
    /// </summary>
    int ToastCount = 0;

    [Serializable]
    public class StarObjColl
    {
        public GameObject StarBoxObj;
        public LobbyStarBox StartChest;
        public UISprite StarSpr;
        public GameObject StarLockObj;
        public UILabel StarCoolTimeLabel;
    }    

    /// <summary>
    /// References to the star box chest widgets. The star effects fly into StarSpr, and StarLockObj
    /// with StarCoolTimeLabel show the cooldown.
    /// </summary>
    public StarObjColl StarObjs;

    /// <summary>
    /// Cut scene prefabs instantiated under the UI camera for the rival ranking, arena box and
    /// golden arrow stages.
    /// </summary>
    public GameObject FxRivalRankingPrefabs;
    public GameObject FxArenaChestPrefabs;
    public GameObject FxGoldenArrowPrefabs;

    [Serializable]
    public class NationObjColl
    {
        public GameObject NationObj;
        public GameObject NationWinObj;
        public UILabel NationWinLabel;
        public UILabel NationTitleLabel;
        public UILabel NationPointLabel;
        public UISprite NationNickNameTexture;
    }

    public NationObjColl NationObjs;

    [Serializable]
    public class GuildObjColl
    {
        public GameObject MyGuildCoinObj;
        public GameObject EnemyGuildCoinObj;
        public GameObject GiveGuildCoinObj;
        public UILabel MyGuildCoinLabel;
        public UILabel EnemyGuildCoinLabel;
        public GameObject MyGuildCoinEffect;
        public GameObject EnemyGuildCoinEffect;
        public UILabel MyRewordGuildCoinLabel;
        public UILabel EnemyRewordGuildCoinLabel;
    }

    public GuildObjColl GuildObjs;
    
    public TutorialUIArenaBox TutorialUI;
    public GameObject starChestObject;
    public GameObject TimeOutObj;

    [Serializable]
    public class WinLoseObjColl
    {
        public GameObject WinButtonsObj;
        public GameObject AddFriendOnButtonObj_Win;
        public GameObject AddFriendOffButtonObj_Win;
        public GameObject LoseButtonsObj;
        public GameObject AddFriendOnButtonObj_Lose;
        public GameObject AddFriendOffButtonObj_Lose;
        public GameObject StealButtonObj;
        public UILabel StealLabel;
        public GameObject EnemyComboCutObj_Win;
        public GameObject EnemyComboObj_Lose;
        public UILabel EnemyComboCutLabel_Win;
        public UILabel EnemyComboLabel_Lose;
    }    

    public WinLoseObjColl WinLoseObjs;

    [Serializable]
    public class BottomColl
    {
        public UIDimmedButton ArenaBtnChallenge;
        public UIDimmedButton ArenaBtnRematch;
        public GameObject ArenaBtnExit;
        public UILabel ArenaAccuracyRate;

        public GameObject FriendlyMatchResult;
        public GameObject FriendlyMatchDetailButton;
        public GameObject FriendlyMatchButton;
        public GameObject FriendlyBattleThumnail;
        public UILabel FriendAccuracyRate;
    }

    public BottomColl BottomObjs;

    int StarBoxMax;
    /// <summary>
    /// Number of star effects that have reached the chest so far. OnStarRunEffectCallback compares
    /// it with ClearRank to detect the end of the animation.
    /// </summary>
    int StarAniCount;
    /// <summary>
    /// One Bezier effect per star earned (ClearRank). Update advances them every frame while
    /// isNeedStarEffect is true.
    /// </summary>
    List<BezierEffect> StarBezierEffects;
    bool isNeedStarEffect;

    /// <summary>
    /// Completion flags polled by StarAniAndCheckPopup and StartStarEffect. They start true, so a
    /// stage that never sets them false does not block the sequence.
    /// </summary>
    bool EndStarAni = true;
    bool EndStarBoxTween = true;

    /// <summary>
    /// True once a battle record has been saved or built. ShowBattleDetail refetches instead of
    /// opening the popup while this is false for a real match.
    /// </summary>
    bool IsSucessSaveBattleInfo;
    /// <summary>
    /// Set only after Awake finishes without throwing. StartStarEffect skips the star flight when
    /// it is false.
    /// </summary>
    bool EndAwake;

    /// <summary>
    /// Gate flags for the reward stages. Each Check method clears its flag before showing a cut
    /// scene or popup, and the matching OnClose callback sets it back to true so the waiting
    /// coroutine moves on.
    /// </summary>
    bool IsCloseRivalRankingCutSceen = true;
    bool IsCloseGetArenaBoxCutSceen = true;
    bool IsCloseGetGoldenArrowCutSceen = true;
    bool IsCloseGradeUpDownPopup = true;

    /// <summary>
    /// Offset between local and server clock, copied from Cache.Me in SetStarBox. Subtracting it
    /// from DateTime.Now gives the estimated server time.
    /// </summary>
    TimeSpan ServerIntervalSpan;

    TimeSpan CoolSpan;
    /// <summary>
    /// Server timestamp at which the star box reward unlocks, taken from the result's RewardBox.
    /// </summary>
    DateTime CoolTime;
    /// <summary>
    /// Localized format string with three placeholders for hours, minutes and seconds, filled by
    /// SetStarBoxTimeLabel.
    /// </summary>
    string TimeText;
    /// <summary>
    /// Code the player must type back in the check popup opened by CheckTired.
    /// </summary>
    string Digit;
    
    /// <summary>
    /// Handle of the running cooldown loop. It is non-null only between the start and stop helpers,
    /// so OnDisable can stop the loop safely.
    /// </summary>
    private Coroutine StarBoxCoroutine;

    public override EFormType Type { 
        get { return EFormType.PVPResultForm; } }
    
    /// <summary>
    /// If setup throws, the bottom buttons are still shown so the player is not left without a way
    /// out, the error is reported to the logging service, and the exception is rethrown.
    /// </summary>
    public override void Awake()
    {
        try
        {
            base.Awake();
            Init();
            myEmotionChat.Init();
            enemyEmotionChat.Init();
            EndAwake = true;
        }
        catch (Exception e)
        {
            ShowBottomButton();
            HttpLoggingUtil.ReportClientLog("pvpresulterr1", Cache.Me.Account.AccountId, e.Message, e.StackTrace);
            throw;    
        }
    }

    /// <summary>
    /// Same guard as Awake: on failure, show the exit buttons, report the full exception text, then
    /// rethrow.
    /// </summary>
    public override void Start()
    {
        try
        {
            base.Start();
        }
        catch (Exception e)
        {
            ShowBottomButton();
            HttpLoggingUtil.ReportClientLog("pvpresulterr2", Cache.Me.Account.AccountId, e.Message, e.ToString());
            throw;    
        }
    }

    /// <summary>
    /// Stops the once-per-second cooldown loop so it does not keep running while the form is
    /// hidden.
    /// </summary>
    void OnDisable()
    {
        StopStarBoxCoolTimeLoopCoroutine();
    }
    
    void Update()
    {
        // Moves every star along its curve each frame, but only between the start of the flight in
        // StartStarEffect and the moment OnStarRunEffectCallback sees the last star arrive.
        if (StarBezierEffects != null && isNeedStarEffect)
        {
            for (int i = 0; i < StarBezierEffects.Count; i++)
            {
                StarBezierEffects[i].BezierUpdate();
            }
        }
    }

    /// <summary>
    /// Resets the labels and hides the panels that UpdateInfo and the later stages turn on. This
    /// keeps the form from showing stale values or buttons before a result arrives.
    /// </summary>
    public void Init()
    {
        StarBoxMax = l_SystemVariable.GetData<int>("ConditionCountGetStarBox");
        myInfo.ID.text = string.Empty;
        myInfo.Level.text = string.Empty;
        myInfo.GuildName.text = string.Empty;
        
        enemyInfo.ID.text = string.Empty;
        enemyInfo.Level.text = string.Empty;
        enemyInfo.GuildName.text = string.Empty;
        
        bottomObj.SetActive(false);
        
        BottomObjs.FriendlyMatchResult.SetActive(false);
        
        StarObjs.StarBoxObj.SetActive(false);
        StarObjs.StarLockObj.SetActive(false);
        StarObjs.StarCoolTimeLabel.text = string.Empty;

        NationObjs.NationObj.SetActive(false);
        
        TimeOutObj.SetActive(false);
    }

    /// <summary>
    /// Closing all give-up popups ensures no battle-time confirmation stays over the result screen.
    /// </summary>
    public override void Show()
    {
        base.Show();
        
        Singleton<BattleUIManager>.I.CloseAllGiveUpPopup();
    }

    public override void OnClose()
    {
        base.OnClose();
    }
    
    /// <summary>
    /// Main entry point. The fields must be assigned before the setting calls that follow, because
    /// GetTimeRankValue reads prevArenaRank and the panel setters read battleResult and isWin.
    /// </summary>
    public void UpdateInfo(BattleArenaResult result, int _prevExp, int _prevLv, int _prevArenaRank ,LastBattleStatisticsInfo _practiceLog)
    {
        battleResult = result;

        // A null statistics object or null log list both leave practiceLog null, which
        // MakeBattleRecord receives as is.
        if(_practiceLog == null || _practiceLog.Logs == null)
            practiceLog = null;
        else
            practiceLog = _practiceLog.Logs.Select(x => BattleLogInfoSimple.From(x)).ToList();

        // The win flag comes from the room cache rather than the result object. SetResultInfo and
        // the nation points follow isWin, while the button panels in UserInfoSetting follow
        // battleResult.IsWin.
        isWin = Cache.Room.isWin;
        prevExp = _prevExp;
        prevLv = _prevLv;
        base.time = result.Elapsed;
        BuffItems = result.Buffs;
        prevArenaRank = _prevArenaRank;

        rewardList = result.Rewards;
        base.rank = result.ClearRank;
        base.battleType = BattleType.PVP;
        timeRankValue = GetTimeRankValue();

        // Replaces BuffItems with only the buffs that are still active; see refreshBuffList.
        refreshBuffList(result.Buffs);
        
        
        // Result 기본 정보 셋팅
        InitResult(!GameConst.isFakeMatch(battleResult.MatchStyle));
        
        //상단 공통 UI 셋팅
        SetCommonInfo();

        //유저 정보 셋팅
        UserInfoSetting();

        //상대방 정보 셋팅
        EnemyInfoSetting();

        //정보 셋팅
        GuilCoinInfoSetting();

        //승패 따른 정보 표시
        SetResultInfo();
        
        // Must run before the slider animation ends, because StarAniAndCheckPopup relies on
        // StarBezierEffects being built here.
        SetStarBox();

        // OnFinishAnimation runs after the slider animation and starts the popup sequence.
        StartCoroutine(StartAnimationSlider(OnFinishAnimation));

        // 전적 정보 저장한다.

        if (!GameConst.isFakeMatch(result.MatchStyle))
        {
            // Real matches fetch enemy details and logs from the server to save a record. Fake
            // matches mark the record as already handled right away.
            StartCoroutine(RpcBattleDetailInfo(battleResult));
            
            SocialAchievementUtil.ActionReaderboardWinCount(result.AccrueWinCount);
        }
        else
        {
            practiceRecord = null;
            if (result.MatchStyle == EMatchingStyle.Practice)
            {
                // Practice matches build the detail record locally from the cached practice
                // record, the result and the converted logs.
                practiceRecord = Singleton<RecentBattleRecord>.Instance.MakeBattleRecord(Cache.Practice.Record, battleResult, practiceLog, Cache.Room);
            }
            else if (result.MatchStyle == EMatchingStyle.PvpReplay)
            {
                // For a replay the replay manager is told the playback has ended. No record is
                // made, because ShowBattleDetail reads Cache.Practice.Record for replays.
                Singleton<ReplayManager>.Instance.EndExit(string.Empty, string.Empty);
            }
            
            IsSucessSaveBattleInfo = true;
        }

        // The friendly match button is visible only while a friendly match requester is cached.
        BottomObjs.FriendlyMatchButton.SetActive(Cache.Me.friendlyMatchRequester != null);
    }

    /// <summary>
    /// Fetches the enemy's character details and the last battle's logs in parallel, then saves or
    /// builds a battle record. It is also rerun by ShowBattleDetail when the first save did not
    /// succeed.
    /// </summary>
    IEnumerator RpcBattleDetailInfo(BattleArenaResult arenaResult)
    {
        // Cleared first so ShowBattleDetail will not open a stale record while this fetch is in
        // flight.
        IsSucessSaveBattleInfo = false;

        if (GameConst.isFakeMatch(arenaResult.MatchStyle))
            yield break; 
        
        if (arenaResult != null)
        {
            vCharacterDetailInfo enemyDetailInfo = null;
            List<BattleLogInfoSimple> logInfoList = null;

            // Each callback fills its local only when there is no error, so a failed call leaves
            // that value null.
            CharacterRpcHelper.GetCharacterDetailInfo(arenaResult.Enemy.PlayerId, arenaResult.Bot, (r, e) =>
            {
                if (e == null)
                    enemyDetailInfo = r;
            });
            
            CharacterRpcHelper.GetLastBattleDetailInfo((r, e) =>
            {
                if (e == null)
                    logInfoList = r.Logs.Select(x => BattleLogInfoSimple.From(x)).ToList();
            });
        
            // Waits until both RPC callbacks have delivered non-null data. An error response in
            // either callback keeps its value null, and the wait does not end.
            yield return new WaitUntil(() => enemyDetailInfo != null && logInfoList != null);

            // Friend matches only build a record in memory. Other real matches go through
            // SaveArenaBattleInfo, whose return value decides whether the save counts as done.
            if (battleResult.MatchStyle == EMatchingStyle.Friend)
            {
                practiceRecord = Singleton<RecentBattleRecord>.Instance.CreateBattleRecord(arenaResult, enemyDetailInfo,
                    logInfoList, Cache.Room);
                IsSucessSaveBattleInfo = true;
            }
            else
            {
                IsSucessSaveBattleInfo = Singleton<RecentBattleRecord>.Instance.SaveArenaBattleInfo(arenaResult, enemyDetailInfo, logInfoList, Cache.Room, out practiceRecord);
            }
        }
        yield return null; 
    }
    
    /// <summary>
    /// Sets up the player's side: win/lose button panels, enemy streak labels, the steal button,
    /// then level, name, picture, flag and arena rank colour.
    /// </summary>
    public void UserInfoSetting()
    {
        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            WinLoseObjs.WinButtonsObj.SetActive(false);
            WinLoseObjs.LoseButtonsObj.SetActive(false);
            WinLoseObjs.StealButtonObj.SetActive(false);
        }
        else
        {
            // The enemy's winning streak. On a win it drives the streak-cut label, and on a loss
            // the streak label.
            int comboCount = battleResult.EnemyWinningStreakCount;
			
            //버튼 제어
            WinLoseObjs.WinButtonsObj.SetActive(battleResult.IsWin);
            WinLoseObjs.LoseButtonsObj.SetActive(!battleResult.IsWin);

            // The friend request buttons start in their 'on' state. OnRequestFriend swaps them to
            // 'off' after a successful request.
            WinLoseObjs.AddFriendOnButtonObj_Win.SetActive(true);
            WinLoseObjs.AddFriendOffButtonObj_Win.SetActive(false);
            WinLoseObjs.AddFriendOnButtonObj_Lose.SetActive(true);
            WinLoseObjs.AddFriendOffButtonObj_Lose.SetActive(false);

            //이겼을 경우 연승 버튼 제어
            WinLoseObjs.EnemyComboCutObj_Win.SetActive(battleResult.IsWin && comboCount > 0);
            WinLoseObjs.EnemyComboObj_Lose.SetActive(!battleResult.IsWin && comboCount > 1 && !battleResult.IsTimeOut);

            if (battleResult.IsWin)
            {
                // The label gets one more than the enemy's streak. For example, a streak of 4
                // shows 5. The loss label shows the streak unchanged.
                WinLoseObjs.EnemyComboCutLabel_Win.text =
                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultComboCut, battleResult.EnemyWinningStreakCount + 1);
            }
            else
            {
                WinLoseObjs.EnemyComboLabel_Lose.text =
                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultComboWin, battleResult.EnemyWinningStreakCount);
            }

            //스틸 버튼 제어
            WinLoseObjs.StealButtonObj.SetActive(
                !battleResult.IsTimeOut &&
                Cache.Me.SelectedPlayer.StealCount != 0 &&
                Cache.Me.MatchingStyle == EMatchingStyle.Arena);

            // The steal label shows the gold amount from the system variable table, not the
            // player's remaining steal count.
            WinLoseObjs.StealLabel.text = l_SystemVariable.GetData<int>(SystemVariable.StealGoldCount).ToString();
        }

        myInfo.Level.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM)
            .Replace("@VALUE@", Cache.Me.SelectedPlayer.Level.ToString());

        myInfo.ID.text = UIHelper.GetMyNationalAthleteName();
        
        Singleton<UIManager>.I.GetMyPictureAndNationFlag(myInfo.ProfileImageTexture, myInfo.CountryTexture);
        
        // When the rank id has no table row, the rank colour and label are left as they are.
        l_ArenaRank arenaRank = l_ArenaRank.List.Find(x => x.ArenaRankId == Cache.Me.SelectedPlayer.ArenaRank);
        if (arenaRank != null)
        {
            myInfo.ArenaRankTexture.color = NGUIText.ParseColor24(arenaRank.ArenaProfileColor, 0);
            myInfo.ArenaRankLabel.text = Cache.Me.SelectedPlayer.ArenaRank.ToString();
        }
    }

    /// <summary>
    /// Keeps only buffs that have a table entry, are not pet money or pet defeat types, have a
    /// RemainCount other than zero, and expire after the estimated server time. An empty input
    /// gives an empty list.
    /// </summary>
    void refreshBuffList(List<Buff> buffList)
    {
        Buff tmpBuff = null;
        l_Buff tmpBuffList = null;

        //쿨타임이 남아있는 버프는 예외처리(쿨타임이 끝난 버프는 무르기 때문에 펫스캐쯔유지 문제 없음)
        DateTime nowServer = DateTime.Now - Cache.Me.ServerTimeInterval;
        
        BuffItems = new List<Buff>();
        for (int i = 0; i < buffList.Count; i++)
        {
            tmpBuff = buffList[i];
            tmpBuffList = l_Buff.List.Find(x => x.Id == tmpBuff.BuffId);
            if (tmpBuffList != null &&
                tmpBuffList.BuffType != (int)BuffType.petMoney &&
                tmpBuffList.BuffType != (int)BuffType.petDefeats &&
                tmpBuff.RemainCount != 0 &&
                tmpBuff.BuffUntil > nowServer)
            {
                BuffItems.Add(buffList[i]);
            }
        }
    }

    /// <summary>
    /// Fills the enemy side from battleResult.Enemy. The guild name row is hidden when the name is
    /// empty or only whitespace.
    /// </summary>
    public void EnemyInfoSetting()
    {
        enemyInfo.Level.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM)
            .Replace("@VALUE@", battleResult.Enemy.Level.ToString());

        
        enemyInfo.ID.text = UIHelper.GetNationalAthleteName(battleResult.Enemy);

        Singleton<UIManager>.I.GetPictureAndNationFlag(enemyInfo.ProfileImageTexture, enemyInfo.CountryTexture, battleResult.Enemy);
        
        if (!string.IsNullOrEmpty(battleResult.Enemy.GuildName.Trim()))
        {
            enemyInfo.GuildName.gameObject.SetActive(true);
            enemyInfo.GuildName.text = battleResult.Enemy.GuildName;
        }
        else
        {
            enemyInfo.GuildName.gameObject.SetActive(false);
        }

        l_ArenaRank arenaRank = l_ArenaRank.List.Find(x => x.ArenaRankId == battleResult.Enemy.ArenaRank);
        if (arenaRank != null)
        {
            enemyInfo.ArenaRankTexture.color = NGUIText.ParseColor24(arenaRank.ArenaProfileColor, 0);
            enemyInfo.ArenaRankLabel.text = battleResult.Enemy.ArenaRank.ToString();
        }
    }

    /// <summary>
    /// Applies any earned guild coin to the cached player, shows my guild name, fills the coin
    /// counters for arena matches, and shows a gain effect for me or for the enemy.
    /// </summary>
    public void GuilCoinInfoSetting()
    {
        var guildCoin = battleResult.EarnedMoney.Find(x => x.MoneyCategory == ItemSubCategory.GuildCoin);

        // Replays do not change the cached coin balance. A negative earning that would push the
        // balance below zero is clamped. For example, 3 coins plus -5 gives 0, not -2.
        if (guildCoin != null && Cache.Me.MatchingStyle != EMatchingStyle.PvpReplay)
        {
            Cache.Me.SelectedPlayer.GuildCoin += guildCoin.MoneyAmount;
            if (Cache.Me.SelectedPlayer.GuildCoin < 0)
            {
                Cache.Me.SelectedPlayer.GuildCoin = 0;
            }
        }
        
        vt_Guild guild = Cache.Me.GetSelectedGuildInfo();
        if (guild != null)
        {
            myInfo.GuildName.gameObject.SetActive(true);
            myInfo.GuildName.text = guild.Name;
        }
        else
        {
            myInfo.GuildName.gameObject.SetActive(false);
        }

        // Coin counters only show for real arena matches. refreshGuildCoin handles my counter and
        // the give button, and the enemy counter shows the server value out of the same cap.
        if (GameConst.isFakeMatch(battleResult.MatchStyle) ||
            Cache.Me.MatchingStyle != EMatchingStyle.Arena)
        {
            GuildObjs.MyGuildCoinObj.SetActive(false);
            GuildObjs.EnemyGuildCoinObj.SetActive(false);
        }
        else
        {
            refreshGuildCoin();
            
            int tempCoinMax = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinMax);
            
            GuildObjs.EnemyGuildCoinObj.SetActive(true);
            GuildObjs.EnemyGuildCoinLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EquipNPointNum, battleResult.EnemyGuildCoin, tempCoinMax);    
        }
        
        // Enemy gain is the server's enemy coin minus the cached value. For example, 12 against a
        // cached 9 gives 3.
        var diffGuildCoin = battleResult.EnemyGuildCoin - (int)Cache.Me.EnemyGuildCoin;

        if (guildCoin != null && guildCoin.MoneyAmount > 0)
        {
            NGUITools.SetActive(GuildObjs.MyGuildCoinEffect, true);
            GuildObjs.MyRewordGuildCoinLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemCardSubInfoString_03, Math.Abs(guildCoin.MoneyAmount));    
        }
        else if (diffGuildCoin > 0)
        {
            NGUITools.SetActive(GuildObjs.EnemyGuildCoinEffect, true);
            GuildObjs.EnemyRewordGuildCoinLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemCardSubInfoString_03, Math.Abs(diffGuildCoin));    
        }
    }
    
    /// <summary>
    /// Redraws my coin counter from the cached balance. It also shows the give button only if the
    /// balance reaches the minimum gift, a guild with a nonzero id is selected, and the match style
    /// is arena. OnGiveGuildCoin also calls it after a gift.
    /// </summary>
    void refreshGuildCoin()
    {
        GuildObjs.MyGuildCoinObj.SetActive(true);

        int tempCoinMax = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinMax);
        var myGuildCoin = Cache.Me.SelectedPlayer.GuildCoin;
        
        var guildInfo = Cache.Me.GetSelectedGuildInfo();
        GuildObjs.MyGuildCoinLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.EquipNPointNum, myGuildCoin, tempCoinMax);

        var defCoinMin = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinGiveMin);
        
        NGUITools.SetActive(GuildObjs.GiveGuildCoinObj, Cache.Me.SelectedPlayer.GuildCoin >= defCoinMin && guildInfo != null && guildInfo.GuildId != 0 && Cache.Me.MatchingStyle == EMatchingStyle.Arena);
    }
    
    /// <summary>
    /// Called when the slider animation ends. It shows the timeout marker, then either shows
    /// achievements and buttons directly (already fixed matching) or runs the star and reward
    /// sequence with the season toasts.
    /// </summary>
    public void OnFinishAnimation()
    {
        if (battleResult.IsTimeOut)
        {
            TimeOutObj.SetActive(true);
        }

        if (Cache.Me.alreadyFixedMatching)
        {
            AchievementUtil.ShowAchievementSimpleToastPopup(CheckReviewPopup, OnLobbyButton);
            
            //연승팝업 등이 없을 때 하단 버튼 켜줌
            ShowBottomButton();
        }
        else
        {
            if (isWin)
            {
                // 연속 승리 뜨기전에 나라 랭킹 출력
                WinResultInfoTabForPVP resultWinInfo = resultInfo as WinResultInfoTabForPVP;
                resultWinInfo.WarningLabel.gameObject.SetActive(true);
                NationObjs.NationObj.SetActive(true);
            }
            
            StartCoroutine(StarAniAndCheckPopup());
            
            ShowToast();
        }

        // Friend matches clear the fixed matching flag after the screen has used it, so the next
        // result screen does not take the shortcut path.
        if (battleResult.MatchStyle == EMatchingStyle.Friend)
        {
            Cache.Me.alreadyFixedMatching = false;
        }
    }
	
    /// <summary>
    /// Runs the reward stages strictly in order: star flight, level up, rival ranking, arena box,
    /// golden arrow, then the tutorial or grade change and achievements or review. Each stage sets
    /// its flag, and the WaitUntil after it holds until the matching close callback sets it back to
    /// true.
    /// </summary>
    IEnumerator StarAniAndCheckPopup()
    {
        yield return StartStarEffect();

        yield return new WaitUntil(() =>
        {
            bool returnValue = true;
            return EndStarAni == returnValue;
        });

        // Fake matches skip the level up check but still mark its flag closed, so the following
        // wait passes at once.
        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            IsCloseLevelUpPopup = true;
        }
        else
        {
            yield return CheckLevelUp();    
        }
        
        yield return new WaitUntil(() =>
        {
            bool returnValue = true;
            return IsCloseLevelUpPopup == returnValue;
        });

        // Only arena matches can show the rival ranking cut scene. Other styles mark the stage
        // closed.
        if (battleResult.MatchStyle == EMatchingStyle.Arena)
        {
            yield return CheckArenaRivalRank();    
        }
        else
        {
            IsCloseRivalRankingCutSceen = true;
        }
        
        yield return new WaitUntil(() =>
        {
            bool returnValue = true;
            return IsCloseRivalRankingCutSceen == returnValue;
        });
        
        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            IsCloseGetArenaBoxCutSceen = true;
        }
        else
        {
            yield return CheckArenaBox();    
        }

        yield return new WaitUntil(() =>
        {
            bool returnValue = true;
            return IsCloseGetArenaBoxCutSceen == returnValue;
        });
        
        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            IsCloseGetGoldenArrowCutSceen = true;
        }
        else
        {
            yield return CheckGoldenArrow();
        }
        
        yield return new WaitUntil(() =>
        {
            bool returnValue = true;
            return IsCloseGetGoldenArrowCutSceen == returnValue;
        });
        
        // Fake matches stop here, so the bottom buttons are not shown by this sequence for them.
        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            yield break;
        }

        if (battleResult.EarnedMoney.Exists(x => x.MoneyCategory == ItemSubCategory.GoldenArrow))
        {
            //최대 보상량에 도달했을 때
            if (battleResult.EarnedMoney.Where(x => x.MoneyCategory == ItemSubCategory.GoldenArrow).Sum(x => x.MoneyAmount) == 0)
            {
                var message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GoldArrowMax);

                SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
            }
        }

        // When the result contains the tutorial arena box and the tutorial is pending, the buttons
        // are shown and the tutorial plays instead of the grade popup and achievements.
        if (IsTutorialArenaBox() && TutorialUI.CheckTutorial())
        {
            ShowBottomButton();
            TutorialUI.Play();
        }
        else
        {
            // A win with the arena box tutorial no longer pending marks the tutorial UI's code as
            // finished.
            if (isWin && !Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.ArenaBox))
            {
                Singleton<TutorialManager>.Instance.FinishedTutorial(TutorialUI.TutorialCode);
            }

            yield return CheckArenaUpDown();
	        
            yield return new WaitUntil(() =>
            {
                bool returnValue = true;
                return IsCloseGradeUpDownPopup == returnValue;
            });

            // With achievements to show, the review check runs from the achievement toast
            // callback. Otherwise it runs at once. Either way CheckReviewPopup ends by showing the
            // bottom buttons.
            if (SuccessAchievementList)
            {
                AchievementUtil.ShowAchievementSimpleToastPopup(CheckReviewPopup, OnLobbyButton);
            }
            else
            {
                CheckReviewPopup();
            }
        }

        yield return null;
    }

    /// <summary>
    /// Last step of the result sequence: offers the store review popup, then reveals the bottom
    /// buttons.
    /// </summary>
    public void CheckReviewPopup()
    {
        ReviewHelp.ReviewHelper.ShowReviewPopup();
        
        ShowBottomButton();
    }
    
    /// <summary>
    /// Friend and fake matches get the friendly result panel in place of the normal bottom bar.
    /// Replays hide its detail button and thumbnail, since a replay keeps no record of its own to
    /// open.
    /// </summary>
    public void ShowBottomButton()
    {
        if (Cache.Me.MatchingStyle == EMatchingStyle.Friend || GameConst.isFakeMatch(Cache.Me.MatchingStyle))
        {
            bottomObj.SetActive(false);
            BottomObjs.FriendlyMatchResult.SetActive(true);

            BottomObjs.FriendlyMatchDetailButton.SetActive(Cache.Me.MatchingStyle != EMatchingStyle.PvpReplay);

            BottomObjs.FriendlyBattleThumnail.SetActive(Cache.Me.MatchingStyle != EMatchingStyle.PvpReplay);
        }
        else
            bottomObj.SetActive(true);
    }

    public void ShowFriendlyMatchButton(bool show)
    {
        NGUITools.SetActive(BottomObjs.FriendlyMatchButton, show);
    }
    
    /// <summary>
    /// A smaller rank number after the match means the player climbed. For example, rank 12 to 9
    /// plays the cut scene, while no change or a drop closes the stage at once.
    /// </summary>
    private IEnumerator CheckArenaRivalRank()
    {
        var before = battleResult.RivalRankingStateInfo.BeforeMyRank;
        var current = battleResult.RivalRankingStateInfo.CurMyRank;

        if (before > current)
        {
            IsCloseRivalRankingCutSceen = false;
            
            PlayRivalRankingCutScene(OnCloseRivalRankingCutSceen);
        }
        else
        {
            IsCloseRivalRankingCutSceen = true;
        }

        yield return null;
    }
    
    /// <summary>
    /// 아레나박스 획득 연출
    /// </summary>
    private IEnumerator CheckArenaBox()
    {
        // A cut scene plays only when a reward box maps to an arena box item. Its close callback
        // reopens the stage flag.
        var itemBox = GetRewardArenaBox();
        
        if (itemBox != null)
        {
            IsCloseGetArenaBoxCutSceen = false;
            
            PlayArenaBoxCutScene(itemBox.Id, OnCloseGetArenaBoxCutSceen);
        }
        else
        {
            IsCloseGetArenaBoxCutSceen = true;
        }

        yield return null;
    }
    
    private IEnumerator CheckGoldenArrow()
    {
        // Adds up every golden arrow entry in the earned money. Any nonzero total, including a
        // negative one, plays the cut scene with that count.
        var iRewardCount = battleResult.EarnedMoney
            .Where(x => x.MoneyCategory == ItemSubCategory.GoldenArrow)
            .Sum(x => x.MoneyAmount);
        
        if (iRewardCount != 0)
        {
            IsCloseGetGoldenArrowCutSceen = false;
            
            PlayGoldenArrowCutScene(iRewardCount, OnCloseGetGoldenArrowCutSceen);
        }
        else
        {
            IsCloseGetGoldenArrowCutSceen = true;
        }

        yield return null;
    }
    
    /// <summary>
    /// True when any reward box carries the item id set as the arena box tutorial item in the
    /// system variable table.
    /// </summary>
    private  bool IsTutorialArenaBox()
    {
        int tutorIDArenaBox = l_SystemVariable.GetData<int>("ArenaBoxTutorialItemId");
        for (int i = 0; i < battleResult.RewardBox.Boxes.Count; i++)
        {
            if (tutorIDArenaBox == battleResult.RewardBox.Boxes[i].ItemId)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 승급 강등 팝업 여부 체크
    /// </summary>
    private IEnumerator CheckArenaUpDown()
    {
        //랭크 Up, Down 체크
        if (prevArenaRank != battleResult.Me.ArenaRank)
        {
            bool isUp = false;

            //랭크가 변동될때는 항상 승점에 변화가 생기므로 승점이벤트로만 체크한다 
            if ((battleResult.CurrentArenaPoint - battleResult.BeforeArenaPoint) > 0)
            {
                isUp = true;
            }

            IsCloseGradeUpDownPopup = false;
            // The grade popup receives the close callback, which reopens the stage flag so
            // StarAniAndCheckPopup can continue.
            var gradeUpDownPopup = Root.ShowFormType(EFormType.PVPGradeUpDownPopup, false) as PVPGradeUpDownPopup;

            gradeUpDownPopup.Init(prevArenaRank, battleResult.Me.ArenaRank, isUp, battleResult.IsRePromotion, OnCloseGradeUpDownPopup);
        }
        else
        {
            IsCloseGradeUpDownPopup = true;
        }

        yield return null;
    }

    public void OnCloseGradeUpDownPopup()
    {
        IsCloseGradeUpDownPopup = true;
    }
    
    public void OnCloseRivalRankingCutSceen()
    {
        IsCloseRivalRankingCutSceen = true;
    }
    
    /// <summary>
    /// 박스획득 연출 종료 콜백
    /// </summary>
    public void OnCloseGetArenaBoxCutSceen()
    {
        // Only the win tab has an arena box slot. On a lose tab the cast yields null, and only the
        // flag is set.
        WinResultInfoTabForPVP resultWinInfo = resultInfo as WinResultInfoTabForPVP;
        if (resultWinInfo != null)
        {
            resultWinInfo.ShowArenaBoxObj(GetRewardArenaBox());    
        }
        
        IsCloseGetArenaBoxCutSceen = true;
    }
    
    public void OnCloseGetGoldenArrowCutSceen()
    {
        // After the golden arrow scene the arena box slot is refreshed the same way as after the
        // box scene, then the stage is marked closed.
        WinResultInfoTabForPVP resultWinInfo = resultInfo as WinResultInfoTabForPVP;
        if (resultWinInfo != null)
        {
            resultWinInfo.ShowArenaBoxObj(GetRewardArenaBox());    
        }
        
        IsCloseGetGoldenArrowCutSceen = true;
    }
    
    /// <summary>
    /// 돌려받은 박스 중에 아레나 박스를 가져온다
    /// </summary>
    /// <returns></returns>
    private l_Item GetRewardArenaBox()
    {
        // Scans the reward boxes in order and returns the table item of the first one whose
        // subcategory is an arena box. Returns null when there is none or no table row matches.
        TimeBox box = null;

        l_Item itemBox = null;
        for (int i = 0; i < battleResult.RewardBox.Boxes.Count; i++)
        {
            box = battleResult.RewardBox.Boxes[i];
            var data = l_Item.List.Find(x => x.Id == box.ItemId);

            if (data != null && data.SubCategory == ItemSubCategory.ArenaBox)
            {
                itemBox = data;
                break;
            }
        }

        return itemBox;
    }
    
    /// <summary>
    /// Shows one season reward toast and passes itself as the toast's close callback, so the toasts
    /// chain one after another. For example, two reward ids show two toasts and the third call
    /// returns. A reward id with no table row ends the chain there.
    /// </summary>
    public void ShowToast()
    {
        if (ToastCount >= battleResult.SeasonRewardIds.Count)
            return;
        
        var rewardId = battleResult.SeasonRewardIds[ToastCount];
        ToastCount++;

        var info = l_ArenaSeasonReward.List.Find(x => x.Id == rewardId);

        if (info != null)
        {
            // Win streak rewards show the current streak. Every other reward type shows the total
            // win count.
            if (info.RewardType == (int)ArenaSeasonRewardState.WinStreak)
            {
                SimpleToastPopup.CreateSimpleToastPopup(
                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResult_SeasonWinToastPopup, battleResult.WinningStreakCount),
                    ShowToast, 2300);
            }
            else
            {
                SimpleToastPopup.CreateSimpleToastPopup(
                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResult_TotalWinToastPopup, battleResult.AccrueWinCount),
                    ShowToast, 2300);
            }
        }
    }
    
    /// <summary>
    /// Fills the nation points and hit rate, then the win or lose tab. resultInfo is cast to the
    /// win or lose tab type to match isWin, and the point change passed is the current minus the
    /// previous arena point.
    /// </summary>
    public void SetResultInfo()
    {
        SetNationWinPoint();
        
        SetAccuracyRate();

        if (isWin)
        {
            // For already fixed matching the win tab's info, experience and earned experience
            // widgets are hidden before the tab is filled.
            if (Cache.Me.alreadyFixedMatching)
            {
                (resultInfo as WinResultInfoTabForPVP).infoObject.SetActive(false);
                (resultInfo as WinResultInfoTabForPVP).expObject.SetActive(false);
                (resultInfo as WinResultInfoTabForPVP).earnedExpLabel.gameObject.SetActive(false);
            }

            (resultInfo as WinResultInfoTabForPVP).PVPWinInfo(
                battleResult.EarnedMoney,
                battleResult.EarnedExperience,
                battleResult.ClearRank,
                timeRankValue,
                battleResult.CurrentArenaPoint - battleResult.BeforeArenaPoint,
                battleResult.Buffs,
                battleResult.PreSeason,
                battleResult.PreSeasonRemainTime,
                battleResult.BonusArenaPoint,
                battleResult.Me.ArenaRank);

            (resultInfo as WinResultInfoTabForPVP).PVPMyComboInfo(battleResult.BuffedMoney, battleResult.BuffedCharacterExp,
                battleResult.WinningStreakCount, battleResult.AccrueWinCount, battleResult.BonusArenaPoint, battleResult.SeasonRewardIds);
        }
        else
        {
            var comboCount = battleResult.WinningStreakCount;

            // For already fixed matching the lose tab's reward part is hidden. Fake matches also
            // zero the streak, and real ones hide the info part instead.
            if (Cache.Me.alreadyFixedMatching)
            {
                if (GameConst.isFakeMatch(Cache.Me.MatchingStyle))
                {
                    comboCount = 0;
                }
                else
                {
                    (resultInfo as LoseResultInfoTabForPVP).infoObject.SetActive(false);
                }

                (resultInfo as LoseResultInfoTabForPVP).rewardObject.SetActive(false);
            }

            (resultInfo as LoseResultInfoTabForPVP).PVPLoseInfo(battleResult.ClearRank, comboCount,
                battleResult.CurrentArenaPoint - battleResult.BeforeArenaPoint, battleResult.PreSeason,
                battleResult.PreSeasonRemainTime, battleResult.Enemy, battleResult.Bot);
        }
    }

    //나가기 버튼 클릭
    public override void OnLobbyButton()
    {
        // Leaving a replay pops the model state pushed for the replay before heading back to the
        // lobby.
        if (Cache.Me.MatchingStyle == EMatchingStyle.PvpReplay)
        {
            Singleton<ModelManager>.Instance.PopFromReplay();
        }

        StartCoroutine(GotoLobby());
    }

    // 리플레이 버튼 클릭
    public override void OnReplayButton()
    {
        // Rematch is not offered for fake matches. When the arena box slots are full, a warning
        // popup is shown first, and its OK leads to the same CheckTired step.
        if (GameConst.isFakeMatch(Cache.Me.MatchingStyle))
        {
            return;
        }

        if (LobbyArenaBoxUtil.CheckArenaBoxWarning())
        {
            var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		
            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.NotEnoughArenaBoxSlot));

            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, CheckTired, null);
        }
        else
        {
            CheckTired();
        }
    }

    /// <summary>
    /// Gives the minimum gift amount of guild coins. It does nothing for fake matches or when the
    /// cached balance is below that minimum. On success the counter is redrawn and a confirmation
    /// popup is shown.
    /// </summary>
    public void OnGiveGuildCoin()
    {
        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            return;
        }

        var guildCoinDefault = l_SystemVariable.GetData<int>(SystemVariable.TempGuildCoinGiveMin);

        if (guildCoinDefault > Cache.Me.SelectedPlayer.GuildCoin)
        {
            return;
        }
        
        GuildRpcHelper.GuildContributionCoin(guildCoinDefault, e =>
        {
            if (e == null)
            {
                refreshGuildCoin();
                
                showGiveGuildCoin(guildCoinDefault);
            }
            else
                RpcExceptionHandling.ShowCommonPopup(e, null);
        });
    }
    
    public void OnSteal()
    {
        // The button is hidden before the request so a second tap cannot send another steal. It
        // comes back only on success, and only while steals remain. An error leaves it hidden.
        WinLoseObjs.StealButtonObj.SetActive(false);

        ThiefRpcHelper.Steal(battleResult.Enemy.PlayerId, battleResult.Bot, EGamePlace.ArenaResult, battleResult.Enemy.PlayerName, true, (result, ex) =>
        {
            if (ex == null)
            {
                Cache.Me.SelectedPlayer.StealCount = result.RemainSteal;
              WinLoseObjs.StealButtonObj.SetActive(Cache.Me.SelectedPlayer.StealCount != 0);   
            }
        });
    }

    /// <summary>
    /// Sends a friend proposal to the opponent. Bots are sent -5 for both ids. The PacketHolder
    /// flag blocks a second proposal while one is in flight and is cleared in the callback whatever
    /// the outcome.
    /// </summary>
    public void OnRequestFriend()
    {
        if (Cache.Room.BattleArenaResult == null || GameConst.isFakeMatch(Cache.Room.BattleArenaResult.MatchStyle))
        {
            return;
        }
        
        var bot = Cache.Room.BattleArenaResult.Bot;
        var enemy = Cache.Room.BattleArenaResult.Enemy;
        
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.FRIEND_SUGGEST_START))
        {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIEND_SUGGEST_START, true);

            var accId = bot ? -5 : enemy.AccountId;
            var playerId = bot ? -5 : enemy.PlayerId;

            FriendRpcHelper.ProposeFriends(accId, playerId, e =>
            {
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIEND_SUGGEST_START, false);

                if (e == null)
                {
                    NoticeFriendPopup popup =
                        UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup) as NoticeFriendPopup;
                    popup.Set(
                        UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01),
                        UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_02),
                        UIHelper.GetNationalAthleteName(enemy), string.Empty);
                    // When the notice closes, the friend achievement update runs. The buttons on
                    // both the win and lose panels are then switched to their 'off' state.
                    popup.closeFunc = AchievementUtil.UpdateFriend;
                    
                    WinLoseObjs.AddFriendOnButtonObj_Win.SetActive(false);
                    WinLoseObjs.AddFriendOffButtonObj_Win.SetActive(true);
                    WinLoseObjs.AddFriendOnButtonObj_Lose.SetActive(false);
                    WinLoseObjs.AddFriendOffButtonObj_Lose.SetActive(true);
                }
                else if (e is Hwal2Exception)
                {
                    // Game-specific errors show the friend notice with the error code. Any other
                    // error goes to the common error popup.
                    NoticeFriendPopup popup =
                        UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup) as NoticeFriendPopup;
                    ContentsErrorCode err = (e as Hwal2Exception).ErrorCode;
                    popup.Set(err, UIHelper.GetNationalAthleteName(enemy));
                }
                else
                    RpcExceptionHandling.ShowCommonPopup(e, null);
            });
        }
    }

    /// <summary>
    /// Opens the mail popup addressed to the opponent, using -5 for both ids when the opponent is a
    /// bot.
    /// </summary>
    public void OnSendPost()
    {
        if (Cache.Room.BattleArenaResult == null || GameConst.isFakeMatch(Cache.Room.BattleArenaResult.MatchStyle))
        {
            return;
        }
        
        var bot = Cache.Room.BattleArenaResult.Bot;
        var enemy = Cache.Room.BattleArenaResult.Enemy;

        PostSendPopUp popup =
            UIManager.BaseScene.ShowPopUpType(EPopUpType.PostSendBox) as
                PostSendPopUp;
        popup.UpdateTargetInfo(enemy.PlayerName, bot ? -5 : enemy.AccountId, bot ? -5 : enemy.PlayerId);
    }

    private void showGiveGuildCoin(int coinMin)
    {
        string texName = UIHelper.GetLocalSwitchUI(UI_MESSAGE.StealResultPopupTitle);
        string descText = UIHelper.GetLocalSwitchUI(UI_MESSAGE.TempGuildCoinGiveSuccess, coinMin);
        
        Singleton<UIManager>.I.ShowLabelOnlyPopup(texName, descText, E_BUTTONSTYLE.BUTTON_OKONLY,
            E_LABELSTYLE.LABEL_ONLY, null, null);
    }
    
    /// <summary>
    /// Requests a friendly match with the opponent, with -5 standing in for the player id when the
    /// opponent is a bot. It does nothing without a cached result or for fake matches.
    /// </summary>
    public void OnFriendlyMatchRequestButton()
    {
        if (Cache.Room.BattleArenaResult != null)
        {
            if (GameConst.isFakeMatch(Cache.Room.BattleArenaResult.MatchStyle))
            {
                return;
            }

            bool bot = Cache.Room.BattleArenaResult.Bot;

            FriendlyMatcRpcHelper.FriendlyMatchRequest(bot ? -5 : battleResult.Enemy.PlayerId, true);
        }
    }
    
    public void OnFriendlyMatchButton()
    {
        // The settings popup is stored on the helper's static field, where the friendly match
        // helper can reach it.
        FriendlyMatcRpcHelper._settingPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.FriendlymatchSettingPopup) as FriendlymatchSettingPopup;

        FriendlyMatcRpcHelper._settingPopup.SetTitle(UIHelper.GetLocalSwitchUI(UI_MESSAGE.ChallengeMatchRequestFrom));
    }
    
    private Popup_LabelMessageInput macroPopup;
    
    /// <summary>
    /// Entry to rematching. When BattleSecure asks for it, the player must retype a random code
    /// before the tired check runs. Otherwise the tired check runs at once.
    /// </summary>
    public void CheckTired()
    {
        if (Singleton<BattleSecure>.Instance.NeedPopupForMacro())
        {
                macroPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_LabelMessageInput) as Popup_LabelMessageInput;

                // Next(100000) gives 0 to 99999, and "D5" pads it to five digits. For example, 42
                // becomes "00042".
                Digit = FLRandom.Random.Next(100000).ToString("D5");

                string desc = string.Format("[C7B299FF]Suspicious activity is detected on your device![-]\n[16B31EFF][{0}][-]\n[C7B299FF]Please enter the 6 digit numbers above correctly.[-]", Digit);

                macroPopup.SetDesc(desc);
                macroPopup.SetTitle("System Alert!");
                macroPopup.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Close); // 검증코드 버튼 없앰.
                // The popup calls checkDigitNum when it closes. Rematch continues only if the
                // typed text matches Digit.
                macroPopup.SetCloseAction(checkDigitNum);
        }
        else
        {
                checkTiredImpl();
        }
    }

    /// <summary>
    /// Compares the input with the generated code as exact strings, so surrounding spaces or
    /// missing leading zeros fail. On a match it proceeds to the tired check and returns true;
    /// otherwise it returns false without proceeding.
    /// </summary>
    bool checkDigitNum()
    {
        string enteredDigits = macroPopup.GetInputValue();

        if (Digit.Equals(enteredDigits))
        {
                checkTiredImpl();
                return true;
        }

        return false;
    }

    /// <summary>
    /// A player with the tired buff sees a notice first, and its OK button starts the rematch.
    /// Otherwise the rematch starts at once.
    /// </summary>
    void checkTiredImpl()
    {
        if (Cache.Me.GetTiredBuff())
        {
            var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1373));
            popup.SetTitleLabel(LocalSwitch.GetLocalUIString(1371));
            popup.SetOkBtnLabel(LocalSwitch.GetLocalUIString(369));

            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, GoBattleRematch, null);
        }
        else
            GoBattleRematch();
    }

    /// <summary>
    /// Refreshes arena info before rematching. On an error the common popup is shown and nothing
    /// else happens. On success the rematch flag is set and the form moves to the next play in the
    /// Match state.
    /// </summary>
    public void GoBattleRematch()
    {
        ArenaRpcHelper.GetArenaInfo((r, e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e, null);
                return;
            }
            
            Singleton<BattleUIManager>.Instance.ReMatch = true;
            StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.Match));
        });
    }

    /// <summary>
    /// Same refresh as GoBattleRematch, but it moves to the FriendlyMatch state and leaves the
    /// rematch flag untouched.
    /// </summary>
    public void GoBattleFriendlyRematch()
    {
        ArenaRpcHelper.GetArenaInfo((r, e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e, null);
                return;
            }
            
            StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.FriendlyMatch));
        });
    }

    public override void OnBattleLobbyButton()
    {
        StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.Match));
    }

    /// <summary>
    /// Returns three slots, all zero, except the last, which takes the battle time from the table
    /// row for the previous arena rank. If no row matches, all three stay zero.
    /// </summary>
    public override int[] GetTimeRankValue() 
    {
        int[] timeArray = new int[3] { 0, 0, 0 };
        var resultData = l_ArenaPvpResult.List.Find(x => x.ArenaRank == prevArenaRank);

        if (resultData != null && resultData != null)
        {
            timeArray[2] = resultData.BattleTime;
        }

        return timeArray;
    }

    #region StarBox
    
    /// <summary>
    /// Prepares the star box: records the server offset and unlock time, registers the stars
    /// earned, creates one Bezier effect per star, and starts the cooldown loop. Already fixed
    /// matching hides the chest and skips all of this.
    /// </summary>
    void SetStarBox()
    {
        if (Cache.Me.alreadyFixedMatching)
        {
            starChestObject.SetActive(false);
            return;
        }
        
        ServerIntervalSpan = Cache.Me.ServerTimeInterval;
        CoolTime = battleResult.RewardBox.StarBoxRewardCoolTimeStamp;
        
        TimeText = LocalSwitch.GetLocalUIString(1429);
        
        LobbyArenaBoxUtil.CheckNewStarBox(battleResult.ClearRank);

        // With a ClearRank of 0, StarBezierEffects stays null. StartStarEffect also skips the
        // flight in that case, so the list is never read.
        if (battleResult.ClearRank > 0)
        {
            StarBezierEffects = new List<BezierEffect>();

            for (int i = 0; i < battleResult.ClearRank; i++)
            {
                BezierEffect effect = new BezierEffect();
                effect.SettingBezier(0.8f, 0.5f, 0.5f, 0.4f, 1.1f, 1.1f, null,
                    "FX_StarRun", "FX_StarEnd", "commonui.assetbundle", OnStarRunEffectCallback);

                effect.TrailRendererSortingorder = 5;
                
                StarBezierEffects.Add(effect);
            }
        }
        
        StartStarBoxCoolTimeLoopCoroutine();
    }

    /// <summary>
    /// Called as each star reaches the chest. For example, with 4 cached stars and ClearRank 3 the
    /// chest shows 5, 6, then 7. After the third arrival the cache becomes 7, per-frame updates
    /// stop, and the star stage is marked done.
    /// </summary>
    public void OnStarRunEffectCallback()
    {
        StarAniCount++;

        StarObjs.StartChest.UpdateStarBox(Cache.Me.StarBoxRewardStarCount + StarAniCount);

        if (StarAniCount == battleResult.ClearRank)
        {
            Cache.Me.StarBoxRewardStarCount += StarAniCount;

            isNeedStarEffect = false;

            EndStarAni = true;
        }
    }

    /// <summary>
    /// Fills the cooldown text with two-digit hours, minutes and seconds. For example, 1 minute 30
    /// seconds gives 00, 01, 30.
    /// </summary>
    void SetStarBoxTimeLabel(TimeSpan coolSpan)
    {
        StarObjs.StarCoolTimeLabel.text = string.Format(TimeText, coolSpan.Hours.ToString("D2"),
            coolSpan.Minutes.ToString("D2"), coolSpan.Seconds.ToString("D2"));
    }

    DateTime GetNowServerTime()
    {
        return DateTime.Now - ServerIntervalSpan;
    }

    /// <summary>
    /// Once a second, recomputes time left until the unlock. For example, an unlock at 12:00:00
    /// with server time 11:58:30 shows 00:01:30 and keeps the lock. When the time left is zero or
    /// negative, it hides the lock and ends.
    /// </summary>
    IEnumerator StarBoxCoolTimeLoop()
    {
        var loopCoolTime = new WaitForSeconds(1.0f);

        while (true)
        {
            CoolSpan = CoolTime - GetNowServerTime();

            if (CoolSpan.TotalSeconds > 0)
            {
                StarObjs.StarLockObj.SetActive(true);
                SetStarBoxTimeLabel(CoolSpan);
            }
            else
            {
                StarObjs.StarLockObj.SetActive(false);
                break;
            }
            
            yield return loopCoolTime;
        }
    }

    void StartStarBoxCoolTimeLoopCoroutine()
    {
        // Started by method name so that the string overload of StopCoroutine can stop it later; a
        // coroutine started by IEnumerator cannot be stopped that way.
        StarBoxCoroutine = StartCoroutine("StarBoxCoolTimeLoop");
    }

    void StopStarBoxCoolTimeLoopCoroutine()
    {
        if (StarBoxCoroutine != null)
        {
            StopCoroutine("StarBoxCoolTimeLoop");
            StarBoxCoroutine = null;
        }
    }

    /// <summary>
    /// Shows the chest with the pre-match star count, then, if Awake finished and stars were
    /// earned, waits for the chest's tween and launches one star every 0.3 seconds. EndStarAni is
    /// cleared here and set again only when the last star lands.
    /// </summary>
    IEnumerator StartStarEffect()
    {
        StarObjs.StarBoxObj.SetActive(true);
        StarObjs.StartChest.SetStarBoxInfo();
        StarObjs.StartChest.UpdateStarBox(Cache.Me.StarBoxRewardStarCount);

        if (EndAwake)
        {
            if (battleResult.ClearRank > 0)
            {
                EndStarAni = false;
                
                UITweener starBoxTweener = StarObjs.StarBoxObj.GetComponent<UITweener>();

                // Without a tween component on the chest, EndStarBoxTween stays true and the wait
                // below passes at once.
                if (starBoxTweener != null)
                {
                    EndStarBoxTween = false;
                    starBoxTweener.AddOnFinished(OnEndStarBoxTween);
                }
                
                yield return new WaitUntil(() =>
                {
                    bool returnValue = true;
                    return EndStarBoxTween == returnValue;
                });
                
                var wait = new WaitForSeconds(0.3f);

                isNeedStarEffect = true;
                
                for (int i = 0; i < StarBezierEffects.Count; i++)
                {
                    Vector3 start = new Vector3();

                    if (battleResult.IsWin) // 이겼다면
                    {
                        // On a win each star starts from its own star sprite by index, so the win
                        // tab needs at least ClearRank sprites. On a loss every star starts from
                        // the one shared sprite.
                        WinResultInfoTabForPVP winInfo = UserResultInfo as WinResultInfoTabForPVP;

                        start = winInfo.starInfoSprite[i].transform.position;
                    }
                    else // 졌다면
                    {
                        LoseResultInfoTabForPVP loseInfo = UserResultInfo as LoseResultInfoTabForPVP;

                        start = loseInfo.StarInfoSprite.transform.position;
                    }
                    
                    Vector3 end = StarObjs.StarSpr.transform.position;
                    FmodAudioController.Instance.playOneShot("Effect_Battle", "UI_Arena_Result_star", 0f);
                    StarBezierEffects[i].StartBezier(start, end);

                    yield return wait;
                }
            }    
        }
        
        yield return null;
    }
    
    public void OnEndStarBoxTween()
    {
        EndStarBoxTween = true;
    }
    #endregion
    
    #region 랭킹 컷신 관련

    /// <summary>
    /// Instantiates the rival ranking cut scene under the UI camera and hands it the ranking data
    /// with the close callback. It calls the callback directly when FxArenaChestPrefabs is null,
    /// when there are no cached rival rankings, or when the instance or its component is missing.
    /// </summary>
    private void PlayRivalRankingCutScene(Action onCloseCutSceen)
    {
        if (FxArenaChestPrefabs == null)
        {
            onCloseCutSceen();
            return;
        }

        //기존 순위 데이터 확인
        if (Cache.Me.CachedRivalRankings == null || Cache.Me.CachedRivalRankings.Count == 0 )
        {
            onCloseCutSceen();
            return;
        }

        //컷신 연출 
        GameObject rivalRanking = Instantiate(FxRivalRankingPrefabs);

        if (rivalRanking != null)
        {
            rivalRanking.transform.parent = rootMain.uiCamera.transform;
            rivalRanking.transform.localScale = Vector3.one;
            rivalRanking.transform.localPosition = Vector3.zero;

            RivalRankingCutSceen scene = rivalRanking.GetComponent<RivalRankingCutSceen>();

            if (scene != null)
            {
                scene.SetRivalRankingInfo(battleResult.RivalRankingStateInfo, onCloseCutSceen);
            }
            else
            {
                onCloseCutSceen ();
            }
        }
        else
        {
            onCloseCutSceen();
        }
    }

    /// <summary>
    /// Instantiates the arena box cut scene under the UI camera and passes it the box item id and
    /// close callback. The callback is called here only if instantiation returns null.
    /// </summary>
    private void PlayArenaBoxCutScene(int boxItemId, Action onCloseCutSceen)
    {
        GameObject arenaChest = Instantiate(FxArenaChestPrefabs);
            
            if (arenaChest != null)
            {
                arenaChest.transform.parent = rootMain.uiCamera.transform;
                arenaChest.transform.localScale = Vector3.one;
                arenaChest.transform.localPosition = Vector3.zero;
                
                GetArenaBoxCutSceen scene = arenaChest.GetComponent<GetArenaBoxCutSceen>();
                AnimationWrapper animation = arenaChest.GetComponent<AnimationWrapper>();

                if (scene != null)
                {
                    scene.SetBox(boxItemId, onCloseCutSceen);
                }
            }
            else
            {
                onCloseCutSceen();
            }
    }

	/// <summary>
	/// Instantiates the golden arrow cut scene under the UI camera and passes it the reward count
	/// and close callback. As with the arena box scene, the callback is called here only if
	/// instantiation returns null.
	/// </summary>
	private void PlayGoldenArrowCutScene(int a_iRewardCount, Action onCloseCutSceen)
	{
		GameObject objEffect = Instantiate(FxGoldenArrowPrefabs);

		if (objEffect != null)
		{
			objEffect.transform.parent = rootMain.uiCamera.transform;
			objEffect.transform.localScale = Vector3.one;
			objEffect.transform.localPosition = Vector3.zero;

			var cScene = objEffect.GetComponent<GetGoldenArrowCutScene>();
			AnimationWrapper cAnimation = objEffect.GetComponent<AnimationWrapper>();

			if (cScene != null)
			{
				cScene.SetInfo(a_iRewardCount, onCloseCutSceen);
			}
		}
		else
		{
			onCloseCutSceen();
		}
	}
    #endregion
    
    /// <summary>
    /// Opens the detail popup for the battle. For a real match whose record is not yet saved, it
    /// restarts the fetch and returns, so a second tap is needed. Replays use the cached practice
    /// record, and a missing record opens nothing.
    /// </summary>
    public void ShowBattleDetail()
    {
        if (!IsSucessSaveBattleInfo && !GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            StartCoroutine(RpcBattleDetailInfo(battleResult));
            return;
        }

        BattleRecord record = null;
        if (battleResult.MatchStyle == EMatchingStyle.PvpReplay)
        {
            record = Cache.Practice.Record;
        }
        else
        {
            record = practiceRecord;
        }

        // 리플레이 기록도 없다면 패스
        if (record == null)
        {
            return;
        }

        PVPDetailResult popup = UIManager.BaseScene.ShowFormType(EFormType.PVPDetailResult, false) as PVPDetailResult;
        popup.Init(record);
    }
    
    /// <summary>
    /// On a real win, adds the national rank bonus to the current nation score when the enemy's
    /// country differs from the player's. National athletes get the special bonus and others the
    /// normal one. The panel appears only when that score maps to a grade image.
    /// </summary>
    private void SetNationWinPoint()
    {
        NationObjs.NationWinObj.SetActive(false);

        if (GameConst.isFakeMatch(battleResult.MatchStyle))
        {
            return;
        }
        
        if (isWin)
        {
            bool isOtherNation = battleResult.Enemy.Country != Singleton<OptionInfo>.I.Country;
            bool isNationalAthlete = Cache.Me.NationalAthlete != 0;
            int specialPoint = l_SystemVariable.GetData<int>("SpecialNationalRankPoint");
            int normalPoint = l_SystemVariable.GetData<int>("NormalNationalRankPoint");

            // 점수
            int nationScore = Cache.Me.ArenaInfo.MyNationScore;
            if (isOtherNation)
            {
                // For example, a score of 100, a foreign enemy and a special bonus of 20 gives
                // 120, which is used to pick the image and fill the label.
                nationScore += isNationalAthlete ? specialPoint : normalPoint;
            }

            string imgName = Singleton<UIManager>.Instance.GetBattleGradeImgName(nationScore);
            if (imgName != string.Empty)
            {
                // 점수 노출
                NationObjs.NationWinObj.SetActive(true);
                NationObjs.NationTitleLabel.gameObject.SetActive(isOtherNation);
                NationObjs.NationPointLabel.gameObject.SetActive(isOtherNation);

                NationObjs.NationWinLabel.text =
                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.NationalRankPoint_2, nationScore);
                NationObjs.NationPointLabel.text =
                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemCardSubInfoString_03,
                        isNationalAthlete ? specialPoint : normalPoint);

                if (NationObjs.NationNickNameTexture != null)
                    NationObjs.NationNickNameTexture.spriteName = imgName;
            }
        }
    }
    
    /// <summary>
    /// Writes the hit rate into the friend or arena label, chosen by match style. It uses integer
    /// math, so 7 hits of 9 gives 700 / 9 = 77 percent, and a zero total gives 0 instead of
    /// dividing by zero.
    /// </summary>
    private void SetAccuracyRate()
    {
        UILabel accuracyRateLabel = null;
        if (Cache.Me.MatchingStyle == EMatchingStyle.Friend)
        {
            accuracyRateLabel = BottomObjs.FriendAccuracyRate;
        }
        else
        {
            accuracyRateLabel = BottomObjs.ArenaAccuracyRate;
        }

        if (accuracyRateLabel != null)
        {
            int percent = 0;
            if (battleResult.TotalCount > 0)
            {
                percent = battleResult.HitCount * 100 / battleResult.TotalCount ;
            }
            
            accuracyRateLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustPercent, percent);
        }
    }
}
