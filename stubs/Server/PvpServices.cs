// Stands in for the game's lobby server: the arena's calls (entry, daily and season rewards, rankings), stealing from a rival.
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace GameServer
{
    public partial class Server
    {
        partial void RegisterPvpServices(TMultiplexedProcessor processor, LobbyService service);

        partial void RegisterPvpServices(TMultiplexedProcessor processor, LobbyService service)
        {
            processor.RegisterProcessor(typeof(ThiefRpc).Name, new ThiefRpc.Processor(service));
        }
    }

    public partial class LobbyService : ThiefRpc.Iface
    {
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
