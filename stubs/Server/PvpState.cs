// Stands in for the game's lobby server: the arena (points, ranks, streaks, daily joins and their rewards, season achievements), the rankings made from it (the rival ranking while it runs), and stealing from a rival.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        /// <summary>A player's arena record: what the arena calls and the battles' ends change.</summary>
        public class ArenaRecord
        {
            public int TopPoint;
            /// <summary>Points won in the season, never lowered by a loss (the accumulated ranking).</summary>
            public int AccurePoint;
            public int Wins;
            public int Losses;
            public int Streak;
            public int LongestStreak;
            /// <summary>Arena battles joined since the last daily reset, and the daily rewards taken since.</summary>
            public int DailyJoins;
            public readonly HashSet<int> DailyRewardsTaken = new HashSet<int>();
            public DateTime DailySince;
            /// <summary>The day the steal count was last filled up.</summary>
            public DateTime StealsSince;
        }

        public partial class Player
        {
            public readonly ArenaRecord Arena = new ArenaRecord();
            /// <summary>The hits of the player's last match that ended (LastBattleStatisticsInfo's logs).</summary>
            public List<BattleLogInfo> LastBattleLogs = new List<BattleLogInfo>();
            /// <summary>Its ranked matches' battles, wins, shots and hits, by the kind of bow it wore in them.</summary>
            public readonly Dictionary<ItemSubCategory, BattleStatisticsInfo> Statistics = new Dictionary<ItemSubCategory, BattleStatisticsInfo>();
        }

        /// <summary>The game's arena tables the rules below read, loaded from the shipped files when not yet loaded.</summary>
        public void LoadArenaTables()
        {
            if (l_ArenaRank.List == null)
                l_ArenaRank.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_ArenaRank.csv")));
            if (l_ArenaDailyReward.List == null)
                l_ArenaDailyReward.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_ArenaDailyReward.csv")));
            if (l_ArenaSeasonReward.List == null)
                l_ArenaSeasonReward.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_ArenaSeasonReward.csv")));
            if (l_Steal.List == null)
                l_Steal.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Steal.csv")));
        }

        /// <summary>The arena's season: it started when the server did and lasts ArenaSeasonDay days.</summary>
        public readonly DateTime SeasonStart = DateTime.Now;

        public DateTime SeasonEnd
        {
            get { return SeasonStart.AddDays(SystemValueOr(SystemVariable.ArenaSeasonDay, 14)); }
        }

        /// <summary>The end of the rival ranking that runs on this server (Data/RivalRankings.csv); none runs once it has passed.</summary>
        public DateTime RivalRankingEnd;

        public bool RivalRankingRuns
        {
            get { return RivalRankingEnd > DateTime.Now; }
        }

        public int SystemValueOr(SystemVariable id, int fallback)
        {
            string value;
            int parsed;
            return systemValues.TryGetValue((int)id, out value) && int.TryParse(value, out parsed) ? parsed : fallback;
        }

        /// <summary>The start of the current arena day: the daily rewards reset at the hour InitializeArenaDailyReward.</summary>
        public DateTime ArenaDayStart(DateTime now)
        {
            DateTime start = now.Date.AddHours(SystemValueOr(SystemVariable.InitializeArenaDailyReward, 0));
            return now < start ? start.AddDays(-1) : start;
        }

        /// <summary>The player's arena record, its daily parts reset when a new arena day began, its steals filled up each day.</summary>
        public ArenaRecord Arena(Player player)
        {
            LoadArenaTables();
            ArenaRecord arena = player.Arena;
            DateTime day = ArenaDayStart(DateTime.Now);
            if (arena.DailySince != day)
            {
                arena.DailySince = day;
                arena.DailyJoins = 0;
                arena.DailyRewardsTaken.Clear();
            }
            DateTime stealDay = DateTime.Now.Date.AddHours(SystemValueOr(SystemVariable.InitializeStealPlayCount, 0));
            if (DateTime.Now < stealDay)
                stealDay = stealDay.AddDays(-1);
            if (arena.StealsSince != stealDay)
            {
                arena.StealsSince = stealDay;
                player.Row.StealCount = SystemValueOr(SystemVariable.StealPlayCount, 0);
            }
            return arena;
        }

        /// <summary>Monday 1 to Sunday 7, as the daily reward table counts the days.</summary>
        public static int ArenaWeekDay(DateTime day)
        {
            return day.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)day.DayOfWeek;
        }

        public IEnumerable<Player> AllPlayers
        {
            get { return accounts.Values.SelectMany(a => a.Players); }
        }

        // ---- battles' ends

        /// <summary>
        /// A ranked battle's end for one side: the day's join counts, a win adds the rank's points
        /// (more on a streak, RatioWhenSuccessiveWin percent a streak win), a loss takes the rank's
        /// points (not below 0); reaching the rank's promotion points moves up a rank, falling
        /// under its demotion points moves down. Returns the change of points.
        /// </summary>
        public int ArenaBattleEnd(Player player, bool win)
        {
            ArenaRecord arena = Arena(player);
            l_ArenaRank rank = ArenaRankRow(player.Row.ArenaRank);
            arena.DailyJoins++;
            int change;
            if (win)
            {
                arena.Wins++;
                arena.Streak++;
                arena.LongestStreak = Math.Max(arena.LongestStreak, arena.Streak);
                change = rank == null ? 0 : rank.PointWhenWin;
                if (rank != null && arena.Streak > 1)
                    change += rank.PointWhenWin * rank.RatioWhenSuccessiveWin / 100 * Math.Min(arena.Streak - 1, SystemValueOr(SystemVariable.ArenaChainWinnigPointLimit, 1));
                arena.AccurePoint += change;
            }
            else
            {
                arena.Losses++;
                arena.Streak = 0;
                change = -Math.Min(player.ArenaPoint, rank == null ? 0 : rank.PointWhenLose);
            }
            player.ArenaPoint += change;
            arena.TopPoint = Math.Max(arena.TopPoint, player.ArenaPoint);
            for (l_ArenaRank now = ArenaRankRow(player.Row.ArenaRank), next = ArenaRankRow(player.Row.ArenaRank + 1);
                 now != null && next != null && now.PromotionArenaPoint > 0 && player.ArenaPoint >= now.PromotionArenaPoint;
                 now = next, next = ArenaRankRow(player.Row.ArenaRank + 1))
                player.Row.ArenaRank++;
            for (l_ArenaRank now = ArenaRankRow(player.Row.ArenaRank);
                 now != null && ArenaRankRow(player.Row.ArenaRank - 1) != null && player.ArenaPoint < now.DemotionArenaPoint;
                 now = ArenaRankRow(player.Row.ArenaRank))
                player.Row.ArenaRank--;
            player.Row.TopArenaRank = Math.Max(player.Row.TopArenaRank, player.Row.ArenaRank);
            return change;
        }

        /// <summary>A ranked battle's end in the player's statistics, under the kind of the bow it wore: a battle, a win, its shots and hits.</summary>
        public void RecordStatistics(Player player, vt_PlayerCostume worn, bool win, int shots, int hits)
        {
            vt_PlayerItem bow = player.Items.FirstOrDefault(i => i.ItemUiid == worn.Weapon);
            if (bow == null)
                return;
            BattleStatisticsInfo kind;
            if (!player.Statistics.TryGetValue(bow.Item.SubCategory, out kind))
                player.Statistics[bow.Item.SubCategory] = kind = new BattleStatisticsInfo { WeaponType = bow.Item.SubCategory, BattleCount = 0, WinCount = 0, ShotCount = 0, HitCount = 0 };
            kind.BattleCount++;
            kind.WinCount += win ? 1 : 0;
            kind.ShotCount += shots;
            kind.HitCount += hits;
        }

        public l_ArenaRank ArenaRankRow(int rankId)
        {
            return l_ArenaRank.List.FirstOrDefault(r => r.ArenaRankId == rankId);
        }

        // ---- daily rewards

        /// <summary>
        /// Gives today's daily reward of the player's arena once its join count is reached, once a
        /// day; the reward item goes to the player.
        /// </summary>
        public void TakeDailyReward(Player player, int rewardId)
        {
            ArenaRecord arena = Arena(player);
            l_ArenaDailyReward reward = l_ArenaDailyReward.List.FirstOrDefault(r => r.Id == rewardId);
            if (reward == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no daily reward " + rewardId);
            if (reward.DayOfWeek != ArenaWeekDay(ArenaDayStart(DateTime.Now)) || reward.Arena != player.Row.ArenaRank)
                throw Error(ContentsErrorCode.InvalidRequest, "daily reward " + rewardId + " is not today's of arena " + player.Row.ArenaRank);
            if (arena.DailyJoins < reward.NeedJoinCount)
                throw Error(ContentsErrorCode.InvalidRequest, "joined " + arena.DailyJoins + " of " + reward.NeedJoinCount);
            if (!arena.DailyRewardsTaken.Add(rewardId))
                throw Error(ContentsErrorCode.AlreadyRewardedForPartTimeReward, "daily reward " + rewardId + " taken");
            GiveReward(player, reward.RewardItemId, reward.RewardItemCount);
        }

        /// <summary>Gold and cash items add to the purse; other items are given as items.</summary>
        public void GiveReward(Player player, int itemId, int count)
        {
            l_Item item = l_Item.List.Find(e => e.Id == itemId);
            if (item == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + itemId);
            if (item.SubCategory == ItemSubCategory.Gold)
                player.Row.Gold += count;
            else if (item.SubCategory == ItemSubCategory.Goldbar)
                AccountOf(player).Row.Cash += count;
            else
                GiveItem(player, itemId, count);
        }

        // ---- season achievements

        /// <summary>The season rewards of a kind (l_ArenaSeasonReward RewardType 1 streak, 2 wins) and how far the player is.</summary>
        public List<vv_ArenaAchievement> SeasonAchievements(Player player, int rewardType, int count)
        {
            return l_ArenaSeasonReward.List.Where(r => r.RewardType == rewardType).OrderBy(r => r.RewardValue).Select(r => new vv_ArenaAchievement
            {
                PlayerId = player.Row.PlayerId,
                AchievementId = r.Id,
                Type = rewardType,
                CurrentCount = Math.Min(count, r.RewardValue),
                GoalCount = r.RewardValue,
                IsComplete = count >= r.RewardValue,
                IsReward = false,
                RewardTimeStamp = SeasonEnd,
            }).ToList();
        }

        // ---- rankings

        /// <summary>The players ordered by a score (ties: the earlier player first), with their place from 1.</summary>
        public List<KeyValuePair<Player, int>> Ranked(IEnumerable<Player> players, Func<Player, int> score)
        {
            return players.OrderByDescending(score).ThenBy(p => p.Row.PlayerId)
                .Select((p, i) => new KeyValuePair<Player, int>(p, i + 1)).ToList();
        }

        public vArenaRanking Ranking(Player player, int place, int point)
        {
            return new vArenaRanking { Profile = Profile(player), Level = player.Row.Level, Ranking = place, Point = point };
        }

        /// <summary>The weapon the player wears (None without one).</summary>
        public ItemSubCategory Weapon(Player player)
        {
            vt_PlayerItem item = player.Costume == null ? null : player.Items.FirstOrDefault(i => i.ItemUiid == player.Costume.Weapon);
            l_Item template = item == null ? null : l_Item.List.Find(e => e.Id == item.ItemId);
            return template == null ? ItemSubCategory.None : template.SubCategory;
        }

        public string Country(Player player)
        {
            Account account = AccountOf(player);
            return account == null ? "" : account.Row.Location ?? "";
        }

        // ---- stealing

        /// <summary>
        /// The thief pays StealGoldCount gold and uses one of the day's steals; one l_Steal row is
        /// drawn by its Rate, and the victim loses between its MinValue and MaxValue of that item,
        /// no more than it holds (nothing when it holds none); the thief gets what was taken. A bot
        /// victim (no player behind it) gives up the drawn amount.
        /// </summary>
        public StealResult Steal(Player thief, long victimId, bool isBot, Random random)
        {
            Arena(thief);
            if (thief.Row.StealCount < 1)
                throw Error(ContentsErrorCode.StealCountExcess);
            Player victim = isBot ? null : FindAnyPlayer(victimId);
            if (!isBot && (victim == null || victim == thief))
                throw Error(ContentsErrorCode.CantFindStealVictimPlayer, "player " + victimId);
            int cost = isBot ? SystemValueOr(SystemVariable.UserToBotStealGoldCount, SystemValueOr(SystemVariable.StealGoldCount, 0))
                : SystemValueOr(SystemVariable.StealGoldCount, 0);
            if (thief.Row.Gold < cost)
                throw Error(ContentsErrorCode.NotEnoughGold);
            thief.Row.Gold -= cost;
            thief.Row.StealCount--;
            var result = new StealResult { StolenItemId = 0, StolenItemCount = 0, Victim_Excess = false, Thief_Name = thief.Row.PlayerName, RemainSteal = thief.Row.StealCount };
            int total = l_Steal.List.Sum(r => r.Rate);
            if (total <= 0)
                return result;
            int roll = random.Next(total);
            l_Steal row = l_Steal.List.First(r => (roll -= r.Rate) < 0);
            int amount = row.MinValue + random.Next(Math.Max(0, row.MaxValue - row.MinValue) + 1);
            if (victim != null)
            {
                l_Item template = l_Item.List.Find(e => e.Id == row.ItemId);
                if (template != null && template.SubCategory == ItemSubCategory.Gold)
                {
                    amount = (int)Math.Min(amount, victim.Row.Gold);
                    victim.Row.Gold -= amount;
                }
                else
                {
                    vt_PlayerItem held = victim.Items.FirstOrDefault(i => i.ItemId == row.ItemId && i.Count > 0);
                    amount = Math.Min(amount, held == null ? 0 : held.Count);
                    if (held != null)
                    {
                        held.Count -= amount;
                        if (held.Count == 0)
                            victim.Items.Remove(held);
                    }
                }
            }
            if (amount > 0)
                GiveReward(thief, row.ItemId, amount);
            result.StolenItemId = amount > 0 ? row.ItemId : 0;
            result.StolenItemCount = amount;
            return result;
        }
    }
}

