// Stands in for the game's lobby server: guilds, friends, mail and gifts, with the rules that make and change them (costs and limits from the game's tables).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        /// <summary>Guild grades (the client's GuildForm.MemberGrade) and join types (GuildForm.JoinType).</summary>
        public const int GradeNormal = 1, GradeSubMaster = 2, GradeMaster = 3;
        public const int JoinFree = 1, JoinRequest = 2;

        public partial class Player
        {
            // Guild: the guild (0 = none), grade, what the member gave and chose.
            public int GuildId;
            public int GuildGrade;
            public long GuildExp;
            public long GuildFund;
            public int GuildBuffType;
            public int GuildBuffLevel;
            /// <summary>The day the attendance reward was taken (DateTime.MinValue: never).</summary>
            public DateTime GuildRewardDay = DateTime.MinValue;
            /// <summary>Guilds applied to, guilds that invited this player.</summary>
            public readonly List<int> GuildSubmits = new List<int>();
            public readonly List<int> GuildInvites = new List<int>();
            /// <summary>Notices shown on the next guild entry (UI_MESSAGE names with one parameter each).</summary>
            public readonly List<string> GuildPopupMsgs = new List<string>();
            public readonly List<string> GuildPopupParams = new List<string>();

            // Friends: by friend player id; requests received, by the asker's player id.
            public readonly Dictionary<long, Friendship> Friends = new Dictionary<long, Friendship>();
            public readonly List<long> FriendRequests = new List<long>();
            public DateTime GiftDay = DateTime.MinValue;
            public int GiftsSentToday;

            // Mail box: mails and gifts to this player.
            public readonly List<vt_Mail> Mails = new List<vt_Mail>();
            public readonly List<vt_Gift> Gifts = new List<vt_Gift>();
        }

        public class Friendship
        {
            public DateTime Since;
            public DateTime LastGiftSent = DateTime.MinValue;
            public DateTime LastGiftReceived = DateTime.MinValue;
        }

        public class Guild
        {
            public vt_Guild Row;
            public readonly List<long> Members = new List<long>();
            public readonly List<long> Applicants = new List<long>();
            /// <summary>Who came to the guild on each day.</summary>
            public readonly Dictionary<DateTime, HashSet<long>> Attendance = new Dictionary<DateTime, HashSet<long>>();
            public readonly List<GuildMessage> Board = new List<GuildMessage>();
        }

        readonly Dictionary<int, Guild> guilds = new Dictionary<int, Guild>();
        int lastGuildId = 0;
        long lastMailId = 400000;
        long lastGiftId = 500000;

        public IEnumerable<Player> Players { get { return accounts.Values.SelectMany(a => a.Players); } }
        public IEnumerable<Guild> Guilds { get { return guilds.Values; } }

        public Player PlayerById(long playerId)
        {
            return Players.FirstOrDefault(p => p.Row.PlayerId == playerId);
        }

        public Player PlayerByName(string name)
        {
            return Players.FirstOrDefault(p => string.Equals(p.Row.PlayerName, name, StringComparison.OrdinalIgnoreCase));
        }

        public Account AccountOf(Player player)
        {
            return FindAccount(player.Row.AccountId);
        }

        /// <summary>A system variable, or the given value when the shipped table has none.</summary>
        public int SystemValue(SystemVariable id, int otherwise)
        {
            return Value(id, otherwise);
        }

        int Value(SystemVariable id, int otherwise)
        {
            string value;
            return systemValues.TryGetValue((int)id, out value) ? int.Parse(value) : otherwise;
        }

        public vt_Profile Profile(Player p)
        {
            Account account = AccountOf(p);
            Guild guild = GuildOf(p);
            return new vt_Profile
            {
                AccountId = p.Row.AccountId,
                PlayerId = p.Row.PlayerId,
                PlayerName = p.Row.PlayerName,
                GuildId = guild != null ? guild.Row.GuildId : 0,
                GuildName = guild != null ? guild.Row.Name : "",
                FacebookId = "",
                Country = account != null ? account.Row.Location : "",
                IsOnline = Online != null && Online(p.Row.PlayerId),
                Level = p.Row.Level,
                LastLoginDt = p.Row.LastLoginDt,
                BodyType = p.Row.BodyType,
                ArenaRank = p.Row.ArenaRank,
                ProfileImage = p.Row.ProfileImage,
                ArenaPoint = p.ArenaPoint,
                NationalAthlete = p.Row.NationalAthlete,
            };
        }

        /// <summary>Whether a player is selected on some connection (set by the services).</summary>
        public Func<long, bool> Online;

        // ---- guilds

        public Guild GuildOf(Player p)
        {
            Guild guild;
            return p.GuildId != 0 && guilds.TryGetValue(p.GuildId, out guild) ? guild : null;
        }

        public Guild FindGuild(int guildId)
        {
            Guild guild;
            if (!guilds.TryGetValue(guildId, out guild))
                throw Error(ContentsErrorCode.GuildNotFound, "guild " + guildId);
            return guild;
        }

        Guild MyGuild(Player p)
        {
            Guild guild = GuildOf(p);
            if (guild == null)
                throw Error(ContentsErrorCode.GuildMemberNotFound, "not in a guild");
            return guild;
        }

        Guild MyGuildAsManager(Player p)
        {
            Guild guild = MyGuild(p);
            if (p.GuildGrade < GradeSubMaster)
                throw Error(ContentsErrorCode.GuildRankUnauthorized);
            return guild;
        }

        Dictionary<string, string> GuildLevelRow(int level)
        {
            return Rows("l_Guild").FirstOrDefault(r => int.Parse(r["Level"]) == level);
        }

        /// <summary>The guild as the client sees it: its counts, its master, today's attendance.</summary>
        public vt_Guild GuildRow(Guild guild)
        {
            Player master = guild.Members.Select(PlayerById).FirstOrDefault(m => m != null && m.GuildGrade == GradeMaster);
            guild.Row.MemberCount = guild.Members.Count;
            guild.Row.MasterName = master != null ? master.Row.PlayerName : "";
            guild.Row.MasterLevel = master != null ? master.Row.Level : 0;
            guild.Row.AttendanceCount = Attended(guild, DateTime.Today).Count;
            return guild.Row;
        }

        public vt_GuildMember MemberRow(Player p)
        {
            return new vt_GuildMember
            {
                Profile = Profile(p),
                Grade = p.GuildGrade,
                Exp = p.GuildExp,
                Fund = p.GuildFund,
                BuffType = p.GuildBuffType,
                BuffLevel = p.GuildBuffLevel,
                IsAttendance = GuildOf(p) != null && Attended(GuildOf(p), DateTime.Today).Contains(p.Row.PlayerId),
            };
        }

        HashSet<long> Attended(Guild guild, DateTime day)
        {
            HashSet<long> set;
            if (!guild.Attendance.TryGetValue(day.Date, out set))
                guild.Attendance[day.Date] = set = new HashSet<long>();
            return set;
        }

        public void CheckGuildName(string name)
        {
            int min = Value(SystemVariable.GuildNameStringMin, 2), max = Value(SystemVariable.GuildNameStringMax, 12);
            if (string.IsNullOrEmpty(name) || name.Length < min || name.Length > max)
                throw Error(ContentsErrorCode.GuildNameTooShortOrTooLong);
            if (!name.All(char.IsLetterOrDigit))
                throw Error(ContentsErrorCode.GuildNameNoSpecialCharsAllowed);
            foreach (var row in Rows("l_Prohibited"))
                if (row["Text"].Length > 0 && name.IndexOf(row["Text"], StringComparison.OrdinalIgnoreCase) >= 0)
                    throw Error(ContentsErrorCode.GuildNameProhibited);
            if (guilds.Values.Any(g => string.Equals(g.Row.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw Error(ContentsErrorCode.GuildNameUsedAlready);
        }

        /// <summary>A level 1 guild with its maker as master, for the gold l_SystemVariable CreateGuildGoldCount names.</summary>
        public Guild BuildGuild(Player p, string name, int flagId, int joinType)
        {
            if (GuildOf(p) != null)
                throw Error(ContentsErrorCode.GuildMemberAlready);
            if (p.Row.Level < Value(SystemVariable.GuildJoinNeedLevel, 1))
                throw Error(ContentsErrorCode.GuildMemberLevelLimit);
            CheckGuildName(name);
            if (!Rows("l_GuildFlag").Any(r => int.Parse(r["Id"]) == flagId))
                throw Error(ContentsErrorCode.GuildRequestInvalid, "flag " + flagId);
            if (joinType != JoinFree && joinType != JoinRequest)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "join type " + joinType);
            int cost = SystemValue(SystemVariable.CreateGuildGoldCount);
            if (p.Row.Gold < cost)
                throw Error(ContentsErrorCode.NotEnoughGold);
            var first = GuildLevelRow(1);
            p.Row.Gold -= cost;
            var guild = new Guild
            {
                Row = new vt_Guild
                {
                    GuildId = ++lastGuildId,
                    Name = name,
                    Level = 1,
                    MemberMaxCount = first != null ? int.Parse(first["GuildMember"]) : 10,
                    FlagId = flagId,
                    JoinType = joinType,
                    Notice = "",
                    Introduce = "",
                    EnchantBuffExpirationTime = DateTime.Now,
                },
            };
            guilds.Add(guild.Row.GuildId, guild);
            Join(guild, p, GradeMaster);
            return guild;
        }

        void Join(Guild guild, Player p, int grade)
        {
            if (guild.Members.Count >= guild.Row.MemberMaxCount)
                throw Error(ContentsErrorCode.GuildMemberCountLimit);
            foreach (Guild other in guilds.Values)
                other.Applicants.Remove(p.Row.PlayerId);
            p.GuildSubmits.Clear();
            p.GuildInvites.Remove(guild.Row.GuildId);
            guild.Members.Add(p.Row.PlayerId);
            p.GuildId = guild.Row.GuildId;
            p.GuildGrade = grade;
            p.GuildExp = p.GuildFund = 0;
            p.GuildBuffType = p.GuildBuffLevel = 0;
        }

        void Leave(Guild guild, Player p)
        {
            guild.Members.Remove(p.Row.PlayerId);
            p.GuildId = 0;
            p.GuildGrade = 0;
        }

        /// <summary>Joins at once when the guild is free to join (true), or applies (false).</summary>
        public bool SubmitGuildMember(Player p, int guildId)
        {
            Guild guild = FindGuild(guildId);
            if (GuildOf(p) != null)
                throw Error(ContentsErrorCode.GuildMemberAlready);
            if (p.Row.Level < Value(SystemVariable.GuildJoinNeedLevel, 1))
                throw Error(ContentsErrorCode.GuildMemberLevelLimit);
            if (guild.Row.JoinType == 0)
                throw Error(ContentsErrorCode.GuildJoinClosed);
            if (guild.Members.Count >= guild.Row.MemberMaxCount)
                throw Error(ContentsErrorCode.GuildMemberCountLimit);
            if (guild.Row.JoinType == JoinFree)
            {
                Join(guild, p, GradeNormal);
                return true;
            }
            if (guild.Applicants.Contains(p.Row.PlayerId))
                throw Error(ContentsErrorCode.GuildSubmittedAlready);
            if (p.GuildSubmits.Count >= 5)
                throw Error(ContentsErrorCode.GuildSubmittedTooMany);
            guild.Applicants.Add(p.Row.PlayerId);
            p.GuildSubmits.Add(guildId);
            return false;
        }

        public void CancelGuildMember(Player p, int guildId)
        {
            Guild guild = FindGuild(guildId);
            if (!guild.Applicants.Remove(p.Row.PlayerId))
                throw Error(ContentsErrorCode.GuildNotSubmitted);
            p.GuildSubmits.Remove(guildId);
        }

        public void AcceptGuildMember(Player manager, long playerId, bool accept)
        {
            Guild guild = MyGuildAsManager(manager);
            Player applicant = PlayerById(playerId);
            if (applicant == null || !guild.Applicants.Contains(playerId))
                throw Error(ContentsErrorCode.GuildNotSubmitted);
            if (!accept)
            {
                guild.Applicants.Remove(playerId);
                applicant.GuildSubmits.Remove(guild.Row.GuildId);
                return;
            }
            if (GuildOf(applicant) != null)
            {
                guild.Applicants.Remove(playerId);
                throw Error(ContentsErrorCode.GuildMemberAlready);
            }
            Join(guild, applicant, GradeNormal);
        }

        /// <summary>An invitation: the player gets a mail whose title names the invite and whose contents are the guild id.</summary>
        public void InviteGuildMember(Player manager, long playerId)
        {
            Guild guild = MyGuildAsManager(manager);
            Player target = PlayerById(playerId);
            if (target == null)
                throw Error(ContentsErrorCode.UnknownUser);
            if (GuildOf(target) != null)
                throw Error(ContentsErrorCode.GuildMemberAlready);
            if (target.GuildInvites.Contains(guild.Row.GuildId))
                throw Error(ContentsErrorCode.GuildInvitedAlready);
            target.GuildInvites.Add(guild.Row.GuildId);
            SendMail(manager, target, UI_MESSAGE.GuildInviteTitle.ToString(), guild.Row.GuildId.ToString());
        }

        public void AnswerInvitation(Player p, int guildId, bool accept)
        {
            if (!p.GuildInvites.Contains(guildId))
                throw Error(ContentsErrorCode.GuildNotInvited);
            Guild guild = FindGuild(guildId);
            if (!accept)
            {
                p.GuildInvites.Remove(guildId);
                return;
            }
            if (GuildOf(p) != null)
                throw Error(ContentsErrorCode.GuildMemberAlready);
            Join(guild, p, GradeNormal);
        }

        /// <summary>A master leaves only by disbanding (DeactivateGuild), the last member with it.</summary>
        public void DropOutGuild(Player p)
        {
            Guild guild = MyGuild(p);
            if (p.GuildGrade == GradeMaster)
                throw Error(ContentsErrorCode.GuildCannotDeactivate, "the master cannot leave");
            Leave(guild, p);
        }

        public void DeactivateGuild(Player p)
        {
            Guild guild = MyGuild(p);
            if (p.GuildGrade != GradeMaster)
                throw Error(ContentsErrorCode.GuildRankUnauthorized);
            if (guild.Members.Count > 1)
                throw Error(ContentsErrorCode.GuildCannotDeactivate);
            Leave(guild, p);
            foreach (Player applicant in guild.Applicants.Select(PlayerById).Where(a => a != null))
                applicant.GuildSubmits.Remove(guild.Row.GuildId);
            guilds.Remove(guild.Row.GuildId);
        }

        public void BanishGuildMember(Player manager, long playerId)
        {
            Guild guild = MyGuildAsManager(manager);
            Player target = PlayerById(playerId);
            if (target == null || target.GuildId != guild.Row.GuildId)
                throw Error(ContentsErrorCode.GuildMemberNotFound);
            if (target.GuildGrade >= manager.GuildGrade)
                throw Error(ContentsErrorCode.GuildRankUnauthorized);
            Leave(guild, target);
            target.GuildPopupMsgs.Add(UI_MESSAGE.GuildPopupExileExplain.ToString());
            target.GuildPopupParams.Add(guild.Row.Name);
        }

        /// <summary>The master names a sub-master (one), a normal member, or hands over the mastership.</summary>
        public void ChangeMemberGrade(Player master, long playerId, int grade)
        {
            Guild guild = MyGuild(master);
            if (master.GuildGrade != GradeMaster)
                throw Error(ContentsErrorCode.GuildRankUnauthorized);
            Player target = PlayerById(playerId);
            if (target == null || target.GuildId != guild.Row.GuildId || target == master)
                throw Error(ContentsErrorCode.GuildMemberNotFound);
            if (grade < GradeNormal || grade > GradeMaster)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "grade " + grade);
            if (grade == GradeSubMaster && guild.Members.Select(PlayerById).Any(m => m != null && m != target && m.GuildGrade == GradeSubMaster))
                throw Error(ContentsErrorCode.GuildRankFullyFilled);
            if (grade == GradeMaster)
            {
                master.GuildGrade = GradeNormal;
                target.GuildPopupMsgs.Add(UI_MESSAGE.GuildPopupDelegateExplain.ToString());
                target.GuildPopupParams.Add(guild.Row.Name);
            }
            else if (grade == GradeSubMaster)
            {
                target.GuildPopupMsgs.Add(UI_MESSAGE.GuildPopupViceDelegateExplain.ToString());
                target.GuildPopupParams.Add(guild.Row.Name);
            }
            target.GuildGrade = grade;
        }

        /// <summary>Gold given to the guild: the guild's fund and experience grow by it, and the member's share.</summary>
        public long Contribute(Player p, int gold)
        {
            Guild guild = MyGuild(p);
            if (gold <= 0)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "gold " + gold);
            if (p.Row.Gold < gold)
                throw Error(ContentsErrorCode.NotEnoughGold);
            p.Row.Gold -= gold;
            p.GuildFund += gold;
            p.GuildExp += gold;
            guild.Row.Fund += gold;
            guild.Row.Exp += gold;
            return guild.Row.Fund;
        }

        public void ContributeCoin(Player p, int coin)
        {
            Guild guild = MyGuild(p);
            if (coin <= 0)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "coin " + coin);
            if (p.Row.GuildCoin < coin)
                throw Error(ContentsErrorCode.NotEnoughGuildCoin);
            p.Row.GuildCoin -= coin;
            p.GuildFund += coin;
            guild.Row.Fund += coin;
        }

        /// <summary>The next level of l_Guild, for its experience and fund: more members, guild points.</summary>
        public Guild LevelUpGuild(Player p, int nextLevel)
        {
            Guild guild = MyGuildAsManager(p);
            var row = GuildLevelRow(nextLevel);
            if (nextLevel != guild.Row.Level + 1 || row == null)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "level " + nextLevel);
            if (guild.Row.Exp < long.Parse(row["NeedExp"]))
                throw Error(ContentsErrorCode.GuildExpShort);
            long fund = long.Parse(row["NeedGuildGold"]);
            if (guild.Row.Fund < fund)
                throw Error(ContentsErrorCode.GuildFundInsufficient);
            guild.Row.Fund -= fund;
            guild.Row.Level = nextLevel;
            guild.Row.MemberMaxCount = int.Parse(row["GuildMember"]);
            guild.Row.GuildPoint += int.Parse(row["GetGuildPoint"]);
            return guild;
        }

        Dictionary<string, string> BuffRow(int buffType, int level)
        {
            var row = Rows("l_GuildBuff").FirstOrDefault(r => int.Parse(r["GuildBuffType"]) == buffType && int.Parse(r["GuildBuffLevel"]) == level);
            if (row == null)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "buff " + buffType + " level " + level);
            return row;
        }

        void Pay(Guild guild, Dictionary<string, string> row)
        {
            if (guild.Row.GuildPoint < int.Parse(row["NeedGuildPoint"]))
                throw Error(ContentsErrorCode.GuildPointInsufficient);
            if (guild.Row.Fund < long.Parse(row["NeedGuildGold"]))
                throw Error(ContentsErrorCode.GuildFundInsufficient);
            guild.Row.GuildPoint -= int.Parse(row["NeedGuildPoint"]);
            guild.Row.Fund -= long.Parse(row["NeedGuildGold"]);
        }

        static int BuffLevel(vt_Guild g, int buffType)
        {
            switch (buffType)
            {
                case 1: return g.Buff1Level;
                case 2: return g.Buff2Level;
                case 3: return g.Buff3Level;
                default: throw Error(ContentsErrorCode.GuildRequestInvalid, "buff " + buffType);
            }
        }

        /// <summary>The guild opens the next level of a buff (l_GuildBuff: guild points and fund).</summary>
        public Guild EnableGuildBuff(Player p, int buffType, int nextLevel)
        {
            Guild guild = MyGuildAsManager(p);
            if (nextLevel != BuffLevel(guild.Row, buffType) + 1)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "buff level " + nextLevel);
            Pay(guild, BuffRow(buffType, nextLevel));
            if (buffType == 1) guild.Row.Buff1Level = nextLevel;
            else if (buffType == 2) guild.Row.Buff2Level = nextLevel;
            else guild.Row.Buff3Level = nextLevel;
            return guild;
        }

        /// <summary>A member wears one buff of a level the guild has opened.</summary>
        public void SelectGuildBuff(Player p, int buffType, int level)
        {
            Guild guild = MyGuild(p);
            if (level < 1 || level > BuffLevel(guild.Row, buffType))
                throw Error(ContentsErrorCode.GuildRequestInvalid, "buff level " + level);
            p.GuildBuffType = buffType;
            p.GuildBuffLevel = level;
        }

        /// <summary>The guild strengthens an opened buff for all for its keep time (hours).</summary>
        public Guild EnchantGuildBuff(Player p, int buffType, int level)
        {
            Guild guild = MyGuildAsManager(p);
            if (level < 1 || level > BuffLevel(guild.Row, buffType))
                throw Error(ContentsErrorCode.GuildRequestInvalid, "buff level " + level);
            var row = BuffRow(buffType, level);
            Pay(guild, row);
            guild.Row.EnchantBuffType = buffType;
            guild.Row.EnchantBuffLevel = level;
            guild.Row.EnchantBuffExpirationTime = DateTime.Now.AddHours(int.Parse(row["GuildBuffKeepTime"]));
            return guild;
        }

        Dictionary<string, string> DailyRow(int level)
        {
            return Rows("l_GuildDailyReward").FirstOrDefault(r => int.Parse(r["Level"]) == level);
        }

        public Guild LevelUpGuildAttendance(Player p, int nextLevel)
        {
            Guild guild = MyGuildAsManager(p);
            var row = DailyRow(nextLevel);
            if (nextLevel != Math.Max(1, guild.Row.AttendanceLevel) + 1 || row == null)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "attendance level " + nextLevel);
            if (guild.Row.GuildPoint < int.Parse(row["NeedGuildPoint"]))
                throw Error(ContentsErrorCode.GuildPointInsufficient);
            guild.Row.GuildPoint -= int.Parse(row["NeedGuildPoint"]);
            guild.Row.AttendanceLevel = nextLevel;
            return guild;
        }

        /// <summary>A member's entry counts as today's attendance.</summary>
        public void Attend(Player p)
        {
            Guild guild = GuildOf(p);
            if (guild != null)
                Attended(guild, DateTime.Today).Add(p.Row.PlayerId);
        }

        /// <summary>Yesterday's attendance earns today's reward: the gold of the highest condition it met.</summary>
        public long AttendanceRewardGold(Guild guild)
        {
            var row = DailyRow(Math.Max(1, guild.Row.AttendanceLevel));
            if (row == null)
                return 0;
            int count = Attended(guild, DateTime.Today.AddDays(-1)).Count;
            long gold = 0;
            for (int i = 1; i <= 3; i++)
                if (count >= int.Parse(row["Condition" + i]))
                    gold = long.Parse(row["RewardGold" + i]);
            return gold;
        }

        public GuildAttendanceRewardState AttendanceState(Player p)
        {
            Guild guild = GuildOf(p);
            if (guild == null)
                return GuildAttendanceRewardState.NotExist;
            if (p.GuildRewardDay == DateTime.Today)
                return GuildAttendanceRewardState.Done;
            return AttendanceRewardGold(guild) > 0 ? GuildAttendanceRewardState.Ready : GuildAttendanceRewardState.NotExist;
        }

        public GuildAttendanceRewardState TakeAttendanceReward(Player p)
        {
            Guild guild = MyGuild(p);
            GuildAttendanceRewardState state = AttendanceState(p);
            if (state != GuildAttendanceRewardState.Ready)
                throw Error(ContentsErrorCode.GuildRequestInvalid, "attendance reward " + state);
            p.Row.Gold += AttendanceRewardGold(guild);
            p.GuildRewardDay = DateTime.Today;
            return GuildAttendanceRewardState.Done;
        }

        public GuildAttendanceReward AttendanceInfo(Player p)
        {
            Guild guild = MyGuild(p);
            int level = Math.Max(1, guild.Row.AttendanceLevel);
            return new GuildAttendanceReward
            {
                AttendanceLevel = level,
                AttendanceCount = Attended(guild, DateTime.Today).Count,
                YesterdayAttendanceLevel = level,
                YesterdayAttendanceCount = Attended(guild, DateTime.Today.AddDays(-1)).Count,
            };
        }

        /// <summary>Guilds by level, then fund (the ranking order).</summary>
        public List<Guild> RankedGuilds()
        {
            return guilds.Values.OrderByDescending(g => g.Row.Level).ThenByDescending(g => g.Row.Fund).ThenBy(g => g.Row.GuildId).ToList();
        }

        // ---- friends

        public vt_FriendState FriendState(Player p)
        {
            if (p.GiftDay != DateTime.Today)
            {
                p.GiftDay = DateTime.Today;
                p.GiftsSentToday = 0;
            }
            int limit = Value(SystemVariable.GiftsForFriendsLimit, 10);
            return new vt_FriendState
            {
                AccountId = p.Row.AccountId,
                PlayerId = p.Row.PlayerId,
                LastGiftDateTime = p.Friends.Values.Select(f => f.LastGiftSent).DefaultIfEmpty(DateTime.MinValue).Max(),
                SendGiftCount = p.GiftsSentToday,
                LastDeleteFriendDateTime = DateTime.MinValue,
                DeleteFriendCount = 0,
                FriendCount = p.Friends.Count,
                GiftPossibleCount = Math.Max(0, limit - p.GiftsSentToday),
                DeletFriendPossibleCount = 0,
            };
        }

        Player Someone(long accountId, long playerId)
        {
            Player p = PlayerById(playerId);
            if (p == null || p.Row.AccountId != accountId)
                throw Error(ContentsErrorCode.UnknownUser);
            return p;
        }

        int MaxFriends { get { return Value(SystemVariable.FriendMaxCount, 50); } }

        public void ProposeFriends(Player me, long accountId, long playerId)
        {
            Player target = Someone(accountId, playerId);
            if (target == me)
                throw Error(ContentsErrorCode.CantRequestFriendshipToMyself);
            if (me.Friends.ContainsKey(playerId))
                throw Error(ContentsErrorCode.AlreadyFriendship);
            if (target.FriendRequests.Contains(me.Row.PlayerId))
                throw Error(ContentsErrorCode.DoneRequestFriendship);
            if (me.Friends.Count >= MaxFriends)
                throw Error(ContentsErrorCode.NotEnoughMyFriendList);
            if (target.Friends.Count >= MaxFriends)
                throw Error(ContentsErrorCode.TargetUserFriendListFull);
            if (target.FriendRequests.Count >= Value(SystemVariable.RequestFriendsCount, 20))
                throw Error(ContentsErrorCode.CantRequestFriendship);
            target.FriendRequests.Add(me.Row.PlayerId);
        }

        public void AnswerFriend(Player me, long accountId, long playerId, bool accept)
        {
            Player asker = Someone(accountId, playerId);
            if (!me.FriendRequests.Contains(playerId))
                throw Error(ContentsErrorCode.FriendDoesNotExist);
            if (accept)
            {
                if (me.Friends.Count >= MaxFriends)
                    throw Error(ContentsErrorCode.NotEnoughMyFriendList);
                if (asker.Friends.Count >= MaxFriends)
                    throw Error(ContentsErrorCode.NotEnoughOppositeFriendList);
                me.Friends[playerId] = new Friendship { Since = DateTime.Now };
                asker.Friends[me.Row.PlayerId] = new Friendship { Since = DateTime.Now };
                asker.FriendRequests.Remove(me.Row.PlayerId);
            }
            me.FriendRequests.Remove(playerId);
        }

        public void DismissFriend(Player me, long accountId, long playerId)
        {
            Player friend = Someone(accountId, playerId);
            if (!me.Friends.Remove(playerId))
                throw Error(ContentsErrorCode.FriendDoesNotExist);
            friend.Friends.Remove(me.Row.PlayerId);
        }

        /// <summary>
        /// A gift to a friend: the item l_SystemVariable names, once per friend in its cool time
        /// (hours), at most GiftsForFriendsLimit a day.
        /// </summary>
        public void SendFriendGift(Player me, long accountId, long playerId)
        {
            Player friend = Someone(accountId, playerId);
            Friendship friendship;
            if (!me.Friends.TryGetValue(playerId, out friendship))
                throw Error(ContentsErrorCode.FriendDoesNotExist);
            FriendState(me);
            if (me.GiftsSentToday >= Value(SystemVariable.GiftsForFriendsLimit, 10))
                throw Error(ContentsErrorCode.FriendGiftCountFull);
            if (DateTime.Now < friendship.LastGiftSent.AddHours(Value(SystemVariable.GiftsForFriendsCooltime, 1)))
                throw Error(ContentsErrorCode.FriendGiftTimeLimit);
            friendship.LastGiftSent = DateTime.Now;
            me.GiftsSentToday++;
            friend.Friends[me.Row.PlayerId].LastGiftReceived = DateTime.Now;
            AddGift(me, friend, "", "",
                SystemValue(SystemVariable.GifForFriendstItemIndex), SystemValue(SystemVariable.GifForFriendstItemCount),
                Value(SystemVariable.GifForFriendstItemExpireTime, 7), GiftType.PlayerGift);
        }

        public FriendPresence Presence(Player me, long friendId)
        {
            Player friend = PlayerById(friendId);
            Friendship f = me.Friends[friendId];
            return new FriendPresence
            {
                Friend = new vv_Friend
                {
                    AccountId = me.Row.AccountId,
                    PlayerId = me.Row.PlayerId,
                    FriendAccountId = friend.Row.AccountId,
                    FriendPlayerId = friend.Row.PlayerId,
                    FriendPlayerName = friend.Row.PlayerName,
                    FriendLevel = friend.Row.Level,
                    RegisterDate = f.Since,
                    LastLoginDate = friend.Row.LastLoginDt,
                    SendGiftDate = f.LastGiftSent,
                    ReceiveGiftDate = f.LastGiftReceived,
                },
                Profile = Profile(friend),
            };
        }

        public FriendCandidate Candidate(Player p)
        {
            return new FriendCandidate { Profile = Profile(p), Player = p.Row };
        }

        // ---- mail and gifts

        public vt_Mail SendMail(Player from, Player to, string title, string contents)
        {
            var mail = new vt_Mail
            {
                MailId = ++lastMailId,
                ReadFlag = 0,
                AccountId = to.Row.AccountId,
                PlayerId = to.Row.PlayerId,
                Title = title ?? "",
                Contents = contents ?? "",
                SenderName = from != null ? from.Row.PlayerName : "",
                SenderAccountId = from != null ? from.Row.AccountId : 0,
                SenderPlayerId = from != null ? from.Row.PlayerId : 0,
                CreateDt = DateTime.Now,
                ExpireDt = DateTime.Now.AddDays(Value(SystemVariable.FriendMailExpireTime, 30)),
            };
            to.Mails.Insert(0, mail);
            return mail;
        }

        /// <summary>A player's mail to another: not to oneself, with contents.</summary>
        public void WriteMail(Player from, Player to, string title, string contents)
        {
            if (to == null)
                throw Error(ContentsErrorCode.UnknownUser);
            if (to == from || string.IsNullOrEmpty(contents))
                throw Error(ContentsErrorCode.MailSendFail);
            SendMail(from, to, title, contents);
        }

        public vt_Gift AddGift(Player from, Player to, string title, string contents, int itemId, int count, int days, GiftType type)
        {
            var gift = new vt_Gift
            {
                GiftId = ++lastGiftId,
                AccountId = to.Row.AccountId,
                PlayerId = to.Row.PlayerId,
                GiftType = type,
                Title = title ?? "",
                SenderName = from != null ? from.Row.PlayerName : "",
                SenderAccountId = from != null ? from.Row.AccountId : 0,
                SenderPlayerId = from != null ? from.Row.PlayerId : 0,
                CreateDt = DateTime.Now,
                ExpireDt = DateTime.Now.AddDays(days),
                ItemId = itemId,
                Count = count,
            };
            to.Gifts.Add(gift);
            return gift;
        }

        /// <summary>
        /// A gift of one's own: gold (item 13) from the purse, gold bars (12) from the account's cash,
        /// other items from the inventory (not locked).
        /// </summary>
        public void SendGift(Player from, Player to, string title, string contents, int itemId, int count, GiftType type)
        {
            if (to == null)
                throw Error(ContentsErrorCode.UnknownUser);
            if (to == from || count <= 0)
                throw Error(ContentsErrorCode.MailSendFail);
            if (itemId == GoldItem)
            {
                if (from.Row.Gold < count)
                    throw Error(ContentsErrorCode.NotEnoughGold);
                from.Row.Gold -= count;
            }
            else if (itemId == GoldbarItem)
            {
                Account account = AccountOf(from);
                if (account.Row.Cash < count)
                    throw Error(ContentsErrorCode.NotEnoughCash);
                account.Row.Cash -= count;
            }
            else
            {
                vt_PlayerItem item = from.Items.FirstOrDefault(i => i.ItemId == itemId && !i.IsLocked && i.Count >= count);
                if (item == null)
                    throw Error(ContentsErrorCode.NotEnoughItemCount);
                item.Count -= count;
                if (item.Count == 0)
                    from.Items.Remove(item);
            }
            AddGift(from, to, title, contents, itemId, count, Value(SystemVariable.FriendMailExpireTime, 30), type);
        }

        public const int GoldbarItem = 12, GoldItem = 13;

        /// <summary>Takes a gift: gold and gold bars to the purse, other items to the inventory (those are answered).</summary>
        public List<vt_PlayerItem> ReceiveGift(Player p, vt_Gift gift)
        {
            p.Gifts.Remove(gift);
            var given = new List<vt_PlayerItem>();
            if (gift.ItemId == GoldItem)
                p.Row.Gold += gift.Count;
            else if (gift.ItemId == GoldbarItem)
                AccountOf(p).Row.Cash += gift.Count;
            else
                given.Add(GiveItem(p, gift.ItemId, gift.Count));
            return given;
        }
    }
}
