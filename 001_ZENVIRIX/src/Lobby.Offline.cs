/*
 * Stands in for the game's lobby server when play is offline: one class answers every lobby RPC
 * interface locally instead of over the network. Most methods are fixed stubs that return
 * defaults, null or empty collections, ignore their arguments or throw NotSupportedException. A
 * smaller set reads and changes the shared OfflineProxyConfig singleton (the local player in Me,
 * the opponent in Enemy, the battle room in Room), so selling, equipping, mail and player
 * selection act on that in-memory state. PvE room and PvP match calls mimic server pushes by
 * scheduling delayed callbacks on TimeScheduler that fire notifications through Singleton<Rpc>.I.
 * Every scheduled entry is stored in one timerData field, which the PvP cancel call uses.
 */
using Zenrobex;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One object implements all the lobby RPC interfaces, so callers can hold it through any Iface
/// type. Where two interfaces declare members with the same name but different signatures or return
/// types, the explicit Iface implementations below are what interface-typed callers reach, and the
/// public members with those names serve only class-typed references.
/// </summary>
public class LobbyOfflineProxy : AchievementRpc.Iface, ArenaRPC.Iface, AttendanceRpc.Iface, AuthRPC.Iface, BattlePVESingleRPC.Iface, ChatRpc.Iface, EventAchievementRpc.Iface, FriendRpc.Iface, GuildRpc.Iface, InventoryRpc.Iface, MailRpc.Iface, PvERoomRpc.Iface, PvPMatchRpc.Iface, QuestRpc.Iface, ShopRpc.Iface, SkillStatRpc.Iface, SocialRpc.Iface, SurvivalLobbyRpc.Iface, XignCodeRpc.Iface
{
    /// <summary>
    /// Holds the entry most recently returned by TimeScheduler.AddSchedule from any method here,
    /// PvE or PvP. Callbacks set it to null as they start, and PvPMatchRequestCancel removes
    /// whatever it points to.
    /// </summary>
    TimeScheduleData timerData;
    /// <summary>
    /// Written by PvEMatchCreate. PvEMatchReady reads it later to choose how to simulate the ready
    /// and start sequence, so a Ready without a prior Create uses the previous match type or the
    /// enum default.
    /// </summary>
    MatchType lastMatchType;
    /// <summary>
    /// Written by PvEMatchCreate along with lastMatchType.
    /// </summary>
    int lastModeId;
    int tidForLobbyNotification;

    public LobbyOfflineProxy()
    {
        // Runs once per instance, before any RPC method can be called on it. The PvE and PvP
        // methods below later send notifications through Singleton<Rpc>.I.PvERoomNotiRpc and
        // PvPMatchNotiRpc.
        Singleton<Rpc>.I.CreateLobbyNotiRpcs();
    }

    #region ARENA
    /// <summary>
    /// The achievement stubs differ in their empty results. Action returns -1, ActionList and
    /// Compensate return null, the Get lists return new empty lists and CompletedCount returns 0,
    /// so callers must handle both null and empty.
    /// </summary>
    public int Action(int code, int count)
    {
        return -1;
    }

    public List<int> ActionList(List<int> codeList, List<int> countList)
    {
        return null;
    }

    public List<vv_Achievement> GetAccrueAchievements()
    {
        return new List<vv_Achievement>();
    }

    public List<vv_AchievementDaily> GetDailyAchievements()
    {
        return new List<vv_AchievementDaily>();
    }

    public vt_Account Compensate(int achieveId)
    {
        return null;
    }

    public int CompletedCount(int type)
    {
        return 0;
    }

    /// <summary>
    /// Arena features have no offline behaviour: these members throw NotSupportedException, so any
    /// screen that calls them offline gets an exception rather than empty data.
    /// </summary>
    public vEnterArena EnterArena()
    {
        throw new System.NotSupportedException();
    }

    public int RequestDailyReward(int dailyAchievementId)
    {
        throw new System.NotSupportedException();
    }

    public vRewardArenaStreak GetRewardArenaStreak()
    {
        throw new System.NotSupportedException();
    }

    public vRewardArenaAccure GetRewardArenaAccure()
    {
        throw new System.NotSupportedException();
    }

    public List<vArenaRanking> GetRankings(int offset, int count, bool passed, bool accure, bool local)
    {
        throw new System.NotSupportedException();
    }

    public vRewardArenaRanking RequestRankReward()
    {
        throw new System.NotSupportedException();
    }

    public vRivalRankingInfo GetRivalRankingInfo()
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Unlike its neighbours, GetArenaInfo returns null instead of throwing.
    /// </summary>
    public vArenaInfo GetArenaInfo()
    {
        return null;
    }

    public vArenaRankingInfo GetArenaRankingInfo()
    {
        throw new System.NotSupportedException();
    }