namespace GameServer
{
    public partial class Lobby
    {
        /// <summary>
        /// A matched room: its players (MatchUserInfo as the match notification carries them; a bot
        /// has a negative player id), what kind of match it is, and the battle server's key for it.
        /// </summary>
        public class MatchRoom
        {
            public long RoomNo;
            public int Gsk;
            public MatchType Type;
            public bool Practice;
            public bool Friendly;
            public int MapId;
            public int Seed;
            public readonly List<MatchUserInfo> Users = new List<MatchUserInfo>();
            /// <summary>The players who play the room from a connection (the others are bots).</summary>
            public readonly HashSet<long> Humans = new HashSet<long>();
            /// <summary>Who is ready, when the battle started, each side's shots and hits, and at the end the winner's player id.</summary>
            public readonly HashSet<long> Ready = new HashSet<long>();
            public DateTime? StartedAt;
            public readonly Dictionary<long, int> Shots = new Dictionary<long, int>();
            public readonly Dictionary<long, int> Hits = new Dictionary<long, int>();
            /// <summary>Each hit as the battle's log has it (who hit whom, with what, where).</summary>
            public readonly List<BattleLogInfo> Logs = new List<BattleLogInfo>();
            public long WinnerPlayerId;
            public bool Ended;
        }

        readonly Dictionary<long, MatchRoom> rooms = new Dictionary<long, MatchRoom>();

