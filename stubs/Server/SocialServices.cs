// Stands in for the game's lobby server: the guild, friend, mail and chat services (GuildRpc, FriendRpc, MailRpc, ChatRpc with ChatNotiRpc pushed over the connection), answered from the lobby's state (SocialState.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class LobbyService : GuildRpc.Iface, FriendRpc.Iface, MailRpc.Iface
    {
        const string ChatNotiService = "ChatNotiRpc";

        /// <summary>The selected player, with the lobby told who is online (the profiles show it).</summary>
        Lobby.Player Me()
        {
            if (lobby.Online == null)
                lobby.Online = id => sessions().Any(s => s.Joined && s.PlayerId == id);
            return Selected();
        }

        // ---- GuildRpc

        /// <summary>The player's guild entry: it counts as today's attendance; the notices waiting are handed over once.</summary>
        public new GuildEntrance EnterGuild()
        {
            Lobby.Player me = Me();
            Lobby.Guild guild = lobby.GuildOf(me);
            lobby.Attend(me);
            var entrance = new GuildEntrance
            {
                GuildId = guild != null ? guild.Row.GuildId : 0,
                Grade = guild != null ? me.GuildGrade : 0,
                ExistRequestJoin = guild != null && me.GuildGrade >= Lobby.GradeSubMaster && guild.Applicants.Count > 0,
                State = lobby.AttendanceState(me),
                PopupMsgs = me.GuildPopupMsgs.ToList(),
                PopupParams = me.GuildPopupParams.ToList(),
            };
            me.GuildPopupMsgs.Clear();
            me.GuildPopupParams.Clear();
            return entrance;
        }

        /// <summary>Guilds open to join that the player has not applied to, best first.</summary>
        public new List<vt_Guild> GetGuildList(int offset, int count)
        {
            Lobby.Player me = Me();
            return lobby.RankedGuilds().Where(g => g.Row.JoinType != 0 && !g.Row.IsPrivateGuild && !g.Applicants.Contains(me.Row.PlayerId)
                    && g.Members.Count < g.Row.MemberMaxCount)
                .Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).Select(lobby.GuildRow).ToList();
        }

        public new bool SubmitGuildMember(int guildId)
        {
            return lobby.SubmitGuildMember(Me(), guildId);
        }

        public new List<vt_Guild> SubmitGuildList()
        {
            return Me().GuildSubmits.Select(id => lobby.FindGuild(id)).Select(lobby.GuildRow).ToList();
        }

        public new void CancelGuildMember(int guildId)
        {
            lobby.CancelGuildMember(Me(), guildId);
        }

        public new List<vt_Guild> FindGuildList(string keyword)
        {
            Me();
            if (string.IsNullOrEmpty(keyword))
                throw Lobby.Error(ContentsErrorCode.GuildRequestInvalid, "no keyword");
            return lobby.RankedGuilds().Where(g => g.Row.Name.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0)
                .Take(10).Select(lobby.GuildRow).ToList();
        }

        public new vt_Guild BuildGuild(string guildName, int flagId, int joinType)
        {
            return lobby.GuildRow(lobby.BuildGuild(Me(), guildName, flagId, joinType));
        }

        public new vt_Guild GetGuild(int guildId)
        {
            Me();
            return lobby.GuildRow(lobby.FindGuild(guildId));
        }

        /// <summary>Members by what they gave, most first.</summary>
        public new List<vt_GuildMember> GetGuildMembers(int guildId, int offset, int count)
        {
            Me();
            return lobby.FindGuild(guildId).Members.Select(lobby.PlayerById).Where(p => p != null)
                .OrderByDescending(p => p.GuildFund).Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).Select(lobby.MemberRow).ToList();
        }

        public new vt_GuildMember GetGuildMember(long playerId)
        {
            Me();
            Lobby.Player p = lobby.PlayerById(playerId);
            if (p == null || lobby.GuildOf(p) == null)
                throw Lobby.Error(ContentsErrorCode.GuildMemberNotFound);
            return lobby.MemberRow(p);
        }

        public new void UpdateGuildNotice(string notice)
        {
            ManagedGuild().Row.Notice = notice ?? "";
        }

        public new void UpdateGuildIntroduce(string introduce)
        {
            ManagedGuild().Row.Introduce = introduce ?? "";
        }

        public new void ChangeGuildJoinType(int joinType)
        {
            if (joinType < 0 || joinType > Lobby.JoinRequest)
                throw Lobby.Error(ContentsErrorCode.GuildRequestInvalid, "join type " + joinType);
            ManagedGuild().Row.JoinType = joinType;
        }

        Lobby.Guild ManagedGuild()
        {
            Lobby.Player me = Me();
            Lobby.Guild guild = lobby.GuildOf(me);
            if (guild == null)
                throw Lobby.Error(ContentsErrorCode.GuildMemberNotFound);
            if (me.GuildGrade < Lobby.GradeSubMaster)
                throw Lobby.Error(ContentsErrorCode.GuildRankUnauthorized);
            return guild;
        }

        public new void BanishGuildMember(long playerId)
        {
            lobby.BanishGuildMember(Me(), playerId);
        }

        public new void ChangeMemberGrade(long playerId, int grade)
        {
            lobby.ChangeMemberGrade(Me(), playerId, grade);
        }

        public new List<vt_Profile> GetRequestedMembers()
        {
            return ManagedGuild().Applicants.Select(lobby.PlayerById).Where(p => p != null).Select(lobby.Profile).ToList();
        }

        public new void AcceptGuildMember(long playerId)
        {
            lobby.AcceptGuildMember(Me(), playerId, true);
        }

        public new void RejectGuildMember(long playerId)
        {
            lobby.AcceptGuildMember(Me(), playerId, false);
        }

        /// <summary>Players with no guild whose name holds the text (3 letters at least), ten at most.</summary>
        public new List<vt_Profile> SearchGuildMember(string name)
        {
            Me();
            if (string.IsNullOrEmpty(name) || name.Length < 3 || name.Length > lobby.SystemValue(SystemVariable.CharacterNameStringMax))
                throw Lobby.Error(ContentsErrorCode.PlaerNameMismatchLengthRule);
            return lobby.Players.Where(p => p.GuildId == 0 && p.Row.PlayerName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                .Take(10).Select(lobby.Profile).ToList();
        }

        public new void InviteGuildMember(long playerId)
        {
            lobby.InviteGuildMember(Me(), playerId);
        }

        public new void AcceptInvitedGuild(int guildId)
        {
            lobby.AnswerInvitation(Me(), guildId, true);
        }

        public new void RejectInvitedGuild(int guildId)
        {
            lobby.AnswerInvitation(Me(), guildId, false);
        }

        public new void ChangeGuildFlag(int flagId)
        {
            Lobby.Player me = Me();
            Lobby.Guild guild = lobby.GuildOf(me);
            if (guild == null || me.GuildGrade != Lobby.GradeMaster)
                throw Lobby.Error(ContentsErrorCode.GuildRankUnauthorized);
            if (!lobby.Rows("l_GuildFlag").Any(r => int.Parse(r["Id"]) == flagId))
                throw Lobby.Error(ContentsErrorCode.GuildRequestInvalid, "flag " + flagId);
            guild.Row.FlagId = flagId;
        }

        public new void DropOutGuild()
        {
            lobby.DropOutGuild(Me());
        }

        public new void DeactivateGuild()
        {
            lobby.DeactivateGuild(Me());
        }

        public new GuildAttendanceRewardState GetAttedanceReward()
        {
            return lobby.TakeAttendanceReward(Me());
        }

        public new GuildAttendanceReward GetAttendanceRewardInfo()
        {
            return lobby.AttendanceInfo(Me());
        }

        public new vt_GuildMember SelectGuildBuff(int buffType, int buffLevel)
        {
            Lobby.Player me = Me();
            lobby.SelectGuildBuff(me, buffType, buffLevel);
            return lobby.MemberRow(me);
        }

        public new vt_Guild EnableGuildBuff(int buffType, int buffNextLevel)
        {
            return lobby.GuildRow(lobby.EnableGuildBuff(Me(), buffType, buffNextLevel));
        }

        public new vt_Guild EnchantGuildBuff(int buffType, int buffLevel)
        {
            return lobby.GuildRow(lobby.EnchantGuildBuff(Me(), buffType, buffLevel));
        }

        public new vt_Guild LevelUpGuildAttendance(int nextLevel)
        {
            return lobby.GuildRow(lobby.LevelUpGuildAttendance(Me(), nextLevel));
        }

        public new vt_Guild LevelUpGuild(int nextLevel)
        {
            return lobby.GuildRow(lobby.LevelUpGuild(Me(), nextLevel));
        }

        /// <summary>No guild of an earlier life is kept here: no name to offer.</summary>
        public new string GuildinPastLife()
        {
            Me();
            return "";
        }

        public new int GuildContribution(int gold)
        {
            return (int)lobby.Contribute(Me(), gold);
        }

        public void GuildContributionCoin(int gold)
        {
            lobby.ContributeCoin(Me(), gold);
        }

        public new bool SetPrivateGuild(bool isPrivateGuild)
        {
            ManagedGuild().Row.IsPrivateGuild = isPrivateGuild;
            return isPrivateGuild;
        }

        public new List<vGuildRanking> GetGuildRankings(int offset, int count, bool passed)
        {
            Me();
            return lobby.RankedGuilds().Select((g, i) => new vGuildRanking { Guild = lobby.GuildRow(g), Ranking = i + 1, Point = (int)g.Row.Fund })
                .Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).ToList();
        }

        public new vGuildRankingInfo GetGuildRankingInfo(int guildId)
        {
            Me();
            Lobby.Guild guild = lobby.FindGuild(guildId);
            return new vGuildRankingInfo { GlobalRanking = lobby.RankedGuilds().IndexOf(guild) + 1, Point = (int)guild.Row.Fund };
        }

        /// <summary>The master renames the guild for the cash l_SystemVariable ChangeGuildNameCashCount names.</summary>
        public new string GuildRename(string name)
        {
            Lobby.Player me = Me();
            Lobby.Guild guild = lobby.GuildOf(me);
            if (guild == null || me.GuildGrade != Lobby.GradeMaster)
                throw Lobby.Error(ContentsErrorCode.GuildRankUnauthorized);
            lobby.CheckGuildName(name);
            Lobby.Account account = Joined();
            int cost = lobby.SystemValue(SystemVariable.ChangeGuildNameCashCount);
            if (account.Row.Cash < cost)
                throw Lobby.Error(ContentsErrorCode.NotEnoughCash);
            account.Row.Cash -= cost;
            guild.Row.Name = name;
            return name;
        }

        // ---- FriendRpc

        public new vt_FriendState GetFriendState()
        {
            return lobby.FriendState(Me());
        }

        public new List<FriendPresence> GetFriendList(int offset, int count)
        {
            Lobby.Player me = Me();
            return me.Friends.Keys.Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).Select(id => lobby.Presence(me, id)).ToList();
        }

        /// <summary>
        /// Players to ask (RecommendFriendCount of them): not self, not friends, not yet asked, nearest in
        /// level first; of the same country for a domestic search.
        /// </summary>
        public new List<FriendCandidate> GetFriendCandidateList(bool domesticSearch)
        {
            Lobby.Player me = Me();
            string country = Joined().Row.Location;
            return lobby.Players.Where(p => p != me && !me.Friends.ContainsKey(p.Row.PlayerId) && !p.FriendRequests.Contains(me.Row.PlayerId)
                    && (!domesticSearch || lobby.AccountOf(p).Row.Location == country))
                .OrderBy(p => Math.Abs(p.Row.Level - me.Row.Level)).Take(lobby.SystemValue(SystemVariable.RecommendFriendCount, 10))
                .Select(lobby.Candidate).ToList();
        }

        public new List<FriendCandidate> GetFriendInviteList(int offset, int count)
        {
            Lobby.Player me = Me();
            return me.FriendRequests.Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).Select(lobby.PlayerById).Where(p => p != null)
                .Select(lobby.Candidate).ToList();
        }

        public new FriendInfo GetFriendInfo(long accountId, long playerId)
        {
            Me();
            Lobby.Player p = lobby.PlayerById(playerId);
            if (p == null || p.Row.AccountId != accountId)
                throw Lobby.Error(ContentsErrorCode.UnknownUser);
            return new FriendInfo
            {
                Player = p.Row,
                PlayerArena = new vt_PlayerArena { PlayerId = p.Row.PlayerId, ArenaPoint = p.ArenaPoint, SeasonWinCount = p.Arena.Wins },
                CostumeItem = p.Costume,
                EquipItem = p.Items.Where(i => l_Item.GetEquipSlotType(l_Item.List.Find(e => e.Id == i.ItemId)) != EquipSlotType.None).ToList(),
            };
        }

        public new void ProposeFriends(long accountId, long playerId)
        {
            lobby.ProposeFriends(Me(), accountId, playerId);
        }

        public new void DimissFriends(long accountId, long playerId)
        {
            lobby.DismissFriend(Me(), accountId, playerId);
        }

        public new void AcceptFriend(long accountId, long playerId)
        {
            lobby.AnswerFriend(Me(), accountId, playerId, true);
        }

        public new void RejectFriend(long accountId, long playerId)
        {
            lobby.AnswerFriend(Me(), accountId, playerId, false);
        }

        public new vt_FriendState SendGift(long accountId, long playerId)
        {
            Lobby.Player me = Me();
            lobby.SendFriendGift(me, accountId, playerId);
            return lobby.FriendState(me);
        }

        /// <summary>A gift to every friend whose cool time is over, while the day's count lasts.</summary>
        public new vt_FriendState SendAllGift()
        {
            Lobby.Player me = Me();
            int sent = 0;
            foreach (long id in me.Friends.Keys.ToList())
            {
                try
                {
                    lobby.SendFriendGift(me, lobby.PlayerById(id).Row.AccountId, id);
                    sent++;
                }
                catch (Hwal2Exception e) when (e.ErrorCode == ContentsErrorCode.FriendGiftTimeLimit) { }
            }
            if (sent == 0 && me.Friends.Count > 0)
                throw Lobby.Error(ContentsErrorCode.FriendGiftTimeLimit);
            return lobby.FriendState(me);
        }

        public List<FriendCandidate> SearchFriendCandidateList(string friendName)
        {
            Lobby.Player me = Me();
            if (string.IsNullOrEmpty(friendName))
                throw Lobby.Error(ContentsErrorCode.UnknownUser);
            var found = lobby.Players.Where(p => p != me && p.Row.PlayerName.IndexOf(friendName, StringComparison.OrdinalIgnoreCase) >= 0)
                .Take(10).Select(lobby.Candidate).ToList();
            if (found.Count == 0)
                throw Lobby.Error(ContentsErrorCode.UnknownUser);
            return found;
        }

        // ---- MailRpc

        /// <summary>Mails not yet expired, newest first.</summary>
        public new List<vt_Mail> GetMails(int offset, int count)
        {
            Lobby.Player me = Me();
            me.Mails.RemoveAll(m => m.ExpireDt < DateTime.Now);
            return me.Mails.Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).ToList();
        }

        public new List<vt_Gift> GetGifts(int offset, int count)
        {
            Lobby.Player me = Me();
            me.Gifts.RemoveAll(g => g.ExpireDt < DateTime.Now);
            return me.Gifts.Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).ToList();
        }

        public new void ReadMail(long mailId)
        {
            vt_Mail mail = Me().Mails.FirstOrDefault(m => m.MailId == mailId);
            if (mail == null)
                throw Lobby.Error(ContentsErrorCode.NotFindReadMail);
            mail.ReadFlag = 1;
        }

        public new void WriteMail(long accountId, long playerId, string title, string contents)
        {
            Lobby.Player to = lobby.PlayerById(playerId);
            lobby.WriteMail(Me(), to != null && to.Row.AccountId == accountId ? to : null, title, contents);
        }

        public new void WriteMail2(string name, string title, string contents)
        {
            lobby.WriteMail(Me(), lobby.PlayerByName(name), title, contents);
        }

        public new void DeleteMail(long mailId)
        {
            if (Me().Mails.RemoveAll(m => m.MailId == mailId) == 0)
                throw Lobby.Error(ContentsErrorCode.MailDoesNotExist);
        }

        void MailRpc.Iface.SendGift(long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType)
        {
            Lobby.Player to = lobby.PlayerById(playerId);
            lobby.SendGift(Me(), to != null && to.Row.AccountId == accountId ? to : null, title, contents, itemId, itemCount, giftType);
        }

        public new List<vt_PlayerItem> ReceiveGift(long giftId)
        {
            Lobby.Player me = Me();
            vt_Gift gift = me.Gifts.FirstOrDefault(g => g.GiftId == giftId && g.ExpireDt >= DateTime.Now);
            if (gift == null)
                throw Lobby.Error(ContentsErrorCode.NotFindGiftMail);
            return lobby.ReceiveGift(me, gift);
        }

        /// <summary>Deletes the mails of a tab (EMailTab: Receive = players' mails, GM = the system's), only the read ones if asked.</summary>
        public new void DeleteMultiMails(int tabKind, bool onlyRead)
        {
            Lobby.Player me = Me();
            bool system = tabKind == (int)EMailTab.GM;
            if (tabKind != (int)EMailTab.GM && tabKind != (int)EMailTab.Receive)
                throw Lobby.Error(ContentsErrorCode.DeletemailFail, "tab " + tabKind);
            me.Mails.RemoveAll(m => (m.SenderAccountId == 0) == system && (!onlyRead || m.ReadFlag != 0));
        }

        public new List<vt_PlayerItem> ReceiveAllGifts()
        {
            Lobby.Player me = Me();
            var given = new List<vt_PlayerItem>();
            foreach (vt_Gift gift in me.Gifts.Where(g => g.ExpireDt >= DateTime.Now).ToList())
                given.AddRange(lobby.ReceiveGift(me, gift));
            return given;
        }

        public new vt_Player CheckUser(string nickName)
        {
            Me();
            Lobby.Player p = lobby.PlayerByName(nickName);
            if (p == null)
                throw Lobby.Error(ContentsErrorCode.UnknownUser);
            return p.Row;
        }

        // ---- ChatRpc (sends; channels are in LobbyServices.cs)

        public new ChatLoginResult ChatLogin()
        {
            Joined();
            return new ChatLoginResult();
        }

        /// <summary>A user's line goes to every selected player in the sender's channel, the sender too.</summary>
        public new void SendChatMessage(ChatMessage message)
        {
            Lobby.Player me = Me();
            if (Session.ChatChannel == 0)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "not in a chat channel");
            if (message == null || string.IsNullOrEmpty(message.Text))
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "no text");
            var line = new ChatMessage
            {
                Text = message.Text,
                ChatType = ChatType.User,
                DateTime = DateTime.Now,
                SenderName = me.Row.PlayerName,
                SenderNumber = me.Row.PlayerId,
            };
            int channel = Session.ChatChannel;
            foreach (LobbySession s in sessions().Where(s => s.Joined && s.PlayerId != 0 && s.ChatChannel == channel))
                s.Notify(ChatNotiService, p => new ChatNotiRpc.Client(p).OnReceiveChatMessage(line));
        }

        /// <summary>A guild line goes to the guild's members on line and stays on the guild's board.</summary>
        public new void SendGuildMessage(GuildMessage message)
        {
            Lobby.Player me = Me();
            Lobby.Guild guild = lobby.GuildOf(me);
            if (guild == null)
                throw Lobby.Error(ContentsErrorCode.GuildMemberNotFound);
            if (message == null || string.IsNullOrEmpty(message.Message))
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "no text");
            var line = new GuildMessage
            {
                Message = message.Message,
                PlayerName = me.Row.PlayerName,
                PlayerId = me.Row.PlayerId,
                Type = GuildChat.GuildChat,
                GuildId = guild.Row.GuildId,
            };
            guild.Board.Add(line);
            foreach (LobbySession s in sessions().Where(s => s.Joined && guild.Members.Contains(s.PlayerId)))
                s.Notify(ChatNotiService, p => new ChatNotiRpc.Client(p).OnReceiveGuildMessage(line));
        }

        public new List<GuildMessage> GetGuildBoard(int offset, int length)
        {
            Lobby.Guild guild = lobby.GuildOf(Me());
            if (guild == null)
                return new List<GuildMessage>();
            return guild.Board.AsEnumerable().Reverse().Skip(Math.Max(0, offset)).Take(Math.Max(0, length)).ToList();
        }
    }
}