    public List<vArenaRanking> GetNationalRankings(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    public List<vArenaRanking> GetNationalWeaponRankings(int offset, int count, ItemSubCategory weapon)
    {
        throw new System.NotSupportedException();
    }

    public vNationRankingInfo GetNationRankings(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    public List<vArenaRanking> GetSurvivalRankings(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Explicit ArenaRPC.Iface implementation with a List&lt;vSurvivalRanking&gt; return type. The
    /// public GetSurvivalRankings above returns a different type and is reached only through a
    /// class-typed reference. Both throw.
    /// </summary>
    List<vSurvivalRanking> ArenaRPC.Iface.GetSurvivalRankings(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    public vSurviveRanking GetSurviveRanking(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    vWeaponRankingInfo ArenaRPC.Iface.GetWeaponRankings(int offset, int count, bool passed, bool local, ItemSubCategory weapon)
    {
        throw new System.NotSupportedException();
    }
    #endregion

    #region AttendanceRpc
    /// <summary>
    /// Returns local time from DateTime.Now, not UTC, as the server clock.
    /// </summary>
    public System.DateTime CheckTime()
    {
        return System.DateTime.Now;
    }

    public List<AttendanceReward> ClaimAttendanceReward()
    {
        throw new System.NotSupportedException();
    }

    public List<vt_Attendance> GetAttendanceList()
    {
        return new List<vt_Attendance>();
    }

    /// <summary>
    /// The four reward getters build the same item through vt_PlayerItem.CreateItem for the player
    /// id in Cache.Me.Account.LastPlayerId. They read Cache.Me, not the OfflineProxyConfig that
    /// SelectPlayer writes.
    /// </summary>
    public vt_PlayerItem GetAttendanceReward()
    {
        return vt_PlayerItem.CreateItem(Cache.Me.Account.LastPlayerId, 1, 1, false);
    }

    public vt_PlayerItem GetConsecutiveAttendanceReward()
    {
        return vt_PlayerItem.CreateItem(Cache.Me.Account.LastPlayerId, 1, 1, false);
    }

    public vt_PlayerItem GetMiniGameReward()
    {
        return vt_PlayerItem.CreateItem(Cache.Me.Account.LastPlayerId, 1, 1, false);
    }

    public vt_PlayerItem GetPartTimeReward()
    {
        return vt_PlayerItem.CreateItem(Cache.Me.Account.LastPlayerId, 1, 1, false);
    }
    #endregion

    #region AuthRPC
    /// <summary>
    /// Every authentication entry point ignores its arguments and returns a new, default
    /// vCertificate from CreateCertificate, so no credential is checked offline.
    /// </summary>
    public vCertificate GuestAuthenticate(string uid, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate FacebookAuthenticate(string facebookId, string facebookToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate GooglePlayAuthenticate(string googleId, string googleToken, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate IOSGameCenterAuthenticate(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate KakaoAuthenticate(string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate WechatAuthenticate(string authCode, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate QQAuthenticate(string authCode, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    public vCertificate IdpAuthenticateWithKakao(string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        return CreateCertificate();
    }

    /// <summary>
    /// A default-constructed vBanned is returned for any platform id.
    /// </summary>
    public vBanned IsBan(PlatformType platformType, string platformId)
    {
        return new vBanned();
    }

    /// <summary>
    /// Join ignores its arguments. CreateJoin fills the result from the configured local player
    /// data.
    /// </summary>
    public vJoin Join(long accountId, string deviceId, string token, string country, long timestamp, string language)
    {
        return CreateJoin();
    }

    /// <summary>
    /// Both Restore variants return null through CreateRestore.
    /// </summary>
    public vRestore Restore(long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver, string bundleid)
    {
        return CreateRestore();
    }

    public vRestore RestoreEx(long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver)
    {
        return CreateRestore();
    }

    public void Leave()
    {
    }

    public void ReportMacro(long tid, double tilt, int fireCount, int a_continute)
    {
    }

    /// <summary>
    /// Stores the chosen id in the config's LastPlayerId. GetStartChargeTime later reads that field
    /// to find the player in c.Me.ListPlayer.
    /// </summary>
    public SelectPlayerResult SelectPlayer(long playerId)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        c.Me.Account.LastPlayerId = playerId;
        return new SelectPlayerResult();
    }

    /// <summary>
    /// bodyType and playerName are ignored. The returned vPlayer describes the already configured
    /// selected player.
    /// </summary>
    public vPlayer CreatePlayer(BodyType bodyType, string playerName)
    {
        return CreatePlayer();
    }

    public void FinishedTutorial()
    {
    }

    /// <summary>
    /// Every generated name is the same fixed string.
    /// </summary>
    public string NameAutoGenerated()
    {
        return "offline";
    }

    /// <summary>
    /// The time argument is ignored and the local current time is returned.
    /// </summary>
    public System.DateTime Ping(System.DateTime time)
    {
        return System.DateTime.Now;
    }

    public void SetPhoneNumber(string number)
    {
    }

    public bool IsWithdrawalUser(long accountId)
    {
        return false;
    }

    public void Withdraw(long accountId)
    {
    }

    public void CacelWithdrawal(long accountId)
    {
    }

    /// <summary>
    /// Coupon, Rename and GetLobbyEventControl all return string.Empty whatever their input.
    /// </summary>
    public string Coupon(string couponId)
    {
        return string.Empty;
    }

    public void SetPushAlarm(bool isPushAlarm, bool isNightPushAlarm)
    {
    }

    public void ReportClock(long a_tid, List<int> a_timeLst)
    {
    }

    public string Rename(string name)
    {
        return string.Empty;
    }

    public string GetLobbyEventControl()
    {
        return string.Empty;
    }

    /// <summary>
    /// Returns a vCertificate with only its default field values.
    /// </summary>
    vCertificate CreateCertificate()
    {
        var cert = new vCertificate();
        return cert;
    }

    /// <summary>
    /// Builds the join reply from OfflineProxyConfig.I.Me: the account, the player list, costume
    /// list and item list.
    /// </summary>
    vJoin CreateJoin()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        return new vJoin()
        {
            Account = c.Me.Account,
            Players = c.Me.ListPlayer,
            Costumes = c.Me.ListPlayerCostume,
            Items = c.Me.ListPlayerItem,
        };
    }

    vRestore CreateRestore()
    {
        return null;
    }

    /// <summary>
    /// Reports the configured selected player and costume together with the full item list of Me.
    /// </summary>
    vPlayer CreatePlayer()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        return new vPlayer
        {
            Player = c.Me.SelectedPlayer,
            Costume = c.Me.SelectedPlayerCostume,
            Items = c.Me.ListPlayerItem,
        };
    }

    public void FinishedTutorials(TutorialCode code)
    {
    }

    /// <summary>
    /// Throws NotSupportedException, while the other AuthRPC members in this region do not.
    /// </summary>
    public void SetFriendlyMatchReject(bool autoReject)
    {
        throw new System.NotSupportedException();
    }

    public vCertificate ChinaAuthenticate(string id, string serverid, string authtoken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
        throw new System.NotSupportedException();
    }

    public vCertChina ChinaAuthenticateEx(string id, string serverid, string authtoken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver, string bundleid)
    {
        throw new System.NotSupportedException();
    }

    public void PingEx(long bt, int rtt)
    {
    }
    #endregion

    #region BattlePVESingleRPC
    /// <summary>
    /// Ignores any saved progress and reports chapter 1, stage 1, with ClearRank 3 and ClearCount
    /// 3.
    /// </summary>
    public BattlePVESingleStage BattlePVESingleGetLastClearStage()
    {
        return new BattlePVESingleStage
        {
            ChapterId = 1,
            StageId = 1,
            ClearRank = 3,
            ClearCount = 3
        };
    }

    /// <summary>
    /// chapterId is ignored. The reply always describes chapter 1 with a single stage whose values
    /// match BattlePVESingleGetLastClearStage.
    /// </summary>
    public BattlePVESingleChapter BattlePVESingleGetChapter(int chapterId)
    {
        var chapter = new BattlePVESingleChapter();

        chapter.ChapterId = 1;
        chapter.IsFirstReward = false;
        chapter.IsLastReward = false;
        chapter.StageClearCount = 3;
        var stageList = new List<BattlePVESingleStage>()
        {
           new BattlePVESingleStage
               {
                   ChapterId = 1,
                   StageId = 1,
                   ClearRank = 3,
                   ClearCount = 3
               }
        };
        chapter.Stages = stageList;
        return chapter;
    }

    public BattlePVESingleStartData BattlePVESingleStart(int chapterId, int stageId, List<int> buffItems, List<int> consumableItems)
    {
        var data = new BattlePVESingleStartData();
        data.StageId = 1;
        data.ChapterId = 1;
        return null;
    }

    public void BattlePVESingleReady(long battleId)
    {
    }

    public BattlePVESingleResult BattlePVESingleEnd(
      long battleId, bool isWin, int remainHealth, int accuracyPercent,
      List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime)
    {
        return null;
    }

    /// <summary>
    /// All arguments are ignored. The returned result carries Gold 100, Level 1 and Rank 1.
    /// </summary>
    public BattlePVESingleImmediateResult BattlePVESingleImmediateEnd(int chapterId, int stageId, List<int> buffItems,
      int immediateCount)
    {
        var result = new BattlePVESingleImmediateResult();
        result.Gold = 100;
        result.Level = 1;
        result.Rank = 1;

        var itemList = new List<vt_PlayerItem>()
        {
           new vt_PlayerItem
           {
               ItemId = 20004,
               Count = 0,
           },


           new vt_PlayerItem
           {
               ItemId = 30057,
               Count = 0,
           },
        };

        var each = new BattlePVESingleImmediateEachResult();
        return result;
    }

    public List<vt_PlayerItem> BattlePVESingleGetRewardChapter(int chapterId)
    {
        return null;
    }

    public vt_PlayerItem BattlePVESingleGetRewardPlayStage(int chapterId)
    {
        return null;
    }
    #endregion

    #region ChatRpc
    /// <summary>
    /// Returns a default ChatLoginResult without contacting any chat service.
    /// </summary>
    public ChatLoginResult ChatLogin()
    {
        var result = new ChatLoginResult();
        return result;
    }

    /// <summary>
    /// Enter and LeaveChatChannel toggle ChattingManager.IsChatOn to true and false, and the
    /// channel number is ignored. Sending chat messages still throws.
    /// </summary>
    public int EnterChatChannel(int channelNo)
    {
        Singleton<ChattingManager>.Instance.IsChatOn = true;
        return 0;
    }

    /// <summary>
    /// Returns null, whereas GetGuildBoard in this region returns an empty list.
    /// </summary>
    public List<ChatMessage> GetRecentlyChatMessage(int offset, int size)
    {
        return null;
    }

    public void LeaveChatChannel()
    {
        Singleton<ChattingManager>.Instance.IsChatOn = false;
    }

    public void SendChatMessage(ChatMessage message)
    {
        throw new System.NotSupportedException();
    }

    public void TestSystemMessage()
    {
        throw new System.NotSupportedException();
    }

    public void SendGuildMessage(GuildMessage message)
    {
        throw new System.NotSupportedException();
    }

    public List<GuildMessage> GetGuildBoard(int offset, int length)
    {
        return new List<GuildMessage>();
    }
    #endregion

    #region EventAchievementRpc
    /// <summary>
    /// Event achievement and event stubs return empty lists, default results or 0. GetEventBuffList
    /// throws.
    /// </summary>
    public List<vv_AchievementEvent> GetAchieveEventList(long eventId)
    {
        return new List<vv_AchievementEvent>();
    }

    public long CompensateAchieveEvent(long evtid, int achieveId)
    {
        return 0;
    }
    #endregion

    #region EventRpc
    public List<vv_EventElement> GetEventList()
    {
        return new List<vv_EventElement>();
    }

    public EventResult ActionEvent(long eventId, string jsonParam)
    {
        return new EventResult();
    }

    public List<ShopProduct> GetEventProductDisplays(long eventId)
    {
        return new List<ShopProduct>();
    }

    public List<vv_EventElement> GetEventBuffList()
    {
        throw new System.NotSupportedException();
    }
    #endregion

    #region FriendRpc
    /// <summary>
    /// Reports the configured account id, counts of 1 and the current local time for both
    /// timestamps.
    /// </summary>
    public vt_FriendState GetFriendState()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        return new vt_FriendState()
        {
            AccountId = c.Me.Account.AccountId,
            LastGiftDateTime = System.DateTime.Now,
            SendGiftCount = 1,
            LastDeleteFriendDateTime = System.DateTime.Now,
            DeleteFriendCount = 1,
            FriendCount = 1,
        };
    }

    /// <summary>
    /// The public overload returns an empty list. A call through FriendRpc.Iface reaches the
    /// explicit implementation below, which throws NotSupportedException.
    /// </summary>
    public List<FriendPresence> GetFriendList(int offset, int count)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;


        return new List<FriendPresence>();
    }

    List<FriendPresence> FriendRpc.Iface.GetFriendList(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Makes friendCount fake accounts with consecutive ids from accountIdBase. With 4 and 5 this
    /// gives index 0 → id 5 "Friend0" through index 3 → id 8 "Friend3".
    /// </summary>
    public List<vt_Account> GetFriendSuggestList()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var accountList = new List<vt_Account>();

        int friendCount = 4;
        int accountIdBase = 5;
        for (int index = 0; index < friendCount; index++)
        {
            vt_Account account = vt_Account.CreateAccount(accountIdBase + index, "Friend" + index);
            accountList.Add(account);
        }

        return accountList;
    }

    /// <summary>
    /// Same split as GetFriendList: the public member returns an empty list and the explicit
    /// FriendRpc.Iface member throws.
    /// </summary>
    public List<FriendCandidate> GetFriendInviteList(int offset, int count)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        return new List<FriendCandidate>();
    }

    List<FriendCandidate> FriendRpc.Iface.GetFriendInviteList(int offset, int count)
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// The single-argument friend actions do nothing. The accountId/playerId overloads further down
    /// throw NotSupportedException.
    /// </summary>
    public void ProposeFriends(long InviteeAccountId)
    {
    }

    public void DimissFriends(long friendAccountId)
    {
    }

    public void AcceptFriend(long AccountId)
    {
    }

    public void RejectFriend(long AccountId)
    {
    }

    /// <summary>
    /// Returns null for every name.
    /// </summary>
    public vt_Account SearchFriend(string friendName)
    {
        return null;
    }

    List<FriendCandidate> FriendRpc.Iface.SearchFriendCandidateList(string friendName)
    {
        throw new System.NotSupportedException();
    }

    public FriendCandidate GetFriendCandidate(string friendName)
    {
        throw new System.NotSupportedException();
    }

    public List<FriendCandidate> GetFriendCandidateList(bool domesticSearch)
    {
        throw new System.NotSupportedException();
    }

    public FriendInfo GetFriendInfo(long accountId, long playerId)
    {
        throw new System.NotSupportedException();
    }

    public vt_FriendState SendGift(long accountId, long playerId)
    {
        throw new System.NotSupportedException();
    }

    public void ProposeFriends(long accountId, long playerId)
    {
        throw new System.NotSupportedException();
    }

    public void DimissFriends(long accountId, long playerId)
    {
        throw new System.NotSupportedException();
    }

    public void AcceptFriend(long accountId, long playerId)
    {
        throw new System.NotSupportedException();
    }

    public void RejectFriend(long accountId, long playerId)
    {
        throw new System.NotSupportedException();
    }

    public vt_FriendState SendAllGift()
    {
        throw new System.NotSupportedException();
    }

    #endregion

    #region GuildRpc
    public void GuildLog(int guildId, int code, List<string> parameters, long targetId)
    {
    }

    /// <summary>
    /// Guild queries return new empty lists or default-constructed objects. Guild actions are
    /// no-ops.
    /// </summary>
    public List<vt_Guild> GetGuildList(int offset, int count)
    {
        var list = new List<vt_Guild>();
        return list;
    }

    public void AcceptGuildMember(int guildId, long accountId)
    {
    }

    public void RejectGuildMember(int guildId, long accountId)
    {
    }

    public List<vt_Guild> FindGuildList(string keyword, int count)
    {
        var list = new List<vt_Guild>();
        return list;
    }

    public void BuildGuild(long accountId, string guildName, int guildIcon)
    {
    }

    public vt_Guild GetGuild(int guildId)
    {
        var guild = new vt_Guild();
        return guild;
    }

    public List<vt_GuildMember> GetGuildMembers(int guildId, int offset, int count)
    {
        var list = new List<vt_GuildMember>();
        return list;
    }

    public vt_GuildMember GetGuildMember(int guildId)
    {
        var member = new vt_GuildMember();
        return member;
    }

    public void LevelUpGuild(int guildId)
    {
    }

    /// <summary>
    /// Explicit GuildRpc.Iface version returning null. The public void LevelUpGuild(int) above is a
    /// separate member with the same parameter list.
    /// </summary>
    vt_Guild GuildRpc.Iface.LevelUpGuild(int nextLevel)
    {
        return null;
    }

    void GuildRpc.Iface.GuildContributionCoin(int guildcoin)
    {
    }

    public void UpdateGuildNotice(int guildId, string notice)
    {
    }

    public void PurchaseGuildBuff(int guildId, int purchaseId)
    {
    }

    public void DrouOutGuildMember(int guildId)
    {
    }

    public void DeactivateGuild(int guildId)
    {
    }

    public void BanishGuildMember(int guildId)
    {
    }

    public void NominateGuildSubMaster(int guildId)
    {
    }

    public void RemoveGuildSubMaster(int guildId)
    {
    }

    public void DelegateGuildMaster(int guildId)
    {
    }

    public void WriteGuildBoard(int guildId, string content)
    {
    }

    public void UpdateGuildBoard(long boardId, int guildId, string context)
    {
    }

    /// <summary>
    /// Ignores guildId, offset and count and always builds 10 entries. MemberGrade evaluates as 1 +
    /// (i % 3) and cycles 1, 2, 3: i = 0 → id 1, level 1, grade 1; i = 4 → id 5, level 5, grade 2;
    /// i = 9 → id 10, level 10, grade 1.
    /// </summary>
    public List<vt_GuildBoard> GetGuildBoard(int guildId, int offset, int count)
    {
        var result = new List<vt_GuildBoard>();
        for (var i = 0; i < 10; i++)
        {
            var board = new vt_GuildBoard();
            board.GuildBoardId = 1 + i;
            board.Nick = "이름";
            board.Level = 1 + i;
            board.MemberGrade = 1 + i % 3;
            board.Content = "이렇게 저렇게 글을 써논거";
            result.Add(board);
        }
        return result;
    }

    public void PurchaseGuildStore(int guildId, int purchaseId)
    {
    }

    public void PurchaseGuildPassiveStore(int guildId, int purchaseId)
    {
    }


    public vt_GuildStage GetGuildStage(int guildId, int worldId)
    {
        return null;
    }

    public vt_GuildStage InitGuildStage(int guildId, int worldId)
    {
        return null;
    }

    public vt_GuildStage EnterGuildStage(int guildId)
    {
        return null;
    }

    public void SubmitGuildMember(int guildId)
    {
    }

    /// <summary>
    /// The interface version reports true. The public void SubmitGuildMember above does nothing.
    /// </summary>
    bool GuildRpc.Iface.SubmitGuildMember(int guildId)
    {
        return true;
    }

    public List<vt_Guild> SubmitGuildList()
    {
        return null;
    }

    public void CancelGuildMember(int guildId)
    {
    }

    public List<vt_Guild> FindGuildList(string keyword)
    {
        return null;
    }

    public vt_Guild BuildGuild(string guildName, int flagId, int joinType)
    {
        return null;
    }

    public vt_GuildMember GetGuildMember(long playerId)
    {
        return null;
    }

    public void UpdateGuildNotice(string notice)
    {
    }

    public void UpdateGuildIntroduce(string introduce)
    {
    }

    public void ChangeGuildJoinType(int joinType)
    {
    }

    public void BanishGuildMember(long playerId)
    {
    }

    public void ChangeMemberGrade(long playerId, int grade)
    {
    }

    public void AcceptGuildMember(long playerId)
    {
    }

    public void RejectGuildMember(long playerId)
    {
    }

    public void InviteGuildMember(long playerId)
    {
    }

    public void DeactivateGuild()
    {
    }

    public GuildEntrance EnterGuild()
    {
        return null;
    }

    public List<vt_Profile> GetRequestedMembers()
    {
        return null;
    }

    public void AcceptInvitedGuild(int guildId)
    {
    }

    public void ChangeGuildFlag(int flagId)
    {
    }

    public void DropOutGuild()
    {
    }

    public List<vt_Profile> SearchGuildMember(string name)
    {
        return null;
    }

    /// <summary>
    /// Reports GuildAttendanceRewardState.NotExist. The other guild reward and buff calls here
    /// return null.
    /// </summary>
    public GuildAttendanceRewardState GetAttedanceReward()
    {
        return GuildAttendanceRewardState.NotExist;
    }

    public GuildAttendanceReward GetAttendanceRewardInfo()
    {
        return null;
    }

    public vt_GuildMember SelectGuildBuff(int buffType, int buffLevel)
    {
        return null;
    }

    public vt_Guild EnableGuildBuff(int buffType, int buffNextLevel)
    {
        return null;
    }

    public vt_Guild EnchantGuildBuff(int buffType, int buffLevel)
    {
        return null;
    }

    public vt_Guild LevelUpGuildAttendance(int nextLevel)
    {
        return null;
    }

    public void RejectInvitedGuild(int guildId)
    {
    }

    /// <summary>
    /// The remaining guild calls throw NotSupportedException, apart from GuildRename, which returns
    /// string.Empty.
    /// </summary>
    public string GuildinPastLife()
    {
        throw new System.NotSupportedException();
    }

    public int GuildContribution(int gold)
    {
        throw new System.NotSupportedException();
    }

    public bool SetPrivateGuild(bool isPrivateGuild)
    {
        throw new System.NotSupportedException();
    }

    public List<vGuildRanking> GetGuildRankings(int offset, int count, bool passed)
    {
        throw new System.NotSupportedException();
    }

    public vGuildRankingInfo GetGuildRankingInfo(int guildId)
    {
        throw new System.NotSupportedException();
    }

    public string GuildRename(string name)
    {
        return string.Empty;
    }
    #endregion

    #region InventoryRpc
    /// <summary>
    /// Returns a default vt_Player and leaves the configured inventory unchanged.
    /// </summary>
    public vt_Player BuyInventory()
    {
        return new vt_Player();
    }

    public AccountInventoryResult GetInventoryAccountItems()
    {
        var result = new AccountInventoryResult();
        return result;
    }

    /// <summary>
    /// Returns all of Me's items together with a one-element costume list holding the selected
    /// costume.
    /// </summary>
    public InventoryResult GetInventoryItem()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var result = new InventoryResult();
        result.ItemList = c.Me.ListPlayerItem;
        result.PlayerCostume = new System.Collections.Generic.List<vt_PlayerCostume>();
        result.PlayerCostume.Add(c.Me.SelectedPlayerCostume);
        var pl = l_Character.List.Find(e => e.Level == c.Me.SelectedPlayer.Level);

        return result;
    }

    /// <summary>
    /// Same shape as GetInventoryItem but built from Me.ListEquippedPlayerItem.
    /// </summary>
    public InventoryResult GetEquippedItem()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var result = new InventoryResult();
        result.ItemList = c.Me.ListEquippedPlayerItem;
        result.PlayerCostume = new System.Collections.Generic.List<vt_PlayerCostume>();
        result.PlayerCostume.Add(c.Me.SelectedPlayerCostume);
        var pl = l_Character.List.Find(e => e.Level == c.Me.SelectedPlayer.Level);
        return result;
    }

    /// <summary>
    /// Sale proceeds depend on the item's SellCoinType. For example, with SellCoinCount 50:
    /// FreeCash adds 50 to the player's FreeMarketPoint, Goldbar adds 50 to the config account's
    /// Cash, and Gold adds 50 to the player's Gold. Any other coin type changes no currency. The
    /// player is found in Cache.Me by Cache.Me.Account.LastPlayerId, while the item list and Cash
    /// come from OfflineProxyConfig.
    /// </summary>
    public SellResult SellItem(long itemuiid)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        // RemoveFirst is given the ItemUiid predicate, and its return value is used as the sold
        // item.
        var item = c.Me.ListPlayerItem.RemoveFirst(x => x.ItemUiid == itemuiid);

        var playerIdx = Cache.Me.Account.LastPlayerId;
        var me = Cache.Me.ListPlayer.Find(x => x.PlayerId == playerIdx);

        if (item.Item.SellCoinType == ItemSubCategory.FreeCash)
        {
            me.FreeMarketPoint += item.Item.SellCoinCount;
        }
        else if (item.Item.SellCoinType == ItemSubCategory.Goldbar)
        {
            c.Me.Account.Cash += item.Item.SellCoinCount;
        }
        else if (item.Item.SellCoinType == ItemSubCategory.Gold)
        {
            me.Gold += item.Item.SellCoinCount;
        }
        // Only the account is filled in, so callers see the updated Cash but no player or item
        // data.
        var result = new SellResult()
        {
            Account = c.Me.Account,
        };
        return result;
    }

    public SellResult SellMaterialItem(int itemid)
    {
        var result = new SellResult();
        return result;
    }

    public SellResult SellItemList(List<long> ItemList)
    {
        var result = new SellResult();
        return result;
    }

    /// <summary>
    /// Enumerable.First throws InvalidOperationException when no item in Me.ListPlayerItem has this
    /// uiid. The selected costume object is passed to vt_PlayerCostume.Equip and then returned.
    /// </summary>
    public EquipResult Equip(long itemuiid)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var item = c.Me.ListPlayerItem.First(x => x.ItemUiid == itemuiid);
        var costume = c.Me.SelectedPlayerCostume;
        vt_PlayerCostume.Equip(costume, item);

        var pl = l_Character.List.Find(e => e.Level == c.Me.SelectedPlayer.Level);

        return new EquipResult()
        {
            PlayerCostume = costume,
        };
    }

    /// <summary>
    /// Enumerable.First throws InvalidOperationException when the uiid is not in Me.ListPlayerItem.
    /// The result carries the selected costume.
    /// </summary>
    public EquipResult UnEquip(long itemuiid)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var item = c.Me.ListPlayerItem.First(x => x.ItemUiid == itemuiid);
        var costume = c.Me.SelectedPlayerCostume;

        var result = new EquipResult();

        var pl = l_Character.List.Find(e => e.Level == c.Me.SelectedPlayer.Level);

        result.PlayerCostume = costume;
        return result;
    }

    public EquipResult EquipActionItem(long itemuiid, EquipSlotType slotType)
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Finds the player by the LastPlayerId that SelectPlayer stores. List.Find yields null when no
    /// player matches, and result.Player is then null. Both charge start times are reported as 0.
    /// </summary>
    public StartChargeTime GetStartChargeTime()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;

        var result = new StartChargeTime();

        var p = c.Me.ListPlayer.Find(x => x.PlayerId == c.Me.Account.LastPlayerId);
        result.Player = p;

        result.StartTimeForChargeHonor = 0;
        result.StartTimeForChargeGoldenArrow = 0;

        return result;
    }