        /// <summary>Connections waiting for a ranked match, in the order they asked.</summary>
        public readonly List<LobbySession> MatchQueue = new List<LobbySession>();

        /// <summary>A friendly match asked for (by whom, of whom), until it is accepted, refused or taken back.</summary>
        public class FriendlyRequest
        {
            public LobbySession Requester;
            public long RequesterPlayerId;
            public long RequesteePlayerId;
            public LobbySession Requestee;
            public bool Accepted;
        }

        public readonly List<FriendlyRequest> FriendlyRequests = new List<FriendlyRequest>();

        /// <summary>How long a lone ranked request waits for another player before it meets a bot, and how long a matched room waits before it starts.</summary>
        public int BotMatchDelayMs = 1500;
        public int MatchStartDelayMs = 1000;

        /// <summary>Where the battle server listens (BattleServer), named to the client in the match's start.</summary>
        public string BattleHost = "127.0.0.1";
        public int BattlePort;
        long lastRoomNo = 700000;
        long lastBotId;

        public MatchRoom FindRoom(long roomNo)
        {
            MatchRoom room;
            return rooms.TryGetValue(roomNo, out room) ? room : null;
        }

        public MatchRoom OpenRoom(IEnumerable<MatchUserInfo> users, bool practice, bool friendly, Random random)
        {
            var room = new MatchRoom
            {
                RoomNo = ++lastRoomNo,
                Gsk = random.Next(1, int.MaxValue),
                Type = MatchType.PvPLeague,
                Practice = practice,
                Friendly = friendly,
                MapId = l_ArenaMap.List == null ? 1 : l_ArenaMap.List.Select(m => m.MapId).DefaultIfEmpty(1).First(),
                Seed = random.Next(),
            };
            room.Users.AddRange(users);
            rooms.Add(room.RoomNo, room);
            return room;
        }

