// Stands in for the game's lobby server: its services, the game's generated processors over the game's offline lobby (LobbyOfflineProxy) with what the start needs answered from the lobby's state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Thrift.Protocol;

namespace GameServer
{
    public partial class Server
    {
        partial void RegisterServices(TMultiplexedProcessor processor)
        {
            LobbyService service = LobbyService.Create(Lobby, () => lobby.Sessions);
            processor.RegisterProcessor(typeof(AchievementRpc).Name, new AchievementRpc.Processor(service));
            processor.RegisterProcessor(typeof(ArenaRPC).Name, new ArenaRPC.Processor(service));
            processor.RegisterProcessor(typeof(AttendanceRpc).Name, new AttendanceRpc.Processor(service));
            processor.RegisterProcessor(typeof(AuthRPC).Name, new AuthRPC.Processor(service));
            processor.RegisterProcessor(typeof(BattlePVESingleRPC).Name, new BattlePVESingleRPC.Processor(service));
            processor.RegisterProcessor(typeof(CharacterRpc).Name, new CharacterRpc.Processor(service));
            processor.RegisterProcessor(typeof(ChatRpc).Name, new ChatRpc.Processor(service));
            processor.RegisterProcessor(typeof(EventAchievementRpc).Name, new EventAchievementRpc.Processor(service));
            processor.RegisterProcessor(typeof(FriendRpc).Name, new FriendRpc.Processor(service));
            processor.RegisterProcessor(typeof(GuildRpc).Name, new GuildRpc.Processor(service));
            processor.RegisterProcessor(typeof(IapRpc).Name, new IapRpc.Processor(service));
            processor.RegisterProcessor(typeof(InventoryRpc).Name, new InventoryRpc.Processor(service));
            processor.RegisterProcessor(typeof(MailRpc).Name, new MailRpc.Processor(service));
            processor.RegisterProcessor(typeof(PvERoomRpc).Name, new PvERoomRpc.Processor(service));
            processor.RegisterProcessor(typeof(PvPMatchRpc).Name, new PvPMatchRpc.Processor(service));
            processor.RegisterProcessor(typeof(QuestRpc).Name, new QuestRpc.Processor(service));
            processor.RegisterProcessor(typeof(ShopRpc).Name, new ShopRpc.Processor(service));
            processor.RegisterProcessor(typeof(SkillStatRpc).Name, new SkillStatRpc.Processor(service));
            processor.RegisterProcessor(typeof(SocialRpc).Name, new SocialRpc.Processor(service));
            processor.RegisterProcessor(typeof(SurvivalLobbyRpc).Name, new SurvivalLobbyRpc.Processor(service));
            processor.RegisterProcessor(typeof(XignCodeRpc).Name, new XignCodeRpc.Processor(service));
            RegisterPvpServices(processor, service);
        }
    }