    public vt_Account IncreaseInventorySlot(ItemSubCategory coinType)
    {
        return null;
    }

    public vt_PlayerItem SetItemLock(long itemUiid, bool isLock)
    {
        return new vt_PlayerItem();
    }

    public vt_Player SetCostumeLook(bool helmet, bool chest, bool arms, bool boots)
    {
        return new vt_Player();
    }

    public void HideNewMark(List<long> items)
    {
    }

    /// <summary>
    /// The time-box calls return null, and StartTimeBox does nothing.
    /// </summary>
    public InventoryResult GetTutorialItems(List<vt_PlayerItem> tutorialItemList)
    {
        return null;
    }

    public GetTimeBoxResult GetTimeBoxes()
    {
        return null;
    }

    public List<vt_PlayerItem> OpenTimeBox(long itemuiid)
    {
        return null;
    }

    public void StartTimeBox(long itemuiid)
    {
    }

    public List<vt_PlayerItem> ChangeTimeBox(long itemuiid)
    {
        return null;
    }

    public List<vt_PlayerItem> ShowAdTimeBox(long itemuiid)
    {
        return null;
    }
    #endregion

    #region MailRpc

    public void SendGift(long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType)
    {
    }

    /// <summary>
    /// Pages through Me.ListMail, and end is a count, not an index. With 10 mails, offset 8 and
    /// count 5: 10 &gt; 8, end = min(2, 5) = 2, GetRange(8, 2). With offset 10 or more, an empty
    /// list is returned. A negative offset or count makes GetRange throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<vt_Mail> GetMails(int offset, int count)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        List<vt_Mail> mailList = new List<vt_Mail>();
        if (c.Me.ListMail.Count <= offset)
            return mailList;