        /// <summary>The player a bot was made against (it wears that player's gear), and the bot's own row; null when no room has the bot.</summary>
        public Player BotOwner(long botId, out vt_Player botRow)
        {
            MatchRoom room = rooms.Values.FirstOrDefault(r => r.Users.Any(u => u.player.PlayerId == botId) && !r.Humans.Contains(botId));
            botRow = room == null ? null : room.Users.First(u => u.player.PlayerId == botId).player;
            return room == null ? null : FindAnyPlayer(room.Humans.First());
        }

        /// <summary>The ids the practice AI plays a recorded rival under (the client makes the practice rival's model with them).</summary>
        public const long PracticeAiId = -5;

        /// <summary>A practice match's rival: the recorded rival under the practice AI's ids, its own player id kept as its origin.</summary>
        public MatchUserInfo PracticeRival(MatchUserInfo recorded)
        {
            var clone = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var rival = (MatchUserInfo)clone.Invoke(recorded, null);
            rival.player = (vt_Player)clone.Invoke(recorded.player, null);
            rival.originPlayer = recorded.player.PlayerId;
            rival.player.PlayerId = PracticeAiId;
            rival.player.AccountId = PracticeAiId;
            return rival;
        }

        /// <summary>How a player shows in a match: its rows, look, profile, arena standing.</summary>
        public MatchUserInfo MatchInfo(Player player)
        {
            ArenaRecord arena = Arena(player);
            return new MatchUserInfo
            {
                player = player.Row,
                costume = player.Costume,
                profile = Profile(player),
                playerLook = vt_PlayerCostume.GetPlayerLook(player.Costume, player.Items, player.Row),
                skillIdList = new List<int>(),
                skillCountList = new List<int>(),
                arenaPoint = player.ArenaPoint,
                continuityWinCount = arena.Streak,
                originPlayer = player.Row.PlayerId,
                myNationScore = 0,
            };
        }

        /// <summary>
        /// A bot for the player to meet: a player of the same body type, level and arena rank, with
        /// its own name and negative ids, dressed as the player is (its look is the player's gear).
        /// </summary>
        public MatchUserInfo Bot(Player against, Random random)
        {
            long id = -(++lastBotId);
            vt_Player row = (vt_Player)against.Row.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(against.Row, null);
            row.PlayerId = id;
            row.AccountId = id;
            row.PlayerName = MakeName("EN", random);
            MatchUserInfo info = MatchInfo(against);
            info.player = row;
            info.profile = Profile(against);
            info.profile.PlayerId = id;
            info.profile.AccountId = id;
            info.profile.PlayerName = row.PlayerName;
            info.arenaPoint = Math.Max(0, against.ArenaPoint + random.Next(-20, 21));
            info.continuityWinCount = 0;
            info.originPlayer = id;
            return info;
        }
    }
}
