// Stands in for the game's lobby server: the arena's calls (entry, daily and season rewards, rankings), stealing from a rival.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Thrift.Protocol;

namespace GameServer
{
    public partial class Server
    {
        partial void RegisterPvpServices(TMultiplexedProcessor processor, LobbyService service);
        partial void StopPvp();

        /// <summary>The battle server, started with the lobby; the matches name it to the players.</summary>
        public BattleServer Battle { get; private set; }

        partial void StopPvp()
        {
            if (Battle != null)
                Battle.Stop();
        }

        partial void RegisterPvpServices(TMultiplexedProcessor processor, LobbyService service)
        {
            Battle = new BattleServer(Lobby);
            Lobby.BattlePort = Battle.Port;
            processor.RegisterProcessor(typeof(ThiefRpc).Name, new ThiefRpc.Processor(service));
            processor.RegisterProcessor(typeof(FriendlyMatchRpc).Name, new FriendlyMatchRpc.Processor(service));
        }
    }

    public partial class LobbyService : ThiefRpc.Iface, PvPMatchRpc.Iface, FriendlyMatchRpc.Iface
    {
        const string PvPMatchNotiService = "PvPMatchNotiRpc";
        const string FriendlyMatchNotiService = "FriendlyMatchNotiRpc";

        /// <summary>Runs an action after a delay under the lobby's lock (after the call that asked for it was answered).</summary>
        void Later(int delayMs, Action action)
        {
            Lobby gate = lobby;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                if (gate.Stopped.WaitOne(delayMs))
                    return;
                lock (gate)
                {
                    try { action(); }
                    catch (Exception e) { Console.WriteLine("[Server] " + e); }
                }
            });
        }

        Lobby.Player PlayerOf(LobbySession session)
        {
            Lobby.Account account = session.Joined ? lobby.FindAccount(session.AccountId) : null;
            return account == null || session.PlayerId == 0 ? null : account.Players.FirstOrDefault(p => p.Row.PlayerId == session.PlayerId);
        }

        LobbySession SessionOf(long playerId)
        {
            return sessions().FirstOrDefault(s => s.Connected && s.Joined && s.PlayerId == playerId);
        }

        bool Busy(LobbySession session)
        {
            return lobby.MatchQueue.Contains(session) || lobby.FriendlyRequests.Any(f => f.Requester == session || f.Requestee == session);
        }

        // ---- PvPMatchRpc

        /// <summary>
        /// A ranked match: with another connection waiting, the two meet; otherwise, after
        /// BotMatchDelayMs still alone, the player meets a bot.
        /// </summary>
        public new void PvPMatchRequest(List<int> buffList)
        {
            Lobby.Player me = Selected();
            LobbySession session = Session;
            if (Busy(session))
                throw Lobby.Error(ContentsErrorCode.MatchAlreadyCompleted, "already matching");
            LobbySession other = lobby.MatchQueue.FirstOrDefault(s => s.Connected && s.AccountId != session.AccountId && PlayerOf(s) != null);
            if (other != null)
            {
                lobby.MatchQueue.Remove(other);
                Lobby.MatchRoom room = lobby.OpenRoom(new[] { lobby.MatchInfo(PlayerOf(other)), lobby.MatchInfo(me) }, false, false, random);
                Later(0, () => StartRoom(room, other, session));
                return;
            }
            lobby.MatchQueue.Add(session);
            Later(lobby.BotMatchDelayMs, () =>
            {
                if (!lobby.MatchQueue.Remove(session) || PlayerOf(session) == null)
                    return;
                Lobby.Player player = PlayerOf(session);
                Lobby.MatchRoom room = lobby.OpenRoom(new[] { lobby.MatchInfo(player), lobby.Bot(player, random) }, false, false, random);
                StartRoom(room, session);
            });
        }

        /// <summary>True when the request still waited (it is taken back); false once matched.</summary>
        public new bool PvPMatchRequestCancel()
        {
            Selected();
            return lobby.MatchQueue.Remove(Session);
        }

        /// <summary>A practice match against the rival of a recorded battle (as the record holds it), played by a bot.</summary>
        public new void PvPMatchPracticeRequest(long a_txid, int a_version, MatchUserInfo enemy)
        {
            Lobby.Player me = Selected();
            if (a_version < 1 || enemy == null || enemy.player == null || enemy.player.PlayerId == 0)
                throw Lobby.Error(ContentsErrorCode.PracticeCannotExe);
            if (Busy(Session))
                throw Lobby.Error(ContentsErrorCode.MatchAlreadyCompleted, "already matching");
            LobbySession session = Session;
            Lobby.MatchRoom room = lobby.OpenRoom(new[] { lobby.MatchInfo(me), lobby.PracticeRival(enemy) }, true, false, random);
            Later(0, () => StartRoom(room, session));
        }

        /// <summary>Each human of the room is told its match (both sides), then, MatchStartDelayMs later, where its battle is.</summary>
        void StartRoom(Lobby.MatchRoom room, params LobbySession[] humans)
        {
            foreach (LobbySession human in humans)
                room.Humans.Add(human.PlayerId);
            var connection = new GameRoomConnectionInfo { Ip = lobby.BattleHost, Port = lobby.BattlePort, Gsk = room.Gsk, RoomNo = room.RoomNo };
            foreach (LobbySession human in humans)
            {
                int startPoint = 1 + room.Users.FindIndex(u => u.player.PlayerId == human.PlayerId);
                human.Notify(PvPMatchNotiService, p => new PvPMatchNotiRpc.Client(p).PvPMatchCompleteNoti(
                    room.Users, room.MapId, 1, startPoint, new List<PvpCountryAffair>(), room.Seed));
            }
            Later(lobby.MatchStartDelayMs, () =>
            {
                foreach (LobbySession human in humans.Where(h => h.Connected))
                    human.Notify(PvPMatchNotiService, p => new PvPMatchNotiRpc.Client(p).PvPMatchStartNoti(connection));
            });
        }

        // ---- FriendlyMatchRpc

        /// <summary>
        /// Asks a player (the first of the list) for a friendly match: the player must be online, not
        /// refusing friendly matches, and neither side matching already; the player is told.
        /// </summary>
        public void FriendlyMatchRequest(List<long> playerIdList, List<int> consumableItems, bool dontThrowBotException)
        {
            Lobby.Player me = Selected();
            long target = playerIdList == null || playerIdList.Count == 0 ? 0 : playerIdList[0];
            Lobby.Player other = lobby.FindAnyPlayer(target);
            if (other == null || other == me)
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchRequestFail, "no player " + target);
            LobbySession otherSession = SessionOf(target);
            if (otherSession == null)
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchOffline);
            if (other.Row.RejectFriendlyMatch)
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchRequestRefuse);
            if (Busy(Session) || Busy(otherSession))
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchAlreadyRequested);
            lobby.FriendlyRequests.Add(new Lobby.FriendlyRequest { Requester = Session, RequesterPlayerId = me.Row.PlayerId, RequesteePlayerId = target, Requestee = otherSession });
            MatchUserInfo requester = lobby.MatchInfo(me);
            otherSession.Notify(FriendlyMatchNotiService, p => new FriendlyMatchNotiRpc.Client(p).FriendlyMatchRequestNoti(requester));
        }

        /// <summary>The requester takes back a request not yet accepted; the player asked is told.</summary>
        public void FriendlyMatchCancel()
        {
            Selected();
            Lobby.FriendlyRequest request = lobby.FriendlyRequests.FirstOrDefault(f => f.Requester == Session);
            if (request == null)
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchRequestFail, "nothing asked");
            if (request.Accepted)
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchAlreadStared);
            lobby.FriendlyRequests.Remove(request);
            if (request.Requestee.Connected)
                request.Requestee.Notify(FriendlyMatchNotiService, p => new FriendlyMatchNotiRpc.Client(p).FriendlyMatchCancelNoti());
        }

        /// <summary>
        /// The player asked accepts: both sides are told (each is sent the other); their match is
        /// fixed, so neither asks again: the room opens for the two at once.
        /// </summary>
        public void FriendlyMatchAccept(long playerIdRequester, List<int> consumableItems)
        {
            Lobby.Player me = Selected();
            Lobby.FriendlyRequest request = lobby.FriendlyRequests.FirstOrDefault(f => f.Requestee == Session && f.RequesterPlayerId == playerIdRequester && !f.Accepted);
            if (request == null || !request.Requester.Connected || PlayerOf(request.Requester) == null)
            {
                if (request != null)
                    lobby.FriendlyRequests.Remove(request);
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchRequestFail, "no request of " + playerIdRequester);
            }
            request.Accepted = true;
            MatchUserInfo requestee = lobby.MatchInfo(me), requester = lobby.MatchInfo(PlayerOf(request.Requester));
            request.Requester.Notify(FriendlyMatchNotiService, p => new FriendlyMatchNotiRpc.Client(p).FriendlyMatchAcceptNoti(requestee));
            LobbySession session = Session;
            lobby.FriendlyRequests.Remove(request);
            Lobby.MatchRoom room = lobby.OpenRoom(new[] { requester, requestee }, false, true, random);
            Later(0, () =>
            {
                session.Notify(FriendlyMatchNotiService, p => new FriendlyMatchNotiRpc.Client(p).FriendlyMatchAcceptNoti(requester));
                StartRoom(room, request.Requester, session);
            });
        }

        /// <summary>The player asked refuses: the requester is told (code 0, a plain refusal).</summary>
        public void FriendlyMatchReject(long playerIdRequester)
        {
            Selected();
            Lobby.FriendlyRequest request = lobby.FriendlyRequests.FirstOrDefault(f => f.Requestee == Session && f.RequesterPlayerId == playerIdRequester && !f.Accepted);
            if (request == null)
                throw Lobby.Error(ContentsErrorCode.FriendlyMatchRequestFail, "no request of " + playerIdRequester);
            lobby.FriendlyRequests.Remove(request);
            if (request.Requester.Connected)
                request.Requester.Notify(FriendlyMatchNotiService, p => new FriendlyMatchNotiRpc.Client(p).FriendlyMatchRejectNoti(0L));
        }
        // ---- ArenaRPC

        public new vEnterArena EnterArena()
        {
            Lobby.Player player = Selected();
            Lobby.ArenaRecord arena = lobby.Arena(player);
            return new vEnterArena
            {
                ArenaPoint = player.ArenaPoint,
                ArenaRank = player.Row.ArenaRank,
                TopArenaPoint = arena.TopPoint,
                ContinuityWinCount = arena.Streak,
                WinCount = arena.Wins,
                DailyTotalCount = arena.DailyJoins,
                GlobalRanking = Rank(false),
                LocalRanking = Rank(true),
                Duration = SeasonRemainSeconds(),
            };
        }

        long SeasonRemainSeconds()
        {
            return Math.Max(0L, (long)(lobby.SeasonEnd - DateTime.Now).TotalSeconds);
        }

        /// <summary>Takes one of today's daily arena rewards (Lobby.TakeDailyReward); answers its id.</summary>
        public new int RequestDailyReward(int dailyAchievementId)
        {
            lobby.TakeDailyReward(Selected(), dailyAchievementId);
            return dailyAchievementId;
        }

        /// <summary>The season's streak rewards (l_ArenaSeasonReward type 1) against the longest streak of the season.</summary>
        public new vRewardArenaStreak GetRewardArenaStreak()
        {
            Lobby.Player player = Selected();
            Lobby.ArenaRecord arena = lobby.Arena(player);
            return new vRewardArenaStreak
            {
                ContinuityWinCount = arena.Streak,
                SeasonRemainTime = SeasonRemainSeconds(),
                Achievements = lobby.SeasonAchievements(player, 1, arena.LongestStreak),
            };
        }

        /// <summary>The season's win rewards (l_ArenaSeasonReward type 2) against the season's wins.</summary>
        public new vRewardArenaAccure GetRewardArenaAccure()
        {
            Lobby.Player player = Selected();
            Lobby.ArenaRecord arena = lobby.Arena(player);
            return new vRewardArenaAccure
            {
                AccureWinCount = arena.Wins,
                SeasonRemainTime = SeasonRemainSeconds(),
                Achievements = lobby.SeasonAchievements(player, 2, arena.Wins),
            };
        }

        /// <summary>
        /// The season's ranking by points (accure: by points won), among all players or those of the
        /// caller's country (local). No season has passed on this server: the passed one is empty.
        /// </summary>
        public new List<vArenaRanking> GetRankings(int offset, int count, bool passed, bool accure, bool local)
        {
            Lobby.Player me = Selected();
            if (passed)
                return new List<vArenaRanking>();
            Func<Lobby.Player, int> score = p => accure ? p.Arena.AccurePoint : p.ArenaPoint;
            string country = lobby.Country(me);
            return Page(lobby.Ranked(lobby.AllPlayers.Where(p => !local || lobby.Country(p) == country), score), offset, count)
                .Select(r => lobby.Ranking(r.Key, r.Value, score(r.Key))).ToList();
        }

        static IEnumerable<T> Page<T>(IEnumerable<T> rows, int offset, int count)
        {
            return rows.Skip(Math.Max(0, offset)).Take(Math.Max(0, count));
        }

        /// <summary>No season has ended on this server: nothing to reward yet.</summary>
        public new vRewardArenaRanking RequestRankReward()
        {
            Lobby.Player player = Selected();
            return new vRewardArenaRanking
            {
                ArenaPoint = player.ArenaPoint,
                LocalRanking = Rank(true),
                GlobalRanking = Rank(false),
                RankRewardId = 0,
                NationRanking = 0,
                NationalAthlete = player.Row.NationalAthlete,
            };
        }

        /// <summary>The ranking by points of the players who wear a weapon of the kind, and the caller's place in it (0 when not in it).</summary>
        public new vWeaponRankingInfo GetWeaponRankings(int offset, int count, bool passed, bool local, ItemSubCategory weapon)
        {
            Lobby.Player me = Selected();
            string country = lobby.Country(me);
            var ranked = passed ? new List<KeyValuePair<Lobby.Player, int>>()
                : lobby.Ranked(lobby.AllPlayers.Where(p => lobby.Weapon(p) == weapon && (!local || lobby.Country(p) == country)), p => p.ArenaPoint);
            int mine = ranked.Where(r => r.Key == me).Select(r => r.Value).FirstOrDefault();
            return new vWeaponRankingInfo
            {
                MyRank = lobby.Ranking(me, mine, me.ArenaPoint),
                Rankings = Page(ranked, offset, count).Select(r => lobby.Ranking(r.Key, r.Value, r.Key.ArenaPoint)).ToList(),
            };
        }

        /// <summary>The national team: the best players of the caller's country by points.</summary>
        public new List<vArenaRanking> GetNationalRankings(int offset, int count)
        {
            Lobby.Player me = Selected();
            string country = lobby.Country(me);
            return Page(lobby.Ranked(lobby.AllPlayers.Where(p => lobby.Country(p) == country), p => p.ArenaPoint), offset, count)
                .Select(r => lobby.Ranking(r.Key, r.Value, r.Key.ArenaPoint)).ToList();
        }

        public new List<vArenaRanking> GetNationalWeaponRankings(int offset, int count, ItemSubCategory weapon)
        {
            Lobby.Player me = Selected();
            string country = lobby.Country(me);
            return Page(lobby.Ranked(lobby.AllPlayers.Where(p => lobby.Country(p) == country && lobby.Weapon(p) == weapon), p => p.ArenaPoint), offset, count)
                .Select(r => lobby.Ranking(r.Key, r.Value, r.Key.ArenaPoint)).ToList();
        }

        /// <summary>The countries by the points of their players, and the caller's country's place.</summary>
        public new vNationRankingInfo GetNationRankings(int offset, int count)
        {
            Lobby.Player me = Selected();
            var nations = lobby.AllPlayers.GroupBy(p => lobby.Country(p))
                .Select(g => new { Code = g.Key, Point = g.Sum(p => p.ArenaPoint) })
                .OrderByDescending(n => n.Point).ThenBy(n => n.Code, StringComparer.Ordinal)
                .Select((n, i) => new vNationRanking { NationCode = n.Code, Ranking = i + 1, Point = n.Point }).ToList();
            string country = lobby.Country(me);
            return new vNationRankingInfo
            {
                MyRank = nations.FirstOrDefault(n => n.NationCode == country),
                Rankings = Page(nations, offset, count).ToList(),
            };
        }

        /// <summary>No survival season is kept by the arena: an empty ranking.</summary>
        public new vSurviveRanking GetSurviveRanking(int offset, int count)
        {
            Selected();
            return new vSurviveRanking { StateInfo = new vSurvivalRanking(), RivalRankings = new List<vSurvivalRanking>() };
        }

        public new List<vSurvivalRanking> GetSurvivalRankings(int offset, int count)
        {
            Selected();
            return new List<vSurvivalRanking>();
        }

        // ---- ThiefRpc

        /// <summary>Steals from a rival (Lobby.Steal); place and name are where the client asked from and the victim's name as it knows it.</summary>
        public StealResult Steal(long victimId, bool isBot, int place, string name)
        {
            return lobby.Steal(Selected(), victimId, isBot, random);
        }
    }
}