        int end = System.Math.Min(c.Me.ListMail.Count - offset, count);
        mailList = c.Me.ListMail.GetRange(offset, end);

        return mailList;
    }

    public List<vt_Gift> GetGifts(int offset, int count)
    {
        return new System.Collections.Generic.List<vt_Gift>();
    }

    /// <summary>
    /// Marks the first mail with this id as read by setting ReadFlag to 1. An unknown id is
    /// ignored.
    /// </summary>
    public void ReadMail(long mailid)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var mail = c.Me.ListMail.Find(x => x.MailId == mailid);
        if (mail == null)
            return;

        mail.ReadFlag = 1;
    }

    public void WriteMail(long targetId, long targetPlayerId, string title, string contents)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
    }

    public void WriteMail2(string name, string title, string contents)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
    }

    /// <summary>
    /// Removes the first mail with the matching id. An unknown id is ignored.
    /// </summary>
    public void DeleteMail(long mailId)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var mail = c.Me.ListMail.Find(x => x.MailId == mailId);
        if (mail == null)
            return;
        c.Me.ListMail.Remove(mail);

    }

    /// <summary>
    /// Deletes the mail but returns an empty list, so no gift items are added to the inventory.
    /// </summary>
    public List<vt_PlayerItem> ReceiveGift(long mailid)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var result = new List<vt_PlayerItem>();
        var mail = c.Me.ListMail.Find(x => x.MailId == mailid);
        if (mail == null)
            return result;
        c.Me.ListMail.Remove(mail);

        return result;
    }

    /// <summary>
    /// Echoes the nickname back in a new vt_Player, so every name appears to exist.
    /// </summary>
    public vt_Player CheckUser(string nickName)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        return new vt_Player() { PlayerName = nickName };
    }

    /// <summary>
    /// tabKind and onlyRead are ignored. Every mail with ReadFlag above 0 is removed from
    /// Me.ListMail.
    /// </summary>
    public void DeleteMultiMails(int tabKind, bool onlyRead)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        List<vt_Mail> List = c.Me.ListMail.FindAll(x => x.ReadFlag > 0);

        c.Me.ListMail.RemoveAll(x => x.ReadFlag > 0);
    }

    public List<vt_PlayerItem> ReceiveAllGifts()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var result = new List<vt_PlayerItem>();
        return result;
    }
    #endregion

    #region PvEMatchRpc

    /// <summary>
    /// Builds the local player's match entry from Me. The profile is taken from
    /// Room.BattlePlayerList[0], so that list needs at least one element, or indexing throws.
    /// </summary>
    static MatchUserInfo CreateMyMatchInfo()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;

        var me = c.Me;
        var info = new MatchUserInfo()
        {
            player = me.SelectedPlayer,
            costume = me.SelectedPlayerCostume,
            playerLook = vt_PlayerCostume.GetPlayerLook(me.SelectedPlayerCostume, me.ListPlayerItem, me.SelectedPlayer),
            profile = c.Room.BattlePlayerList[0].profile,
        };
        return info;
    }

    /// <summary>
    /// Builds the opponent's match entry from Enemy, with the profile also read from
    /// Room.BattlePlayerList[0].
    /// </summary>
    static MatchUserInfo CreateOtherMatchInfo()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var other = c.Enemy;
        var info = new MatchUserInfo()
        {
            player = other.SelectedPlayer,
            costume = other.SelectedPlayerCostume,
            playerLook = vt_PlayerCostume.GetPlayerLook(c.Enemy.SelectedPlayerCostume, c.Enemy.ListPlayerItem, c.Enemy.SelectedPlayer),
            profile = c.Room.BattlePlayerList[0].profile,
        };
        return info;
    }

    /// <summary>
    /// Two-element list with the local player at index 0 and the opponent at index 1. It is used
    /// for joined rooms and the PvP complete notification.
    /// </summary>
    static List<MatchUserInfo> CreateMatchUserListForJoin()
    {
        var me = CreateMyMatchInfo();
        var other = CreateOtherMatchInfo();
        var list = new List<MatchUserInfo>() { me, other };
        return list;
    }

    /// <summary>
    /// Public static copy of CreateMatchUserListForJoin that other code can call without an
    /// instance.
    /// </summary>
    public static List<MatchUserInfo> TutorialCreateMatchUserListForJoin()
    {
        var me = CreateMyMatchInfo();
        var other = CreateOtherMatchInfo();
        var list = new List<MatchUserInfo>() { me, other };
        return list;
    }

    /// <summary>
    /// Single-element list holding only the local player, used when the local player creates a
    /// room.
    /// </summary>
    static List<MatchUserInfo> CreateMatchUserListForCreate()
    {
        var info = CreateMyMatchInfo();
        var list = new List<MatchUserInfo>() { info };
        return list;
    }

    public static List<MatchUserInfo> TutorialCreateMatchUserListForCreate()
    {
        var info = CreateMyMatchInfo();
        var list = new List<MatchUserInfo>() { info };
        return list;
    }

    /// <summary>
    /// Room 0 keeped by the local player's selected name, with the caller's mode id and only the
    /// local player listed.
    /// </summary>
    static MatchRoomInfo CreateMyMatchRoomInfo(int modeID)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var me = c.Me;
        var info = new MatchRoomInfo
        {
            Room = new ReadyRoomInfo
            {
                roomIndex = 0,
                keeperName = me.SelectedPlayer.PlayerName,
                modeIndex = modeID,
            },
            UserList = CreateMatchUserListForCreate(),
        };
        return info;
    }

    /// <summary>
    /// Room 0 keeped by the opponent, listing both players.
    /// </summary>
    static MatchRoomInfo CreateOtherMatchRoomInfo(int modeID)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var other = c.Enemy;
        var info = new MatchRoomInfo
        {
            Room = new ReadyRoomInfo
            {
                roomIndex = 0,
                keeperName = other.SelectedPlayer.PlayerName,
                modeIndex = modeID,
            },
            UserList = CreateMatchUserListForJoin(),
        };
        return info;
    }

    /// <summary>
    /// Every simulated match start reports this same localhost endpoint, with port 20100 and Gsk 0.
    /// </summary>
    GameRoomConnectionInfo CreateGameRoomConnectionInfo()
    {
        return new GameRoomConnectionInfo()
        {
            Ip = "localhost",
            Port = 20100,
            Gsk = 0,
        };
    }

    public static GameRoomConnectionInfo TutorialCreateGameRoomConnectionInfo()
    {
        var info = new GameRoomConnectionInfo()
        {
            Ip = "localhost",
            Port = 20100,
            Gsk = 0,
        };
        return info;
    }

    /// <summary>
    /// Sends a quit notification carrying the opponent's account id, as if the opponent had left
    /// the PvE room.
    /// </summary>
    void TestQuit()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var me = c.Me;
        var other = c.Enemy;

        Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchUserQuitNoti(other.Account.AccountId);
    }

    #endregion

    #region PvERoomRpc

    /// <summary>
    /// Records the type and mode for PvEMatchReady. PvERaidBoss and every other type return a room
    /// listing only the local player. Only the raid boss branch also simulates an opponent.
    /// </summary>
    MatchRoomInfo PvERoomRpc.Iface.PvEMatchCreate(MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList)
    {
        lastMatchType = matchType;
        lastModeId = modeID;
        if (matchType == MatchType.PvERaidBoss)
        {
            var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
            var me = c.Me;
            var other = c.Enemy;

            var matchInfo = CreateMyMatchRoomInfo(modeID);
            var otherMatchInfo = CreateOtherMatchInfo();
            // The raid boss sequence: after a delay of 2, a join notification for the opponent
            // fires. Only inside that callback is the second delay of 2 scheduled for the
            // opponent's ready notification, so ready always follows join. timerData tracks
            // whichever step is pending.
            timerData = Singleton<TimeScheduler>.I.AddSchedule(2, new System.Action(() =>
            {
                timerData = null;
                Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchUserJoinNoti(otherMatchInfo);

                timerData = Singleton<TimeScheduler>.I.AddSchedule(2, new System.Action(() =>
                {
                    timerData = null;
                    Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchUserReadyNoti(other.Account.AccountId);
                }
                ));
            }
            ));
            return matchInfo;
        }
        else if (matchType == MatchType.PvE)
        {
            return CreateMyMatchRoomInfo(modeID);
        }
        else
        {
            return CreateMyMatchRoomInfo(modeID);
        }
    }

    /// <summary>
    /// Looks the room up in the same list the client was shown, through an interface cast because
    /// PvEMatchRoomList is an explicit implementation. Room ids are list indexes, so with 3 stages
    /// the valid ids are 0, 1 and 2. The room fields read below need a match to be found.
    /// </summary>
    MatchRoomInfo PvERoomRpc.Iface.PvEMatchJoin(long matchRoomID, int modeID)
    {
        var list = ((PvERoomRpc.Iface)this).PvEMatchRoomList(modeID);
        var roomInfo = list.Find(x => x.RoomId == matchRoomID);

        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var me = c.Me;
        var other = c.Enemy;


        var matchInfo = new MatchRoomInfo()
        {
            Room = new ReadyRoomInfo
            {
                roomIndex = (int)roomInfo.RoomId,
                keeperName = roomInfo.SummonerName,
                modeIndex = roomInfo.ModeId,
            },
            UserList = CreateMatchUserListForJoin(),
        };

        // After joining, the opponent's ready notification is scheduled with a delay of 2.
        timerData = Singleton<TimeScheduler>.I.AddSchedule(2, new System.Action(() =>
         {
             timerData = null;
             Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchUserReadyNoti(other.Account.AccountId);
         }
         ));

        return matchInfo;
    }

    /// <summary>
    /// Produces one room per entry of l_Stage.List: RoomId is the index, ModeId is that stage's Id,
    /// and the keeper is the opponent's selected player. raidId does not filter the list.
    /// </summary>
    List<PvERoomInfo> PvERoomRpc.Iface.PvEMatchRoomList(int raidId)
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var me = c.Me;
        var other = c.Enemy;

        var arena = l_Stage.List;
        var list = new List<PvERoomInfo>();
        for (int i = 0; i < arena.Count; ++i)
        {
            var a = arena[i];

            var info = new PvERoomInfo
            {
                RoomId = i,
                Group = SummonerGroup.Random,
                SummonerName = other.SelectedPlayer.PlayerName,
                ModeId = a.Id,
            };
            list.Add(info);
        }
        return list;
    }

    void PvERoomRpc.Iface.PvEMatchQuit()
    {
    }

    /// <summary>
    /// Continues the sequence chosen by the last PvEMatchCreate. For PvERaidBoss, the opponent's
    /// ready notification comes after 2 and then, scheduled inside that callback, the start
    /// notification after another 2. For PvE, the start notification comes after a delay of 1.
    /// Other match types schedule nothing.
    /// </summary>
    void PvERoomRpc.Iface.PvEMatchReady()
    {
        if (lastMatchType == MatchType.PvERaidBoss)
        {
            var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
            var me = c.Me;
            var other = c.Enemy;
            timerData = Singleton<TimeScheduler>.I.AddSchedule(2, new System.Action(() =>
             {
                 timerData = null;
                 Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchUserReadyNoti(other.Account.AccountId);

                 timerData = Singleton<TimeScheduler>.I.AddSchedule(2, new System.Action(() =>
                   {
                       timerData = null;
                       Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchStartNoti(CreateGameRoomConnectionInfo());
                   }
                 ));
             }
             ));
        }
        else if (lastMatchType == MatchType.PvE)
        {
            timerData = Singleton<TimeScheduler>.I.AddSchedule(1, new System.Action(() =>
             {
                 timerData = null;
                 Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchStartNoti(CreateGameRoomConnectionInfo());
             }
             ));
        }
    }

    /// <summary>
    /// Echoes an unready notification for the local player's account after a delay of 1.
    /// </summary>
    void PvERoomRpc.Iface.PvEMatchReadyCancel()
    {
        var c = UnitySingletonPersistent<OfflineProxyConfig>.I;
        var me = c.Me;
        var other = c.Enemy;
        timerData = Singleton<TimeScheduler>.I.AddSchedule(1, new System.Action(() =>
         {
             timerData = null;
             Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchUserUnReadyNoti(me.Account.AccountId);
         }
         ));

    }

    /// <summary>
    /// Schedules the start notification with the localhost connection info after a delay of 1. This
    /// callback does not set timerData to null.
    /// </summary>
    void PvERoomRpc.Iface.PvEMatchStart()
    {
        timerData = Singleton<TimeScheduler>.I.AddSchedule(1, new System.Action(() =>
        {
            Singleton<Rpc>.I.PvERoomNotiRpc.PvEMatchStartNoti(CreateGameRoomConnectionInfo());
        }
        ));
    }
    #endregion

    #region XignCodeRpc
    /// <summary>
    /// The XignCode calls return an empty seed and report every cookie as invalid.
    /// </summary>
    string XignCodeRpc.Iface.GetXigncodeCookieEncSeed()
    {
        return string.Empty;
    }

    bool XignCodeRpc.Iface.IsValidXigncodeCookieFastWithDecSeed(string cookie)
    {
        return false;
    }
    #endregion

    #region QuestRpc
    /// <summary>
    /// Quest calls do nothing or return empty or default objects.
    /// </summary>
    public void QuestAction(int code, int count)
    {
    }

    public List<vv_Quest> GetQuests()
    {
        return new List<vv_Quest>();
    }

    public vt_Account QuestCompensate(int questId)
    {
        return new vt_Account();
    }
    #endregion

    #region ShopRpc
    /// <summary>
    /// Shop and skill-page calls return default results without changing the configured account.
    /// TableRefresh throws NotSupportedException.
    /// </summary>
    public ShopResult Buy(int shopItemId)
    {
        var result = new ShopResult();
        return result;
    }

    public List<vt_PlayerFreeGacha> GetFreeGachaList()
    {
        return new List<vt_PlayerFreeGacha>();
    }

    public ShopDisplayResult ProductDisplays()
    {
        return new ShopDisplayResult();
    }

    public void TableApproach(int TabId)
    {
    }

    public ShopTable TableRefresh(int TabId)
    {
        throw new System.NotSupportedException();
    }

    public bool HaveNotBought(int tabID, int startDate, bool isTabDetected)
    {
        return false;
    }

    public SaveSkillPageResult SaveSkillStatPage(int pageIndex, SkillPage page)
    {
        return new SaveSkillPageResult();
    }

    public void SelectSkillStatPage(int pageIndex)
    {
    }


    public BuySkillPageResult BuySkillStatPage()
    {
        return new BuySkillPageResult();
    }

    public SkillBook EnterSkillStatPage()
    {
        return new SkillBook();
    }

    public void SaveSkillStat(int pageIndex, vt_StatOption skill)
    {
    }

    public void SetUsableSkillStat(int pageIndex, vt_StatOption skill)
    {
    }

    public void ClearSkillStatPage(int pageIndex)
    {
    }
    #endregion

    #region SkillStatRpc

    /// <summary>
    /// Account linking queries report that no linked id exists, LinkWithOtp reports success, and
    /// the link actions are no-ops.
    /// </summary>
    public void ConnectIOSGameCenterToAccount(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite)
    {
    }

    public bool FindIOSGameCenterId(string gameCenterId)
    {
        return false;
    }

    public bool IsExistFacebookLinking(string facebookId)
    {
        return false;
    }

    public void CreateFacebookLinking(string facebookId, string facebookToken, long accountId)
    {
    }

    public OtpInfo GetOtpLinking()
    {
        return new OtpInfo();
    }

    public void LinkWithFacebook(string idpId, PlatformType platformType, string facebookId, string facebookToken)
    {
    }

    public bool LinkWithOtp(string idpId, PlatformType platformType, string Otp)
    {
        return true;
    }

    public void ConnectChinaToAccount(string authCode, bool isOverwrite)
    {
    }

    public bool IsExistChinaId(string authCode)
    {
        return false;
    }

    public SkillPage GetSkillPage()
    {
        return new SkillPage();
    }

    public void SaveSkillStat(vt_StatOption _option)
    {
    }

    /// <summary>
    /// Survival rent gear and detail queries return default-constructed objects whatever set number
    /// is given.
    /// </summary>
    public vSurvivalRentGearInfo GetRentGearInfo()
    {
        return new vSurvivalRentGearInfo();
    }

    public vSurvivalRentGearInfo SetCurRentGearSet(int _setNo)
    {
        return new vSurvivalRentGearInfo();
    }

    public vSurvivalRentGearInfo BuyRentGearSet(int _setNo)
    {
        return new vSurvivalRentGearInfo();
    }

    public void RecvReward(long rewardId)
    {
    }

    public vSurvivalDetailInfo GetDetailPage()
    {
        return new vSurvivalDetailInfo();
    }

    /// <summary>
    /// The page-less skill stat overloads throw NotSupportedException, unlike their page-indexed
    /// counterparts in the Shop region.
    /// </summary>
    public SaveSkillPageResult SaveSkillStatPage(SkillPage page)
    {
        throw new System.NotSupportedException();
    }

    public void SetUsableSkillStat(vt_StatOption skill)
    {
        throw new System.NotSupportedException();
    }

    public void ClearSkillStatPage()
    {
        throw new System.NotSupportedException();
    }
    #endregion

    #region SurvivalLobbyRpc

    /// <summary>
    /// Survival match and reward calls throw, except MatchRequestCancel, which does nothing.
    /// </summary>
    public void RecvReward(int type, int rewardId)
    {
        throw new System.NotSupportedException();
    }

    public vSurviveWeekLimitInfo GetWeekLimitInfo()
    {
        throw new System.NotSupportedException();
    }

    public void MatchRequest(List<int> consumableItems)
    {
        throw new System.NotSupportedException();
    }

    public void MatchRequestCancel()
    {
    }


    public void MatchPracticeRequest(long a_txid, int a_version, MatchUserInfo enemy)
    {
        throw new System.NotSupportedException();
    }

    public vSurviveRewardPage BuySurvivalAlterReweardOpen(SurviveRewardType _rType)
    {
        throw new System.NotSupportedException();
    }
    #endregion

    #region PvPMatchRpc
    /// <summary>
    /// Sends the match-complete notification at once with both players. After a delay of 3, it
    /// sends either a cancel notification for the opponent or the start notification, depending on
    /// the config's MatchShouldBeCanceled.
    /// </summary>
    void SendPvPMatchCompleteNoti()
    {
        Singleton<Rpc>.I.PvPMatchNotiRpc.PvPMatchCompleteNoti(CreateMatchUserListForJoin(), 1, 1, 1, null, FLRandom.Instance.Next());

        timerData = Singleton<TimeScheduler>.I.AddSchedule(3, new System.Action(() =>
        {
            timerData = null;
            // The flag is read when the callback fires, not when it is scheduled, so changing it
            // during the delay changes the outcome.
            if (UnitySingletonPersistent<OfflineProxyConfig>.I.MatchShouldBeCanceled)
            {
                Singleton<Rpc>.I.PvPMatchNotiRpc.PvPMatchCancelNoti(UnitySingletonPersistent<OfflineProxyConfig>.I.Enemy.Account.AccountId);
            }
            else
            {
                Singleton<Rpc>.I.PvPMatchNotiRpc.PvPMatchStartNoti(CreateGameRoomConnectionInfo());
            }
        }
        ));
    }

    /// <summary>
    /// buffList is ignored. After a delay of 3, the matching room form is shown and
    /// SendPvPMatchCompleteNoti starts its own delay of 3. The start or cancel notification
    /// therefore comes two delays after the request.
    /// </summary>
    public void PvPMatchRequest(System.Collections.Generic.List<int> buffList)
    {
        timerData = Singleton<TimeScheduler>.I.AddSchedule(3, new System.Action(() =>
        {
            timerData = null;
            UIManager.BaseScene.ShowFormType(EFormType.PVPMatchingRoomForm, false);

            SendPvPMatchCompleteNoti();
        }
        ));
    }

    /// <summary>
    /// Removes whichever entry timerData currently references. In the first phase that is the
    /// request's timer, and after the complete notification it is the start/cancel timer. Because
    /// PvE calls share the field, it may also be a PvE entry. True is returned in every case,
    /// including when nothing is pending.
    /// </summary>
    public bool PvPMatchRequestCancel()
    {
        if (timerData != null)
        {
            Singleton<TimeScheduler>.I.RemoveSchedule(timerData);
        }
        return true;
    }

    /// <summary>
    /// Practice matches are not simulated, and the call returns without doing anything.
    /// </summary>
    public void PvPMatchPracticeRequest(long a_txid, int a_version, MatchUserInfo enemy)
    {
    }


    #endregion
}