    /// <summary>
    /// The game's offline lobby answers what it answers on its own (empty lists, fixed values); the
    /// members here, which re-implement the services' interfaces, answer from the lobby's state for
    /// the caller's connection (LobbySession.Current).
    /// </summary>
    public partial class LobbyService : LobbyOfflineProxy, AuthRPC.Iface, InventoryRpc.Iface, ChatRpc.Iface, ArenaRPC.Iface,
        EventAchievementRpc.Iface, CharacterRpc.Iface, IapRpc.Iface
    {
        const string AuthNotiService = "AuthNotiRPC";

        Lobby lobby;
        Func<IEnumerable<LobbySession>> sessions;
        Random random;
        long lastTransactionId;

        /// <summary>
        /// Made without running the offline lobby's constructor, which sets up the client's own
        /// notification clients: this server is the other end and pushes over the connection.
        /// </summary>
        public static LobbyService Create(Lobby lobby, Func<IEnumerable<LobbySession>> sessions)
        {
            var service = (LobbyService)FormatterServices.GetUninitializedObject(typeof(LobbyService));
            service.lobby = lobby;
            service.sessions = sessions;
            service.random = new Random();
            return service;
        }

        static LobbySession Session
        {
            get { return LobbySession.Current; }
        }

        /// <summary>The account that signed in on this connection (certificate), joined or not.</summary>
        Lobby.Account Certified(long accountId)
        {
            if (Session.AccountId == 0 || Session.AccountId != accountId)
                throw Lobby.Error(ContentsErrorCode.InvalidAuthorization);
            return lobby.FindAccount(accountId);
        }

        Lobby.Account Joined()
        {
            Lobby.Account account = Session.Joined ? lobby.FindAccount(Session.AccountId) : null;
            if (account == null)
                throw Lobby.Error(ContentsErrorCode.InvalidAuthorization, "not joined");
            return account;
        }

        Lobby.Player Selected()
        {
            Lobby.Account account = Joined();
            if (Session.PlayerId == 0)
                throw Lobby.Error(ContentsErrorCode.MyPlayerInfoUnInitialized, "no player selected");
            return lobby.FindPlayer(account, Session.PlayerId);
        }

        // ---- AuthRPC

        public new vCertificate GuestAuthenticate(string uid, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            Lobby.Account account = lobby.SignIn("Guest", uid, language, country);
            Session.AccountId = account.Row.AccountId;
            Session.Joined = false;
            Session.PlayerId = 0;
            return new vCertificate { AccountId = account.Row.AccountId, Token = account.Token };
        }

        // A platform's token cannot be checked with the platform from here: those sign-ins are refused.
        public new vCertificate FacebookAuthenticate(string facebookId, string facebookToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            throw Lobby.Error(ContentsErrorCode.FacebookConnectFailed);
        }

        public new vCertificate GooglePlayAuthenticate(string googleId, string googleToken, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            throw Lobby.Error(ContentsErrorCode.GoogleConnectFailed);
        }

        public new vCertificate IOSGameCenterAuthenticate(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            throw Lobby.Error(ContentsErrorCode.GameCenterConnectFailed);
        }

        public new vCertificate KakaoAuthenticate(string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            throw Lobby.Error(ContentsErrorCode.InvalidAuthorization);
        }

        public new vCertificate IdpAuthenticateWithKakao(string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            throw Lobby.Error(ContentsErrorCode.InvalidAuthorization);
        }

        public new vCertificate ChinaAuthenticate(string id, string serverid, string authtoken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
        {
            throw Lobby.Error(ContentsErrorCode.InvalidAuthorization);
        }

        public new vCertChina ChinaAuthenticateEx(string id, string serverid, string authtoken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver, string bundleid)
        {
            throw Lobby.Error(ContentsErrorCode.InvalidAuthorization);
        }

        public new bool IsWithdrawalUser(long accountId)
        {
            return Certified(accountId).WithdrawalRequested;
        }

        public new void Withdraw(long accountId)
        {
            Certified(accountId).WithdrawalRequested = true;
        }

        public new void CacelWithdrawal(long accountId)
        {
            Certified(accountId).WithdrawalRequested = false;
        }

        public new vJoin Join(long accountId, string deviceId, string token, string country, long timestamp, string language)
        {
            Lobby.Account account = lobby.Authorized(accountId, token);
            if (account.WithdrawalRequested)
                throw Lobby.Error(ContentsErrorCode.InvalidAuthorization, "withdrawal requested");
            foreach (LobbySession other in sessions().Where(s => s != Session && s.AccountId == accountId && s.Joined))
            {
                // The same account joined on another connection: that one is told, and its session ends.
                other.Notify(AuthNotiService, p => new AuthNotiRPC.Client(p).Disconnect(ContentsErrorCode.DuplicationAccess));
                other.AccountId = 0;
                other.Joined = false;
                other.PlayerId = 0;
            }
            Session.AccountId = accountId;
            Session.Joined = true;
            Session.PlayerId = 0;
            account.Row.LastLoginDt = DateTime.Now;
            account.Row.Language = language ?? account.Row.Language;
            account.Row.Location = country ?? account.Row.Location;
            return new vJoin
            {
                Account = account.Row,
                Players = account.Players.Select(p => p.Row).ToList(),
                Costumes = account.Players.Select(p => p.Costume).ToList(),
                Items = account.Players.SelectMany(p => p.Items).ToList(),
                Popup = 0,
                Popupparams = new List<string>(),
            };
        }

        public new vRestore Restore(long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver, string bundleid)
        {
            return RestoreEx(accountId, deviceId, token, country, timestamp, language, a_ver);
        }

        /// <summary>A connection made again after a drop takes back the session: joined, with the last selected player.</summary>
        public new vRestore RestoreEx(long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver)
        {
            Lobby.Account account = lobby.Authorized(accountId, token);
            Session.AccountId = accountId;
            Session.Joined = true;
            Session.PlayerId = account.Players.Any(p => p.Row.PlayerId == account.Row.LastPlayerId) ? account.Row.LastPlayerId : 0;
            return new vRestore();
        }

        public new void Leave()
        {
            Session.AccountId = 0;
            Session.Joined = false;
            Session.PlayerId = 0;
        }

        public new vPlayer CreatePlayer(BodyType bodyType, string playerName)
        {
            Lobby.Account account = Joined();
            Lobby.Player player = lobby.CreatePlayer(account, bodyType, playerName);
            // The new player is the account's last, and the session's until another is selected (the client counts its first level at once).
            Session.PlayerId = player.Row.PlayerId;
            return new vPlayer { Player = player.Row, Costume = player.Costume, Items = player.Items.ToList() };
        }

        public new string NameAutoGenerated()
        {
            return lobby.MakeName(Joined().Row.Language, random);
        }

        public new SelectPlayerResult SelectPlayer(long playerId)
        {
            Lobby.Account account = Joined();
            Lobby.Player player = lobby.FindPlayer(account, playerId);
            account.Row.LastPlayerId = playerId;
            player.Row.LastLoginDt = DateTime.Now;
            Session.PlayerId = playerId;
            // Nothing switched off; answers the lobby may keep for a minute before asking again.
            var control = new ControlTower { TimeboxRefreshSec = 60, RankingRefreshSec = 60, ArenaInfoRefreshSec = 60, QuestRefreshSec = 60 };
            return new SelectPlayerResult
            {
                SkillBook = player.SkillBook,
                ControlJson = JsonConvert.SerializeObject(control),
                // No stage cleared yet (PvE progress is not kept).
                LastStage = new BattlePVESingleStage { ChapterId = 0, StageId = 0, ClearRank = 0, ClearCount = 0 },
            };
        }

        public new void FinishedTutorial()
        {
            Joined().Row.IsFinishedTutorial = true;
        }

        public new void FinishedTutorials(TutorialCode code)
        {
            vt_Account row = Joined().Row;
            row.FinishedTutorial |= (int)code;
        }

        public new void SetPushAlarm(bool isPushAlarm, bool allowNight)
        {
            Lobby.Account account = Joined();
            account.PushAlarm = isPushAlarm;
            account.NightPushAlarm = allowNight;
        }

        public new string Coupon(string couponId)
        {
            Joined();
            // No coupons are issued on this server.
            throw Lobby.Error(ContentsErrorCode.InvalidCoupon);
        }

        public new void SetFriendlyMatchReject(bool autoReject)
        {
            Selected().Row.RejectFriendlyMatch = autoReject;
        }

        /// <summary>Renames the selected player for the cash the system variable names.</summary>
        public new string Rename(string name)
        {
            Lobby.Account account = Joined();
            Lobby.Player player = Selected();
            lobby.CheckName(name);
            int cost = lobby.SystemValue(SystemVariable.ChangeCharacterNameCashCount);
            if (account.Row.Cash < cost)
                throw Lobby.Error(ContentsErrorCode.NotEnoughCash);
            account.Row.Cash -= cost;
            player.Row.PlayerName = name;
            return name;
        }

        // ---- InventoryRpc

        public new InventoryResult GetInventoryItem()
        {
            Lobby.Player player = Selected();
            return new InventoryResult { ItemList = player.Items.ToList(), PlayerCostume = new List<vt_PlayerCostume> { player.Costume } };
        }

        public new AccountInventoryResult GetInventoryAccountItems()
        {
            Lobby.Account account = Joined();
            return new AccountInventoryResult
            {
                Players = account.Players.Select(p => p.Row).ToList(),
                Costumes = account.Players.Select(p => p.Costume).ToList(),
                Items = account.Players.SelectMany(p => p.Items).ToList(),
            };
        }

        public new StartChargeTime GetStartChargeTime()
        {
            Lobby.Player player = Selected();
            return new StartChargeTime { Player = player.Row, Account = Joined().Row, StartTimeForChargeHonor = 0, StartTimeForChargeGoldenArrow = 0 };
        }

        public new void HideNewMark(List<long> items)
        {
            foreach (vt_PlayerItem item in Selected().Items.Where(i => items != null && items.Contains(i.ItemUiid)))
                item.IsNew = false;
        }

        // ---- ChatRpc

        /// <summary>Channel 0 asks for any channel: the first one is given.</summary>
        public new int EnterChatChannel(int channelNo)
        {
            Joined();
            Session.ChatChannel = channelNo > 0 ? channelNo : 1;
            return Session.ChatChannel;
        }

        public new void LeaveChatChannel()
        {
            Session.ChatChannel = 0;
        }

        // ---- ArenaRPC

        /// <summary>
        /// The player's arena points and rank among all players (and those of the same country)
        /// by them. The rival ranking's state as GetRivalRankingInfo gives it.
        /// </summary>
        public new vArenaInfo GetArenaInfo()
        {
            Lobby.Player player = Selected();
            return new vArenaInfo
            {
                ArenaPoint = player.ArenaPoint,
                ContinuityWinCount = 0,
                LongestContinuityWinCount = false,
                GlobalRanking = Rank(false),
                LocalRanking = Rank(true),
                MyNationScore = 0,
                RivalRankingInfo = RivalState(player, RivalRanked()),
                PreSeason = false,
                PreSeasonRemainTime = DateTime.Now,
            };
        }

        public new vArenaRankingInfo GetArenaRankingInfo()
        {
            Lobby.Player player = Selected();
            return new vArenaRankingInfo
            {
                GlobalRanking = Rank(false),
                LocalRanking = Rank(true),
                NationRanking = Rank(true),
                GlobalPrevRanking = 0,
                ArenaPrevPoint = 0,
                GlobalAccureRanking = Rank(false),
                ArenaAccurePoint = player.ArenaPoint,
            };
        }

        /// <summary>
        /// While the server's rival ranking runs (PvpState.cs): all its players by arena points, with their
        /// place, and the caller's place and points until its end; otherwise none runs and no one is listed.
        /// </summary>
        public new vRivalRankingInfo GetRivalRankingInfo()
        {
            Lobby.Player player = Selected();
            List<KeyValuePair<Lobby.Player, int>> ranked = RivalRanked();
            return new vRivalRankingInfo
            {
                StateInfo = RivalState(player, ranked),
                RivalRankings = ranked.Select(r => new vRivalRanking { Profile = lobby.Profile(r.Key), Rank = r.Value, TotalArenaPoint = r.Key.ArenaPoint }).ToList(),
            };
        }

        List<KeyValuePair<Lobby.Player, int>> RivalRanked()
        {
            return lobby.RivalRankingRuns ? lobby.Ranked(lobby.AllPlayers, p => p.ArenaPoint) : new List<KeyValuePair<Lobby.Player, int>>();
        }

        vRivalRankingStateInfo RivalState(Lobby.Player player, List<KeyValuePair<Lobby.Player, int>> ranked)
        {
            if (!lobby.RivalRankingRuns)
                return new vRivalRankingStateInfo { State = RivalRankingState.None, CurMyRank = 0, BeforeMyRank = 0, CurMyPoint = 0, RemainTime = DateTime.Now };
            int mine = ranked.Where(r => r.Key == player).Select(r => r.Value).FirstOrDefault();
            return new vRivalRankingStateInfo { State = RivalRankingState.Start, CurMyRank = mine, BeforeMyRank = 0, CurMyPoint = player.ArenaPoint, RemainTime = lobby.RivalRankingEnd };
        }

        int Rank(bool sameCountry)
        {
            Lobby.Account me = Joined();
            int points = Selected().ArenaPoint;
            return 1 + lobby.Accounts.Where(a => !sameCountry || a.Row.Location == me.Row.Location)
                .SelectMany(a => a.Players).Count(p => p.ArenaPoint > points);
        }

        // ---- EventAchievementRpc

        /// <summary>The hot-time buffs that run now (ShopState.cs).</summary>
        public new List<vv_EventElement> GetEventBuffList()
        {
            Joined();
            return lobby.RunningHotTimes();
        }

        // ---- CharacterRpc

        public vt_Player SetCharacterCustomizing(long playerId, int face, int hair)
        {
            Lobby.Player player = lobby.FindPlayer(Joined(), playerId);
            player.Row.Face = face;
            player.Row.Hair = hair;
            return player.Row;
        }

        /// <summary>What is new for the selected player: new items; nothing else is kept here that could be.</summary>
        public UINew GetUINew()
        {
            Lobby.Player player = Selected();
            var news = new UINew
            {
                Inventory = player.Items.Any(i => i.IsNew),
                ServerTime = DateTime.Now,
                ShopSignBoard = "",
            };
            AddAttendanceNews(news, null);
            AddMailNews(news, null);
            return news;
        }

        /// <summary>The same, pushed to the connection as AuthNotiRPC.OnUINew.</summary>
        public void GetUINewEx()
        {
            UINew news = GetUINew();
            var ex = new UINewEx
            {
                BasicSetFlags = (int)EUINewBasic.Inventory,
                BasicBoolValue = news.Inventory ? (int)EUINewBasic.Inventory : 0,
                ExtraSetFlags = (int)EUINewExtra.ServerTime,
                ServerTime = news.ServerTime,
            };
            AddAttendanceNews(null, ex);
            AddMailNews(null, ex);
            Session.Notify(AuthNotiService, p => new AuthNotiRPC.Client(p).OnUINew(ex));
        }

        public vCharacterDetailInfo GetCharacterDetailInfo(long playerId, bool a_bot)
        {
            return CharacterDetail(playerId, a_bot);
        }

        public List<BattleStatisticsInfo> GetBattleStatisticsInfo(long playerId)
        {
            return BattleStatistics(playerId);
        }

        public void SetExtraAction(int action, int value)
        {
            Selected().ExtraActions[action] = value;
        }

        /// <summary>The hits of the selected player's last match that ended.</summary>
        public LastBattleStatisticsInfo GetLastBattleDetailInfo()
        {
            return new LastBattleStatisticsInfo { Logs = Selected().LastBattleLogs };
        }

        // ---- IapRpc: purchases are never confirmed (no store can be asked whether they were paid).

        public long IssueTransactionID(long accountId, long playerId, string marketCode, int productId, string marketProductId)
        {
            Certified(accountId);
            return ++lastTransactionId;
        }

        public ShopResult ConfirmTransaction(Receipt receipt)
        {
            Joined();
            throw Lobby.Error(ContentsErrorCode.IapNotVerifiedReceipt);
        }

        public string CalcPaywallSig(string key, string sig)
        {
            throw Lobby.Error(ContentsErrorCode.IapPaymentwallFail);
        }

        public ShopResult QueryThirdPartyIap(long tid)
        {
            Joined();
            throw Lobby.Error(ContentsErrorCode.IapNotVerifiedReceipt);
        }

        public IapMaterial IssueIapMaterial(string marketCode, int productId, string marketProductId)
        {
            Selected();
            return new IapMaterial { Tid = ++lastTransactionId, ExtraData = "" };
        }

        public IapMaterial IssueIapMaterialEx(string marketCode, int productId, string marketProductId, string authToken)
        {
            return IssueIapMaterial(marketCode, productId, marketProductId);
        }
    }
}
