// Stands in for the game's lobby server: the rules of skill points and pages (l_StatOption, l_StatOptionGroup), survival
// (skill page, rented gear sets, rewards, matching) and boss raids and PvE rooms (matching, private codes, rooms).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        public partial class Player
        {
            /// <summary>The survival skill page (one page, its points from the survival level).</summary>
            public SkillPage SurvivalSkills = new SkillPage { Skills = new List<vt_StatOption>() };
            /// <summary>Rented survival gear sets (l_SurvivalTimedRentGearSet Id) and when each rental ends; 0 = the player's own gear.</summary>
            public readonly Dictionary<int, DateTime> RentedGear = new Dictionary<int, DateTime>();
            public int CurrentGearSet;
            /// <summary>Survival record: best kills and points of the season, rewards taken (l_SurvivalReward Id), alternative rewards opened.</summary>
            public long SurvivalKills;
            public long SurvivalPoints;
            public readonly HashSet<int> SurvivalRewardsTaken = new HashSet<int>();
            public readonly HashSet<SurviveRewardType> AlterRewardsOpen = new HashSet<SurviveRewardType>();
        }

        // ---- skill points and pages

        class StatRow
        {
            public int Id, Level, NeedId, NeedArenaRank, NeedLevel, NeedSp;
            public StatOption Stat;
        }

        class StatGroup
        {
            public StatOption Stat;
            public int Tab, ArenaRank;
            public bool Equippable;
        }

        List<StatRow> statRows;
        List<StatGroup> statGroups;

        List<StatRow> StatRows
        {
            get
            {
                return statRows ?? (statRows = Rows("l_StatOption").Select(r => new StatRow
                {
                    Id = int.Parse(r["Id"]),
                    Stat = (StatOption)Enum.Parse(typeof(StatOption), r["StatType"]),
                    Level = int.Parse(r["StatOptionLevel"]),
                    NeedId = int.Parse(r["NeedStatOptionId"]),
                    NeedArenaRank = int.Parse(r["NeedArenaRank"]),
                    NeedLevel = int.Parse(r["NeedCharecterLevel"]),
                    NeedSp = int.Parse(r["NeedSp"]),
                }).ToList());
            }
        }

        List<StatGroup> StatGroups
        {
            get
            {
                return statGroups ?? (statGroups = Rows("l_StatOptionGroup").Select(r => new StatGroup
                {
                    Stat = (StatOption)int.Parse(r["StatType"]),
                    Tab = int.Parse(r["Tab"]),
                    ArenaRank = int.Parse(r["ArenaRank"]),
                    Equippable = r["UseEquipBtn"] == "1",
                }).ToList());
            }
        }

        /// <summary>The skill points of a character level: the base points and those each level up to it gives (l_Character).</summary>
        public int SkillPointsAtLevel(int level)
        {
            return SystemValue(SystemVariable.CharacterBaseStatPoint)
                + Rows("l_Character").Where(r => int.Parse(r["Level"]) <= level).Sum(r => int.Parse(r["GiveStatPoint"]));
        }

        /// <summary>The player's skill book, its points those of the player's level.</summary>
        public SkillBook SkillBookOf(Player player)
        {
            player.SkillBook.SkillPoints = SkillPointsAtLevel(player.Row.Level);
            return player.SkillBook;
        }

        public SkillPage SkillPageOf(Player player, int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= player.SkillBook.Pages.Count)
                throw Error(ContentsErrorCode.InvalidRequest, "no skill page " + pageIndex);
            SkillPage page = player.SkillBook.Pages[pageIndex];
            if (page.Skills == null)
                page.Skills = new List<vt_StatOption>();
            return page;
        }

        /// <summary>The points that the page's levels cost (every level's NeedSp up to the level).</summary>
        int SpentPoints(SkillPage page)
        {
            return page.Skills.Sum(s => StatRows.Where(r => r.Stat == s.StatType && r.Level <= s.StatOptionLevel).Sum(r => r.NeedSp));
        }

        static vt_StatOption Entry(SkillPage page, StatOption stat)
        {
            vt_StatOption entry = page.Skills.FirstOrDefault(s => s.StatType == stat);
            if (entry == null)
            {
                entry = new vt_StatOption { StatType = stat, StatOptionLevel = 0, Equipped = 0 };
                page.Skills.Add(entry);
            }
            return entry;
        }

        /// <summary>
        /// Sets a skill's level on a page. Rising, each new level must be in the table and its
        /// conditions met (arena rank, character level, the skill it needs at its level; in survival
        /// only the points count); the page may not cost more points than there are. Falling, no
        /// learned skill may need a level that goes, and an equipped skill keeps at least level 1.
        /// </summary>
        public void SetSkillLevel(Player player, SkillPage page, vt_StatOption skill, int points, bool survival)
        {
            if (skill == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no skill");
            StatGroup group = StatGroups.FirstOrDefault(g => g.Stat == skill.StatType);
            if (group == null)
                throw Error(ContentsErrorCode.SkillDoesNotExist, "skill " + skill.StatType);
            int max = StatRows.Where(r => r.Stat == skill.StatType).Max(r => r.Level);
            if (skill.StatOptionLevel > max)
                throw Error(ContentsErrorCode.MaxStatLevelReached);
            if (skill.StatOptionLevel < 0)
                throw Error(ContentsErrorCode.InvalidRequest, "level " + skill.StatOptionLevel);
            vt_StatOption entry = Entry(page, skill.StatType);
            int from = entry.StatOptionLevel, to = skill.StatOptionLevel;
            if (to > from && !survival)
                foreach (StatRow row in StatRows.Where(r => r.Stat == skill.StatType && r.Level > from && r.Level <= to))
                {
                    if (player.Row.TopArenaRank < Math.Max(row.NeedArenaRank, group.ArenaRank))
                        throw Error(ContentsErrorCode.NotHaveEnoughPermissions, "arena rank " + row.NeedArenaRank);
                    if (player.Row.Level < row.NeedLevel)
                        throw Error(ContentsErrorCode.NotEnoughLevel);
                    StatRow need = StatRows.FirstOrDefault(r => r.Id == row.NeedId);
                    if (need != null && Entry(page, need.Stat).StatOptionLevel < need.Level)
                        throw Error(ContentsErrorCode.SkillDoesNotExist, "needs " + need.Stat + " level " + need.Level);
                }
            if (to < from)
            {
                if (to == 0 && entry.Equipped != 0)
                    throw Error(ContentsErrorCode.SkillNotForEquip, "equipped");
                foreach (StatRow gone in StatRows.Where(r => r.Stat == skill.StatType && r.Level > to && r.Level <= from))
                    foreach (StatRow needing in StatRows.Where(r => r.NeedId == gone.Id))
                        if (Entry(page, needing.Stat).StatOptionLevel >= needing.Level)
                            throw Error(ContentsErrorCode.InvalidRequest, needing.Stat + " needs " + gone.Stat + " level " + gone.Level);
            }
            entry.StatOptionLevel = to;
            if (SpentPoints(page) > points)
            {
                entry.StatOptionLevel = from;
                throw Error(ContentsErrorCode.NotEnoughStatPoint);
            }
        }

        /// <summary>Equips a learned skill that can be equipped in slot 1 or 2 (the slot's last skill leaves it), or takes it off (0).</summary>
        public void EquipSkill(SkillPage page, vt_StatOption skill)
        {
            if (skill == null || skill.Equipped < 0 || skill.Equipped > 2)
                throw Error(ContentsErrorCode.InvalidRequest, "slot");
            StatGroup group = StatGroups.FirstOrDefault(g => g.Stat == skill.StatType);
            if (group == null)
                throw Error(ContentsErrorCode.SkillDoesNotExist, "skill " + skill.StatType);
            vt_StatOption entry = Entry(page, skill.StatType);
            if (skill.Equipped != 0 && (!group.Equippable || entry.StatOptionLevel == 0))
                throw Error(ContentsErrorCode.SkillNotForEquip);
            if (skill.Equipped != 0)
                foreach (vt_StatOption other in page.Skills.Where(s => s.Equipped == skill.Equipped))
                    other.Equipped = 0;
            entry.Equipped = skill.Equipped;
        }

        public static void ClearSkills(SkillPage page)
        {
            page.Skills = new List<vt_StatOption>();
        }

        /// <summary>A new empty page for the price the system variables name (up to StatPointPageMax pages).</summary>
        public DiffMoney BuySkillPage(Account account, Player player)
        {
            if (player.SkillBook.Pages.Count >= SystemValue(SystemVariable.StatPointPageMax))
                throw Error(ContentsErrorCode.AlreadyMaxPurchasedStatPoint);
            DiffMoney paid = Pay(account, player, (ItemSubCategory)SystemValue(SystemVariable.BuyStatPointPageCoinType),
                SystemValue(SystemVariable.BuyStatPointPageCoinCount));
            player.SkillBook.Pages.Add(new SkillPage { Skills = new List<vt_StatOption>() });
            player.Row.TotalSkillPages = player.SkillBook.Pages.Count;
            // The bought page is the one in use (as the client takes it).
            player.SkillBook.SelectedPage = player.Row.CurrentSkillPages = player.SkillBook.Pages.Count - 1;
            return paid;
        }

        /// <summary>Takes a price in cash (goldbars), gold or golden arrows; answers what is left.</summary>
        public DiffMoney Pay(Account account, Player player, ItemSubCategory currency, int amount)
        {
            switch (currency)
            {
                case ItemSubCategory.Goldbar:
                    if (account.Row.Cash < amount)
                        throw Error(ContentsErrorCode.NotEnoughCash);
                    account.Row.Cash -= amount;
                    return new DiffMoney { MoneyCategory = currency, MoneyAmount = (int)account.Row.Cash };
                case ItemSubCategory.Gold:
                    if (player.Row.Gold < amount)
                        throw Error(ContentsErrorCode.NotEnoughGold);
                    player.Row.Gold -= amount;
                    return new DiffMoney { MoneyCategory = currency, MoneyAmount = (int)player.Row.Gold };
                case ItemSubCategory.GoldenArrow:
                    if (player.Row.GoldenArrow < amount)
                        throw Error(ContentsErrorCode.NotEnoughGoldenArrow);
                    player.Row.GoldenArrow -= amount;
                    return new DiffMoney { MoneyCategory = currency, MoneyAmount = (int)player.Row.GoldenArrow };
                default:
                    throw Error(ContentsErrorCode.InvalideSubCategory, "currency " + currency);
            }
        }

        // ---- survival: skill points, rented gear, rewards

        /// <summary>Survival is played at one level for all (SurvivalCharacterLevel): its skill points are those of that level.</summary>
        public int SurvivalSkillPoints()
        {
            return SkillPointsAtLevel(SystemValue(SystemVariable.SurvivalCharacterLevel));
        }

        /// <summary>A survival season ends on the next Monday.</summary>
        public static DateTime SurvivalSeasonEnd(DateTime now)
        {
            int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
            return now.Date.AddDays(days == 0 ? 7 : days);
        }

        Dictionary<string, string> GearSetRow(int setNo)
        {
            Dictionary<string, string> row = Rows("l_SurvivalTimedRentGearSet").FirstOrDefault(r => int.Parse(r["Id"]) == setNo);
            if (row == null)
                throw Error(ContentsErrorCode.CantFindSurvivalGearSetData, "gear set " + setNo);
            return row;
        }

        /// <summary>The rentals still running; the current set falls back to the player's own gear (0) when its rental ended.</summary>
        public vSurvivalRentGearInfo RentGearInfo(Player player)
        {
            foreach (int ended in player.RentedGear.Where(g => g.Value <= DateTime.Now).Select(g => g.Key).ToList())
                player.RentedGear.Remove(ended);
            if (!player.RentedGear.ContainsKey(player.CurrentGearSet))
                player.CurrentGearSet = 0;
            return new vSurvivalRentGearInfo
            {
                CurGearSet = player.CurrentGearSet,
                GearSetList = player.RentedGear.Select(g => new vSurviveRentGear { GearSet = g.Key, ExpireDate = g.Value }).ToList(),
            };
        }

        /// <summary>Rents a set for its period (UsePeriod days) at its price: CostAmount of the currency that the item CostType is.</summary>
        public void RentGearSet(Account account, Player player, int setNo)
        {
            Dictionary<string, string> row = GearSetRow(setNo);
            RentGearInfo(player);
            if (player.RentedGear.ContainsKey(setNo))
                throw Error(ContentsErrorCode.InvalidSurvivalGearSet, "gear set " + setNo + " already rented");
            Pay(account, player, CurrencyOf(int.Parse(row["CostType"])), int.Parse(row["CostAmount"]));
            player.RentedGear[setNo] = DateTime.Now.AddDays(int.Parse(row["UsePeriod"]));
        }

        /// <summary>The money that an item of l_Item is (its sub category).</summary>
        ItemSubCategory CurrencyOf(int itemId)
        {
            Dictionary<string, string> item = Rows("l_Item").FirstOrDefault(r => int.Parse(r["Id"]) == itemId);
            if (item == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "item " + itemId);
            return (ItemSubCategory)Enum.Parse(typeof(ItemSubCategory), item["SubCategory"]);
        }

        /// <summary>The set survival is played with: the player's own gear (0) or a rented set whose rental runs.</summary>
        public void SelectGearSet(Player player, int setNo)
        {
            RentGearInfo(player);
            if (setNo != 0 && !player.RentedGear.ContainsKey(setNo))
                throw Error(ContentsErrorCode.CantFindSurvivalGearSet, "gear set " + setNo + " not rented");
            player.CurrentGearSet = setNo;
        }

        class RewardRow
        {
            public int Id, Value, ItemId, ItemCount, Limit, AlterItemId, AlterItemCount;
            public SurviveRewardType Type;
        }

        List<RewardRow> RewardRows()
        {
            return Rows("l_SurvivalReward").Select(r => new RewardRow
            {
                Id = int.Parse(r["Id"]),
                Type = (SurviveRewardType)int.Parse(r["RewardType"]),
                Value = int.Parse(r["RewardValue"]),
                ItemId = int.Parse(r["RewardItemId"]),
                ItemCount = int.Parse(r["RewardItemCount"]),
                Limit = int.Parse(r["RewardlimitCount"]),
                AlterItemId = int.Parse(r["AlterRewardItemId"]),
                AlterItemCount = int.Parse(r["AlterRewardItemCount"]),
            }).ToList();
        }

        long RewardValue(Player player, SurviveRewardType type)
        {
            return type == SurviveRewardType.Kill ? player.SurvivalKills : type == SurviveRewardType.Point ? player.SurvivalPoints : 0;
        }

        /// <summary>The kill and point rewards: the season's value and each reward's taken count.</summary>
        public vSurviveRewardPage RewardPage(Player player)
        {
            Func<SurviveRewardType, vSurviveReward> page = type => new vSurviveReward
            {
                Value = RewardValue(player, type),
                IsOpenAlterReward = player.AlterRewardsOpen.Contains(type),
                Rewards = RewardRows().Where(r => r.Type == type)
                    .Select(r => new vSurviveRewardItem { Id = r.Id, CurRecvCnt = player.SurvivalRewardsTaken.Contains(r.Id) ? 1 : 0 }).ToList(),
            };
            return new vSurviveRewardPage { KillReward = page(SurviveRewardType.Kill), PointReward = page(SurviveRewardType.Point) };
        }

        /// <summary>A reward the season's value has reached, once: its item, or the other item once the other rewards are open.</summary>
        public vt_PlayerItem TakeSurvivalReward(Player player, SurviveRewardType type, int rewardId)
        {
            RewardRow row = RewardRows().FirstOrDefault(r => r.Id == rewardId && r.Type == type);
            if (row == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no " + type + " reward " + rewardId);
            if (player.SurvivalRewardsTaken.Contains(row.Id))
                throw Error(ContentsErrorCode.AlreadyRewardedForPartTimeReward);
            if (RewardValue(player, type) < row.Value)
                throw Error(ContentsErrorCode.InvalidRequest, "reward " + rewardId + " needs " + row.Value);
            player.SurvivalRewardsTaken.Add(row.Id);
            bool alter = player.AlterRewardsOpen.Contains(type) && row.AlterItemId != 0;
            return GiveGoods(player, alter ? row.AlterItemId : row.ItemId, alter ? row.AlterItemCount : row.ItemCount);
        }

        /// <summary>Money items go to the purse; others into the inventory.</summary>
        public vt_PlayerItem GiveGoods(Player player, int itemId, int count)
        {
            Account account = FindAccount(player.Row.AccountId);
            switch (itemId)
            {
                case (int)ItemSubCategory.Goldbar: account.Row.Cash += count; return null;
                case (int)ItemSubCategory.Gold: player.Row.Gold += count; return null;
                default: return GiveItem(player, itemId, count);
            }
        }

        /// <summary>Opens the other rewards of a kind (kill or point), if that kind has them, for its price.</summary>
        public void OpenAlterReward(Account account, Player player, SurviveRewardType type)
        {
            SystemVariable active, costType, costCount;
            if (type == SurviveRewardType.Kill)
            {
                active = SystemVariable.SurvivalKillAlterRewardActive;
                costType = SystemVariable.SurvivalKillAlterRewardCostType;
                costCount = SystemVariable.SurvivalKillAlterRewardCostCount;
            }
            else if (type == SurviveRewardType.Point)
            {
                active = SystemVariable.SurvivalPointAlterRewardActive;
                costType = SystemVariable.SurvivalPointAlterRewardCostType;
                costCount = SystemVariable.SurvivalPointAlterRewardCostCount;
            }
            else
                throw Error(ContentsErrorCode.InvalidRequest, "no other rewards of " + type);
            if (SystemValue(active) == 0)
                throw Error(ContentsErrorCode.DeactivatedFunction);
            if (player.AlterRewardsOpen.Contains(type))
                throw Error(ContentsErrorCode.InvalidRequest, "already open");
            // The cost type names the money's item (l_Item), as the client reads it.
            Pay(account, player, CurrencyOf(SystemValue(costType)), SystemValue(costCount));
            player.AlterRewardsOpen.Add(type);
        }

        // ---- matches and rooms: boss raids (public and by code), PvE rooms, survival

        /// <summary>How long a match waits for more players before it starts with those it has.</summary>
        public TimeSpan MatchWait = TimeSpan.FromSeconds(10);
        /// <summary>When set, how long a made survival match may be left (instead of the count down's first part).</summary>
        public TimeSpan? SurvivalLeaveTime;
        /// <summary>How long a raid code lasts.</summary>
        public TimeSpan RaidCodeLife = TimeSpan.FromMinutes(10);
        /// <summary>Players of a raid room, of a PvE room.</summary>
        public const int RaidPartySize = 4;
        /// <summary>A push that belongs after an answer waits this long (the answer goes out first).</summary>
        public static readonly TimeSpan AfterAnswer = TimeSpan.FromMilliseconds(100);

        long lastRaidRoomNo = 500000;
        readonly Random codes = new Random();

        public long NewRoomNo() { return ++lastRaidRoomNo; }

        /// <summary>A room on the battle server (BattleHost, BattlePort: the battle server stand-in's).</summary>
        public GameRoomConnectionInfo GameRoom(long roomNo)
        {
            return new GameRoomConnectionInfo { Ip = BattleHost, Port = BattlePort, Gsk = codes.Next(1, int.MaxValue), RoomNo = roomNo };
        }

        readonly List<KeyValuePair<DateTime, Action>> scheduled = new List<KeyValuePair<DateTime, Action>>();
        System.Threading.Thread scheduler;

        /// <summary>
        /// Runs an action later under the lobby's lock (as the calls run) on the lobby's own
        /// background thread; its failure ends only itself.
        /// </summary>
        public void Schedule(TimeSpan delay, Action action)
        {
            lock (scheduled)
            {
                scheduled.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow + (delay < TimeSpan.Zero ? TimeSpan.Zero : delay), action));
                if (scheduler == null)
                {
                    scheduler = new System.Threading.Thread(RunScheduled) { IsBackground = true, Name = "lobby-later" };
                    scheduler.Start();
                }
                System.Threading.Monitor.Pulse(scheduled);
            }
        }

        void RunScheduled()
        {
            while (true)
            {
                Action due;
                lock (scheduled)
                {
                    if (scheduled.Count == 0)
                    {
                        System.Threading.Monitor.Wait(scheduled);
                        continue;
                    }
                    KeyValuePair<DateTime, Action> next = scheduled.OrderBy(k => k.Key).First();
                    TimeSpan wait = next.Key - DateTime.UtcNow;
                    if (wait > TimeSpan.Zero)
                    {
                        System.Threading.Monitor.Wait(scheduled, wait);
                        continue;
                    }
                    scheduled.Remove(next);
                    due = next.Value;
                }
                lock (this)
                {
                    try { due(); }
                    catch (Exception e) { Console.Error.WriteLine("lobby: " + e.Message); }
                }
            }
        }

        public MatchUserInfo MatchUser(Player player)
        {
            return new MatchUserInfo
            {
                player = player.Row,
                costume = player.Costume,
                profile = Profile(player),
                playerLook = vt_PlayerCostume.GetPlayerLook(player.Costume, player.Items, player.Row),
                skillIdList = new List<int>(),
                skillCountList = new List<int>(),
                arenaPoint = player.ArenaPoint,
            };
        }

        // ---- boss raids

        public class RaidRoom
        {
            public long Key;
            public int RaidId;
            public string Code;
            public bool Public;
            public bool Started;
            public DateTime WaitExpire;
            public readonly List<Player> Members = new List<Player>();
        }

        public class RaidCode
        {
            public string Code;
            public int RaidId;
            public long OwnerId;
            public DateTime Expire;
        }

        public readonly Dictionary<long, RaidRoom> RaidRooms = new Dictionary<long, RaidRoom>();
        public readonly Dictionary<string, RaidCode> RaidCodes = new Dictionary<string, RaidCode>();
        /// <summary>The last raid each player was matched for.</summary>
        public readonly Dictionary<long, int> LastRaid = new Dictionary<long, int>();

        public Dictionary<string, string> Raid(int raidId)
        {
            Dictionary<string, string> raid = Rows("l_Raid").FirstOrDefault(r => int.Parse(r["Id"]) == raidId);
            if (raid == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no raid " + raidId);
            return raid;
        }

        public static bool RaidOpenOn(Dictionary<string, string> raid, DateTime day)
        {
            return raid[day.DayOfWeek.ToString().Substring(0, 3)] != "0";
        }

        /// <summary>May the player go to this raid: open today, the player's level and best arena rank, the golden arrows it takes.</summary>
        public void CheckRaid(Player player, int raidId)
        {
            Dictionary<string, string> raid = Raid(raidId);
            if (!RaidOpenOn(raid, DateTime.Now))
                throw Error(ContentsErrorCode.ExpireRaidTime);
            if (player.Row.Level < int.Parse(raid["RaidOpenLevel"]))
                throw Error(ContentsErrorCode.RaidLevelCondition);
            if (player.Row.TopArenaRank < int.Parse(raid["RaidOpenConditionValue"]))
                throw Error(ContentsErrorCode.NotHaveEnoughPermissions, "arena rank " + raid["RaidOpenConditionValue"]);
            if (player.Row.GoldenArrow < int.Parse(raid["NeedGoldenArrow"]))
                throw Error(ContentsErrorCode.NotEnoughGoldenArrow);
        }

        public RaidRoom RaidRoomOf(Player player)
        {
            return RaidRooms.Values.FirstOrDefault(r => !r.Started && r.Members.Contains(player));
        }

        public RaidRoom NewRaidRoom(int raidId, bool isPublic, string code)
        {
            var room = new RaidRoom { Key = NewRoomNo(), RaidId = raidId, Public = isPublic, Code = code, WaitExpire = DateTime.Now + MatchWait };
            RaidRooms.Add(room.Key, room);
            return room;
        }

        public void LeaveRaidRoom(RaidRoom room, Player player)
        {
            room.Members.Remove(player);
            if (room.Members.Count == 0)
                RaidRooms.Remove(room.Key);
        }

        public RaidCode LiveCode(string code)
        {
            RaidCode found;
            if (code == null || !RaidCodes.TryGetValue(code, out found) || found.Expire <= DateTime.Now)
                throw Error(ContentsErrorCode.PrivateNotFoundCode);
            return found;
        }

        public RaidCode NewRaidCode(Player player, int raidId)
        {
            if (RaidCodes.Values.Any(c => c.OwnerId == player.Row.PlayerId && c.Expire > DateTime.Now))
                throw Error(ContentsErrorCode.PrivateAlreadyHasCode);
            for (int tries = 0; tries < 100; tries++)
            {
                string code = codes.Next(100000, 1000000).ToString();
                RaidCode old;
                if (RaidCodes.TryGetValue(code, out old) && old.Expire > DateTime.Now)
                    continue;
                var made = new RaidCode { Code = code, RaidId = raidId, OwnerId = player.Row.PlayerId, Expire = DateTime.Now + RaidCodeLife };
                RaidCodes[code] = made;
                return made;
            }
            throw Error(ContentsErrorCode.PrivateFailMakeCode);
        }

        // ---- PvE rooms

        public class PvERoom
        {
            public long Id;
            public int ModeId;
            public MatchType Type;
            public SummonerGroup Group;
            public bool Started;
            public readonly List<Player> Members = new List<Player>();
            public readonly HashSet<long> Ready = new HashSet<long>();
        }

        public readonly Dictionary<long, PvERoom> PvERooms = new Dictionary<long, PvERoom>();

        public PvERoom PvERoomOf(Player player)
        {
            return PvERooms.Values.FirstOrDefault(r => !r.Started && r.Members.Contains(player));
        }

        public MatchRoomInfo RoomInfo(PvERoom room)
        {
            return new MatchRoomInfo
            {
                Room = new ReadyRoomInfo { roomIndex = (int)room.Id, keeperName = room.Members[0].Row.PlayerName, modeIndex = room.ModeId },
                UserList = room.Members.Select(MatchUser).ToList(),
            };
        }

        // ---- survival matches

        public class SurvivalMatch
        {
            public long No;
            /// <summary>Made (counting down to Start); closed (its last seconds: no one leaves or joins).</summary>
            public bool Made;
            public DateTime Start;
            public bool Completed;
            public readonly List<Player> Members = new List<Player>();
        }

        public readonly List<SurvivalMatch> SurvivalMatches = new List<SurvivalMatch>();
        /// <summary>The made match each player plays (its number), until its end for the player (SurvivalBattle.cs) or the player asks for another.</summary>
        public readonly Dictionary<long, long> SurvivalPlaying = new Dictionary<long, long>();

        public SurvivalMatch SurvivalMatchOf(Player player)
        {
            return SurvivalMatches.FirstOrDefault(m => !m.Completed && m.Members.Contains(player));
        }
    }
}
