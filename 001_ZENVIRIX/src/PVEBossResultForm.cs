/*
 * Shows the result screen after a raid against a boss monster. UpdateInfo stores the result in the
 * shared BaseResultForm fields, keeps the buffs worth showing and asks the server for the friend
 * list. Only when that request succeeds does SetData() build the screen: it fills the raid win
 * tab, ranks the human players by damage and starts the slider animation. When the animation ends,
 * a win with rewards plays the box cut-scene, then the reward popup, then the achievement check,
 * while a loss goes straight to the achievement check. Friend requests from the player rows come
 * back through OnRequestFriendButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIHelp;

public class PVEBossResultForm : BaseResultForm
{
    public override EFormType Type
    {
        get { return EFormType.PVEBossResultForm; }
    }

    private TheCreature BossEnemy
    {
        get { return PlayerManager.Instance.AnyEnemy.Creature; }
    }

    /// <summary>
    /// Row widgets, one per human player in damage order. SetPlayers hides the rows past the player
    /// count, and GetPlayerListItem looks up rows by player id.
    /// </summary>
    public PVEBossResultPlayerListItem[] playerList;
    [NonSerialized]
    public PvEBattleResult battleResult;
    public AnimationWrapper listAnimation;
    public GameObject FxPrefabs;


    public override void Awake()
    {
        base.Awake();
        // The list stays hidden until SetData() has filled the rows, which happens only after the
        // friend list request succeeds.
        listAnimation.gameObject.SetActive(false);
    }

    public override void Show()
    {
        base.Show();
        BgmUtil.PlayPveBgm();
        BattleUIManager.I.CloseAllGiveUpPopup();
    }

    public void SyncFriendList()
    {
        int offset = 0;
        // The request fetches from offset 0 up to the FriendMaxCount value in the system variable
        // table. On success SetData() builds the screen; on failure only the common error popup
        // appears and the result list stays hidden.
        int limitSize = l_SystemVariable.GetData<int>("FriendMaxCount");

        FriendRpcHelper.GetFriendList(offset, limitSize, (result, exception) => {
            if (null == exception)
            {
                SetData();
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(exception);
            }
        } );
    }

    public void UpdateInfo(PvEBattleResult result, int _prevExp, int _prevLv)
    {
        isWin   = Cache.Room.isWin;
        // battleResult is assigned before GetTimeRankValue and SyncFriendList, because the
        // deferred SetData() reads it through SetPVEBossInfo and SetPlayers.
        battleResult       = result;
        prevExp            = _prevExp;
        prevLv             = _prevLv;
        rank               = result.EarnedClearRank;
        time               = Convert.ToInt64(BattleUIManager.BaseScene.BattleTimer.mResultTime);
        battleType         = BattleType.RAID;
        timeRankValue      = GetTimeRankValue();
        
        SetData(result.Buffs);
        SyncFriendList();
        // Invoke calls MonsterDissolve by its name string three seconds later, so renaming that
        // method breaks the call without a compile error.
        if(isWin)
            Invoke("MonsterDissolve", 3);

    }
    void MonsterDissolve()
    {
        TheMonster monster = BossEnemy as TheMonster;
        if(monster == null)
            return;
        if(monster.CanDissolve == false)
            return;
        monster.DissolveEffect();
    }

    void SetData()
    {
        // Re-reads the win flag from the room cache, then builds the shared parts of the result
        // before the raid-specific parts.
        isWin   = Cache.Room.isWin;
        
        InitResult(false);
        SetCommonInfo();
        SetPVEBossInfo(battleResult);
        listAnimation.gameObject.SetActive(true);
    }

    void SetData(List<Buff> buffList)
    {
        if (buffList == null)
            return;

        Buff buff = null;
        l_Buff table = null;
        // Local time is shifted by the cached server time interval before it is compared with each
        // buff's BuffUntil.
        DateTime now = DateTime.Now - Cache.Me.ServerTimeInterval;

        // BuffItems is replaced on each call; a null buff list returns early and leaves the
        // previous BuffItems untouched.
        BuffItems = new List<Buff>();
        for (int i = 0; i < buffList.Count; ++i)
        {
            buff = buffList[i];
            table = l_Buff.List.Find(x => x.Id == buff.BuffId);
            if (table != null)
            {
                // A buff is kept only when its table entry exists, it is not an ATTRIBUTE_ADD
                // buff, its remaining count is nonzero, it has not expired and it has an icon to
                // show.
                if (table.BuffType != (int)Buff.Type.ATTRIBUTE_ADD &&
                    buff.RemainCount != 0 &&
                    buff.BuffUntil > now && string.IsNullOrEmpty(table.Icon) == false)
                {
                    BuffItems.Add(buffList[i]);
                }
            }
        }
    }

    void SetPVEBossInfo(PvEBattleResult result)
    {
        rewardList     = battleResult.RewardItemList;
        
        // The win tab is filled only when resultInfo is the raid variant; otherwise the code goes
        // straight to the player rows.
        WinResultInfoTabForRaid raidWinInfo = resultInfo as WinResultInfoTabForRaid;
        if (raidWinInfo != null)
        {
            // If EarnedMoney holds several Gold entries the last one wins; with none, zero gold is
            // passed on.
            int earnedMoney = 0;
            for (int i = 0; i < battleResult.EarnedMoney.Count; ++i)
            {
                DiffMoney data = battleResult.EarnedMoney[i];
                if (data.MoneyCategory == ItemSubCategory.Gold)
                {
                    earnedMoney = data.MoneyAmount;
                }
            }
            raidWinInfo.RaidWinInfo(battleResult.EarnedCharacterExp, earnedMoney, battleResult.BrokenPartsCount, battleResult.BrokenPartEarnedMoney.MoneyAmount, battleResult.EarnedClearRank, timeRankValue, result.Buffs);
        }

        SetPlayers();
        
        // OnFinishAnimation runs once the slider coroutine ends.
        StartCoroutine(StartAnimationSlider(OnFinishAnimation));
    }

    public void OnFinishAnimation()
    {
        bottomObj.SetActive(true);
        if (isWin)
        {
            // A win with an empty reward list stops here, without the reward popup or the
            // achievement check.
            if (battleResult.RewardItemList.Count > 0)
                PlayArenaBoxCutScene(battleResult.RewardBoxItemId, OnCloseGetRewardBoxCutSceen);
        }
        else
        {
            CheckAchievement();
        }
    }
    
    public void OnCloseGetRewardBoxCutSceen()
    {
        ShowRewardPopup(CheckAchievement);
    }
    
    private void PlayArenaBoxCutScene(Int32 boxItemId, Action onCloseCutSceen)
    {
        // The cut-scene is spawned under the UI camera at its origin with unit scale. SetBox
        // receives the close callback, which carries on to the reward popup. If no object is
        // created, the callback runs at once so the chain still continues.
        GameObject cutSceenObj = GameObject.Instantiate(FxPrefabs) as GameObject;
        
        if (cutSceenObj != null)
        {
            cutSceenObj.transform.parent = rootMain.uiCamera.transform;
            cutSceenObj.transform.localScale = Vector3.one;
            cutSceenObj.transform.localPosition = Vector3.zero;

            GetArenaBoxCutSceen getArenaBoxCutSceen = cutSceenObj.GetComponent<GetArenaBoxCutSceen>();
            AnimationWrapper anim   = cutSceenObj.GetComponent<AnimationWrapper>();

            if (getArenaBoxCutSceen != null)
                getArenaBoxCutSceen.SetBox(boxItemId, onCloseCutSceen);
        }
        else
        {
            onCloseCutSceen();
        }
    }

    private void CheckAchievement()
    {
        if (SuccessAchievementList)
        {
            // The toast's callback is OnLobbyButton.
            AchievementUtil.ShowAchievementSimpleToastPopup(null, OnLobbyButton);
        }
    }

    void SetPlayers()
    {
        List<c_BattlePlayer> battlePlayers = new List<c_BattlePlayer>();
        for (int i = 0; i < battleResult.BattlePlayers.Count; ++i)
        {
            c_BattlePlayer player = battleResult.BattlePlayers[i];
            // Monster entries are skipped, so only human players are ranked and shown.
            if(player.isMonster == true)
                continue;
            battlePlayers.Add(player);
        }

        // Sorts by total damage, highest first.
        battlePlayers.Sort( (player1, player2) => {
            return player2.totalDamage.CompareTo(player1.totalDamage);
        } );


        // Tied damage shares a rank and the next distinct value takes its position. For example,
        // damages 500, 300, 300 and 100 give ranks 1, 2, 2 and 4.
        int[] ranks = new int[battlePlayers.Count];
        for (int i = 0; i < battlePlayers.Count; i++)
        {
            if (i - 1 < 0)
            {
                ranks[i] = i + 1;
                continue;
            }

            c_BattlePlayer temp1 = battlePlayers[i];
            c_BattlePlayer temp2 = battlePlayers[i - 1];
            if (temp2.totalDamage != temp1.totalDamage)
            {
                ranks[i] = i + 1;
            }
            else
            {
                ranks[i] = ranks[i - 1];
            }
        }

        int[] damagePers = new int[4];
        

        int allDamage = 0;
        for (int i = 0; i < battlePlayers.Count; ++i)
        {
            c_BattlePlayer player = battlePlayers[i];
            allDamage += player.totalDamage;
        }
        int damagePerTotal = 0;
        // Each share uses integer division, so it rounds down. With damages 500, 300, 300 and 100
        // the total is 1200 and the shares are 41, 25, 25 and 8, which sum to 99. If total damage
        // is zero, every share stays 0.
        for (int i = 0; i < battlePlayers.Count; ++i)
        {
            if (allDamage > 0)
                damagePers[i] = (battlePlayers[i].totalDamage * 100) / allDamage;
            damagePerTotal += damagePers[i];
        }
        // On a win the rounding loss goes to the top damage dealer, so in the example above the
        // first row shows 42 and the shares add up to 100. On a loss the shares are left as they
        // are.
        if (isWin)
        {
            int lossDamage = 100 - damagePerTotal;
            damagePers[0] += lossDamage;
        }
        
        // Rows past the last player are hidden.
        for (int i = 0; i < playerList.Length; ++i)
        {
            PVEBossResultPlayerListItem item = playerList[i];
            if (i >= battlePlayers.Count)
            {
                item.gameObject.SetActive(false);
                continue;
            }
        
            c_BattlePlayer battlePlayer = battlePlayers[i];
            item.UpdateInfo(battlePlayer, ranks[i], damagePers[i]);
            // The row calls back into OnRequestFriendButton when its friend button is pressed.
            item.onRequestFriendCallback = OnRequestFriendButton;
        }
    }


    public void OnRequestFriendButton(c_BattlePlayer player, Action onComplete)
    {
        // The packet flag blocks a second friend proposal while one is still in flight. It is
        // cleared first thing in the callback, whatever the outcome.
        if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.FRIEND_SUGGEST_START))
            return;

        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIEND_SUGGEST_START, true);

        FriendRpcHelper.ProposeFriends(player.accountId, player.playerId, (exception) =>
        {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.FRIEND_SUGGEST_START, false);
            // onComplete runs on success and on failure alike, so the row's friend button is
            // hidden either way.
            if (onComplete != null)
                onComplete();
            if (exception == null)
            {
                var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup) as NoticeFriendPopup;
                popup.Set(UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01), UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_02), UIHelper.GetNationalAthleteName(player.profile));
                popup.closeFunc = AchievementUtil.UpdateFriend;
            }
            else if (exception is Hwal2Exception)
            {
                var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup) as NoticeFriendPopup;
                ContentsErrorCode errorcode = (exception as Hwal2Exception).ErrorCode;
                popup.Set(errorcode, UIHelper.GetNationalAthleteName(player.profile));
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(exception);
            }
        });
    }

    public override void OnReplayButton()
    {
        // Replay and lobby both return to the boss raid list; only replay sets ReMatch first.
        BattleUIManager.Instance.ReMatch = true;
        StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.BossRaidList));
    }

    public override void OnBattleLobbyButton()
    {
        StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.BossRaidList));
    }

    public override int[] GetTimeRankValue()
    {
        // Holds three time thresholds from the clear rank table. All three stay 0 when no raid
        // entry matches the enemy or the raid's clear rank row is missing. A non-monster enemy is
        // looked up with monster id 0.
        int[] timeRankValue = new int[3];

        int monsterId = 0;
        if (Cache.Room.Enemy.isMonster)
            monsterId = Cache.Room.Enemy.monsterId;

        l_Raid raidTable = l_Raid.List.FirstOrDefault(x => x.MonsterId == monsterId);
        if (raidTable != null)
        {
            l_ClearRank rankTable = l_ClearRank.List.Find(x => x.Id == raidTable.ClearRankId);
            if (rankTable != null)
            {
                timeRankValue[0] = rankTable.BattleTimeRank1;
                timeRankValue[1] = rankTable.BattleTimeRank2;
                timeRankValue[2] = rankTable.BattleTimeRank3;
            }
        }

        return timeRankValue;
    }

    public EmoticonChat GetPlayerListItem(long _playerid)
    {
        // Returns the emoticon widget of the row whose player id matches, or null when no row
        // matches.
        foreach (PVEBossResultPlayerListItem item in playerList)
        {
            if (item.player.playerId == _playerid)
                return item.emotionChat;
        }
        return null;
    }

    void ShowRewardPopup(Action onCloseCallback)
    {
        // The popup receives the reward items and box id. Its close callback is the achievement
        // check passed in by OnCloseGetRewardBoxCutSceen.
        ShopGatchyaPopup shopGatchyaPopup = UIManager.BaseScene.ShowPopUpType(global::EPopUpType.ShopGatchyaPopup) as ShopGatchyaPopup;
        if (shopGatchyaPopup != null)
        {
            shopGatchyaPopup.OnInit(
                battleResult.RewardItemList,
                battleResult.RewardBoxItemId,
                null,
                onCloseCallback);
        }
    }
}
