// Stands in for the game's lobby server: skill points and pages (SkillStatRpc), the survival lobby (SurvivalLobbyRpc),
// boss raids (BattleBossRaidRPC) and PvE rooms (PvERoomRpc), answered from the lobby's state and rules (RaidState.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace GameServer
{
    public partial class Server
    {
        partial void RegisterRaidServices(TMultiplexedProcessor processor)
        {
            processor.RegisterProcessor(typeof(BattleBossRaidRPC).Name, new BattleBossRaidRPC.Processor(LobbyService.Create(Lobby, () => lobby.Sessions)));
        }
    }

    public partial class LobbyService : SkillStatRpc.Iface, SurvivalLobbyRpc.Iface, BattleBossRaidRPC.Iface, PvERoomRpc.Iface
    {
        const string RaidNotiService = "BattleBossRaidNotiRPC", PvENotiService = "PvERoomNotiRpc", SurvivalNotiService = "SurvivalNotiRPC";

        /// <summary>Pushes a notification to each connection where the player is in play.</summary>
        void Notify(Lobby.Player player, string service, Action<TProtocol> send)
        {
            foreach (LobbySession s in sessions().Where(s => s.Joined && s.PlayerId == player.Row.PlayerId && s.Connected))
            {
                try { s.Notify(service, send); }
                catch (Exception) { }
            }
        }

        // ---- SkillStatRpc

        public new SkillBook EnterSkillStatPage()
        {
            return lobby.SkillBookOf(Selected());
        }

        public new void SelectSkillStatPage(int pageIndex)
        {
            Lobby.Player player = Selected();
            lobby.SkillPageOf(player, pageIndex);
            player.SkillBook.SelectedPage = pageIndex;
            player.Row.CurrentSkillPages = pageIndex;
        }

        public new BuySkillPageResult BuySkillStatPage()
        {
            return new BuySkillPageResult { MoneyDiff = lobby.BuySkillPage(Joined(), Selected()) };
        }

        public new void SaveSkillStat(int pageIndex, vt_StatOption skill)
        {
            Lobby.Player player = Selected();
            lobby.SetSkillLevel(player, lobby.SkillPageOf(player, pageIndex), skill, lobby.SkillBookOf(player).SkillPoints, false);
        }

        public new void SetUsableSkillStat(int pageIndex, vt_StatOption skill)
        {
            Lobby.Player player = Selected();
            lobby.EquipSkill(lobby.SkillPageOf(player, pageIndex), skill);
        }

        public new void ClearSkillStatPage(int pageIndex)
        {
            Lobby.Player player = Selected();
            Lobby.ClearSkills(lobby.SkillPageOf(player, pageIndex));
        }

        // ---- SurvivalLobbyRpc: the survival skill page

        public new SkillPage GetSkillPage()
        {
            return Selected().SurvivalSkills;
        }

        public new void SaveSkillStat(vt_StatOption _option)
        {
            Lobby.Player player = Selected();
            lobby.SetSkillLevel(player, player.SurvivalSkills, _option, lobby.SurvivalSkillPoints(), true);
        }

        public new void SetUsableSkillStat(vt_StatOption skill)
        {
            lobby.EquipSkill(Selected().SurvivalSkills, skill);
        }

        public new void ClearSkillStatPage()
        {
            Lobby.ClearSkills(Selected().SurvivalSkills);
        }

        // ---- SurvivalLobbyRpc: gear, rewards, record

        public new vSurvivalRentGearInfo GetRentGearInfo()
        {
            return lobby.RentGearInfo(Selected());
        }

        public new vSurvivalRentGearInfo SetCurRentGearSet(int _setNo)
        {
            Lobby.Player player = Selected();
            lobby.SelectGearSet(player, _setNo);
            return lobby.RentGearInfo(player);
        }

        public new vSurvivalRentGearInfo BuyRentGearSet(int _setNo)
        {
            Lobby.Player player = Selected();
            lobby.RentGearSet(Joined(), player, _setNo);
            return lobby.RentGearInfo(player);
        }

        public new void RecvReward(int type, int rewardId)
        {
            lobby.TakeSurvivalReward(Selected(), (SurviveRewardType)type, rewardId);
        }

        public new vSurviveRewardPage BuySurvivalAlterReweardOpen(SurviveRewardType _rType)
        {
            Lobby.Player player = Selected();
            lobby.OpenAlterReward(Joined(), player, _rType);
            return lobby.RewardPage(player);
        }

        public new vSurvivalDetailInfo GetDetailPage()
        {
            Lobby.Player player = Selected();
            return new vSurvivalDetailInfo
            {
                RewardPage = lobby.RewardPage(player),
                EquipSet = lobby.RentGearInfo(player).CurGearSet,
                Score = player.SurvivalPoints,
                CurRank = 0,
                SeasonInfo = new SurvivalBattleInfo(),
                AccureInfo = new SurvivalBattleInfo(),
                SkillPage = player.SurvivalSkills,
                SeasonOffDate = Lobby.SurvivalSeasonEnd(DateTime.Now),
            };
        }

        // ---- BattleBossRaidRPC: the day's bosses, the public match, rooms by code

        /// <summary>The bosses of the raids open today, each until the end of the hour; the player's last raid; codes are on.</summary>
        public vEnterBossRaidEx BattleBossRaidEnterEx()
        {
            Lobby.Player player = Selected();
            DateTime now = DateTime.Now;
            long remain = (long)(now.Date.AddHours(now.Hour + 1) - now).TotalSeconds;
            int last;
            lobby.LastRaid.TryGetValue(player.Row.PlayerId, out last);
            return new vEnterBossRaidEx
            {
                Monsters = lobby.Rows("l_Raid").Where(r => Lobby.RaidOpenOn(r, now))
                    .Select(r => new vBossRaidMonster { RaidId = int.Parse(r["Id"]), RemainTime = remain, Count = 1 }).ToList(),
                LastRaidId = last,
                CodeRaidOn = true,
            };
        }

        /// <summary>
        /// Waits in the raid's public room that has a seat (or a new one); the room starts when it is
        /// full or its wait is over.
        /// </summary>
        public void BattleBossRaidMatchRequest(int raidId, List<int> useList)
        {
            Lobby.Player player = Selected();
            if (lobby.RaidRoomOf(player) != null || lobby.SurvivalMatchOf(player) != null || lobby.PvERoomOf(player) != null)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "already waiting");
            lobby.CheckRaid(player, raidId);
            Lobby.RaidRoom room = lobby.RaidRooms.Values.FirstOrDefault(r => r.Public && !r.Started && r.RaidId == raidId && r.Members.Count < Lobby.RaidPartySize)
                ?? lobby.NewRaidRoom(raidId, true, null);
            room.Members.Add(player);
            lobby.LastRaid[player.Row.PlayerId] = raidId;
            ScheduleRaidStart(room);
        }

        void ScheduleRaidStart(Lobby.RaidRoom room)
        {
            TimeSpan wait = room.Members.Count >= Lobby.RaidPartySize ? Lobby.AfterAnswer : room.WaitExpire - DateTime.Now;
            lobby.Schedule(wait < Lobby.AfterAnswer ? Lobby.AfterAnswer : wait, () => StartRaid(room));
        }

        /// <summary>The room's players are told their battle room (opened on the battle server); each pays the raid's golden arrows.</summary>
        void StartRaid(Lobby.RaidRoom room)
        {
            if (room.Started || room.Members.Count == 0 || !lobby.RaidRooms.ContainsKey(room.Key))
                return;
            if (room.Members.Count < Lobby.RaidPartySize && DateTime.Now < room.WaitExpire - Lobby.AfterAnswer)
                return;
            room.Started = true;
            lobby.RaidRooms.Remove(room.Key);
            int arrows = int.Parse(lobby.Raid(room.RaidId)["NeedGoldenArrow"]);
            List<MatchUserInfo> users = room.Members.Select(lobby.MatchUser).ToList();
            GameRoomConnectionInfo battle = lobby.GameRoom(room.Key);
            lobby.OpenRaidBattle(room.Key, room.RaidId, room.Members);
            for (int i = 0; i < room.Members.Count; i++)
            {
                Lobby.Player member = room.Members[i];
                member.Row.GoldenArrow = Math.Max(0, member.Row.GoldenArrow - arrows);
                int start = i;
                Notify(member, RaidNotiService, p => new BattleBossRaidNotiRPC.Client(p).BattleBossRaidMatchComplete(users, battle, 0, start));
            }
        }

        public bool BattleBossRaidMatchRequestCancel()
        {
            Lobby.Player player = Selected();
            Lobby.RaidRoom room = lobby.RaidRoomOf(player);
            if (room == null || !room.Public)
                return false;
            lobby.LeaveRaidRoom(room, player);
            return true;
        }

        /// <summary>The owner's live code (owner, empty code: an empty answer when none), or the code asked for.</summary>
        public vPrivateBossRaid BattleBossRaidQueryPrivateCode(bool owner, string code)
        {
            Lobby.Player player = Selected();
            Lobby.RaidCode found = owner
                ? lobby.RaidCodes.Values.FirstOrDefault(c => c.OwnerId == player.Row.PlayerId && c.Expire > DateTime.Now)
                : lobby.LiveCode(code);
            return found == null ? new vPrivateBossRaid { Code = "", RaidId = 0, UtcExpire = 0 }
                : new vPrivateBossRaid { Code = found.Code, RaidId = found.RaidId, UtcExpire = found.Expire.ToBinary() };
        }

        public vPrivateBossRaid BattleBossRaidCreatePrivateKey(int raidId)
        {
            Lobby.Player player = Selected();
            lobby.CheckRaid(player, raidId);
            Lobby.RaidCode made = lobby.NewRaidCode(player, raidId);
            return new vPrivateBossRaid { Code = made.Code, RaidId = made.RaidId, UtcExpire = made.Expire.ToBinary() };
        }

        static vPrivateRaidUser RaidUser(Lobby.Player p)
        {
            return new vPrivateRaidUser { PlayerId = p.Row.PlayerId, PlayerName = p.Row.PlayerName, GuildName = "", Level = p.Row.Level };
        }

        /// <summary>Joins the code's room (made by the first who comes); the others in it are told.</summary>
        public vPrivateRaidRoom BattleBossRaidEnterPrivateRequest(string code, List<int> consumableItems)
        {
            Lobby.Player player = Selected();
            Lobby.RaidCode found = lobby.LiveCode(code);
            if (lobby.RaidRoomOf(player) != null)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "already waiting");
            lobby.CheckRaid(player, found.RaidId);
            Lobby.RaidRoom room = lobby.RaidRooms.Values.FirstOrDefault(r => r.Code == code && !r.Started);
            if (room != null && (room.Public || room.Members.Count >= Lobby.RaidPartySize))
                throw Lobby.Error(ContentsErrorCode.MatchAlreadyCompleted);
            room = room ?? lobby.NewRaidRoom(found.RaidId, false, code);
            foreach (Lobby.Player other in room.Members)
                Notify(other, RaidNotiService, p => new BattleBossRaidNotiRPC.Client(p).BattleBossRaidJoinUser(true, new List<vPrivateRaidUser> { RaidUser(player) }));
            room.Members.Add(player);
            lobby.LastRaid[player.Row.PlayerId] = found.RaidId;
            return new vPrivateRaidRoom { Code = code, Key = room.Key, Users = room.Members.Select(RaidUser).ToList() };
        }

        Lobby.RaidRoom MyRaidRoom(Lobby.Player player, long roomKey, string code)
        {
            Lobby.RaidRoom room;
            if (!lobby.RaidRooms.TryGetValue(roomKey, out room) || !room.Members.Contains(player) || (code != null && room.Code != code))
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom);
            return room;
        }

        /// <summary>
        /// The room's first player (lowest id, as the client shows the start button) opens it to the
        /// public match until the answered time (DateTime binary); then it starts.
        /// </summary>
        public long BattleBossRaidPrivateStart(string code, long roomKey)
        {
            Lobby.Player player = Selected();
            Lobby.RaidRoom room;
            if (lobby.RaidRooms.TryGetValue(roomKey, out room) && room.Public)
                throw Lobby.Error(ContentsErrorCode.MatchAlreadyCompleted);
            room = MyRaidRoom(player, roomKey, code);
            if (room.Members.Min(m => m.Row.PlayerId) != player.Row.PlayerId)
                throw Lobby.Error(ContentsErrorCode.NotHaveEnoughPermissions);
            room.Public = true;
            room.WaitExpire = DateTime.Now + lobby.MatchWait;
            long expire = room.WaitExpire.ToBinary();
            foreach (Lobby.Player other in room.Members.Where(m => m != player))
                Notify(other, RaidNotiService, p => new BattleBossRaidNotiRPC.Client(p).BattleBossRaidPrivateToPublic(expire));
            ScheduleRaidStart(room);
            return expire;
        }

        public bool BattleBossRaidCancelPrivateRequest(string code, long roomKey)
        {
            Lobby.Player player = Selected();
            Lobby.RaidRoom room = MyRaidRoom(player, roomKey, code);
            lobby.LeaveRaidRoom(room, player);
            foreach (Lobby.Player other in room.Members)
                Notify(other, RaidNotiService, p => new BattleBossRaidNotiRPC.Client(p).BattleBossRaidJoinUser(false, new List<vPrivateRaidUser> { RaidUser(player) }));
            return true;
        }

        /// <summary>
        /// Leaves a room that waits in the public match; false when it has started. A room whose wait
        /// is over starts now with those in it (the client asks when its count down ends; it counts
        /// whole seconds down from the expiry, so it asks up to a second early).
        /// </summary>
        public bool BattleBossRaidWaitExpire(long roomKey)
        {
            Lobby.Player player = Selected();
            Lobby.RaidRoom room;
            if (!lobby.RaidRooms.TryGetValue(roomKey, out room) || room.Started || !room.Members.Contains(player))
                return false;
            if (room.Public && DateTime.Now >= room.WaitExpire - TimeSpan.FromSeconds(1))
            {
                StartRaid(room);
                return false;
            }
            lobby.LeaveRaidRoom(room, player);
            foreach (Lobby.Player other in room.Members)
                Notify(other, RaidNotiService, p => new BattleBossRaidNotiRPC.Client(p).BattleBossRaidJoinUser(false, new List<vPrivateRaidUser> { RaidUser(player) }));
            return true;
        }

        // ---- PvERoomRpc: party rooms

        public MatchRoomInfo PvEMatchCreate(MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList)
        {
            Lobby.Player player = Selected();
            if (lobby.PvERoomOf(player) != null || lobby.RaidRoomOf(player) != null || lobby.SurvivalMatchOf(player) != null)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "already waiting");
            if (matchType == MatchType.PvERaidBoss)
                lobby.CheckRaid(player, modeID);
            var room = new Lobby.PvERoom { Id = lobby.NewRoomNo(), ModeId = modeID, Type = matchType, Group = summer };
            room.Members.Add(player);
            lobby.PvERooms.Add(room.Id, room);
            return lobby.RoomInfo(room);
        }

        /// <summary>Joins an open room of the mode (not a single player's, not full, not started); those in it are told.</summary>
        public MatchRoomInfo PvEMatchJoin(long matchRoomID, int modeID)
        {
            Lobby.Player player = Selected();
            Lobby.PvERoom room;
            if (!lobby.PvERooms.TryGetValue(matchRoomID, out room) || room.Started || room.ModeId != modeID)
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom);
            if (room.Group == SummonerGroup.Single || room.Members.Count >= Lobby.RaidPartySize)
                throw Lobby.Error(ContentsErrorCode.MatchAlreadyCompleted);
            if (lobby.PvERoomOf(player) != null)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "already in a room");
            if (room.Type == MatchType.PvERaidBoss)
                lobby.CheckRaid(player, modeID);
            MatchUserInfo me = lobby.MatchUser(player);
            foreach (Lobby.Player other in room.Members)
                Notify(other, PvENotiService, p => new PvERoomNotiRpc.Client(p).PvEMatchUserJoinNoti(me));
            room.Members.Add(player);
            return lobby.RoomInfo(room);
        }

        public List<PvERoomInfo> PvEMatchRoomList(int raidId)
        {
            Selected();
            return lobby.PvERooms.Values.Where(r => !r.Started && r.ModeId == raidId && r.Group != SummonerGroup.Single && r.Members.Count < Lobby.RaidPartySize)
                .Select(r => new PvERoomInfo { Group = r.Group, SummonerName = r.Members[0].Row.PlayerName, ModeId = r.ModeId, RoomId = r.Id }).ToList();
        }

        Lobby.PvERoom MyPvERoom(Lobby.Player player)
        {
            Lobby.PvERoom room = lobby.PvERoomOf(player);
            if (room == null)
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom);
            return room;
        }

        /// <summary>Leaves the room; the next player keeps it when its keeper leaves.</summary>
        public void PvEMatchQuit()
        {
            Lobby.Player player = Selected();
            Lobby.PvERoom room = MyPvERoom(player);
            room.Members.Remove(player);
            room.Ready.Remove(player.Row.PlayerId);
            if (room.Members.Count == 0)
                lobby.PvERooms.Remove(room.Id);
            foreach (Lobby.Player other in room.Members)
                Notify(other, PvENotiService, p => new PvERoomNotiRpc.Client(p).PvEMatchUserQuitNoti(player.Row.AccountId));
        }

        /// <summary>A player other than the keeper is ready; the others are told (the keeper is ready by keeping the room).</summary>
        public void PvEMatchReady()
        {
            Lobby.Player player = Selected();
            Lobby.PvERoom room = MyPvERoom(player);
            if (room.Members[0] == player)
                return;
            room.Ready.Add(player.Row.PlayerId);
            foreach (Lobby.Player other in room.Members.Where(m => m != player))
                Notify(other, PvENotiService, p => new PvERoomNotiRpc.Client(p).PvEMatchUserReadyNoti(player.Row.AccountId));
        }

        public void PvEMatchReadyCancel()
        {
            Lobby.Player player = Selected();
            Lobby.PvERoom room = MyPvERoom(player);
            if (!room.Ready.Remove(player.Row.PlayerId))
                return;
            foreach (Lobby.Player other in room.Members.Where(m => m != player))
                Notify(other, PvENotiService, p => new PvERoomNotiRpc.Client(p).PvEMatchUserUnReadyNoti(player.Row.AccountId));
        }

        /// <summary>The keeper starts when every other player is ready: all are told their battle room (raid rooms pay their golden arrows).</summary>
        public void PvEMatchStart()
        {
            Lobby.Player player = Selected();
            Lobby.PvERoom room = MyPvERoom(player);
            if (room.Members[0] != player)
                throw Lobby.Error(ContentsErrorCode.NotHaveEnoughPermissions);
            if (room.Members.Skip(1).Any(m => !room.Ready.Contains(m.Row.PlayerId)))
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "not all ready");
            int arrows = room.Type == MatchType.PvERaidBoss ? int.Parse(lobby.Raid(room.ModeId)["NeedGoldenArrow"]) : 0;
            room.Started = true;
            lobby.PvERooms.Remove(room.Id);
            GameRoomConnectionInfo battle = lobby.GameRoom(room.Id);
            if (room.Type == MatchType.PvERaidBoss)
                lobby.OpenRaidBattle(room.Id, room.ModeId, room.Members);
            foreach (Lobby.Player member in room.Members)
            {
                member.Row.GoldenArrow = Math.Max(0, member.Row.GoldenArrow - arrows);
                Notify(member, PvENotiService, p => new PvERoomNotiRpc.Client(p).PvEMatchStartNoti(battle));
            }
        }

        // ---- SurvivalLobbyRpc: the match

        /// <summary>
        /// Waits for the open survival match (or a new one) when the player has the golden arrows it
        /// takes. The match is made when it is full or its wait is over: each player is told its
        /// players and battle room and the count down to the start (SurvivalCountDownTotal seconds);
        /// players may still join it (those in it are told) or leave it until its last seconds
        /// (SurvivalCountDownLast), when it closes, each player pays the arrows and the match goes
        /// into play on the battle server (SurvivalBattle.cs).
        /// </summary>
        public new void MatchRequest(List<int> consumableItems)
        {
            Lobby.Player player = Selected();
            if (lobby.SurvivalMatchOf(player) != null || lobby.RaidRoomOf(player) != null || lobby.PvERoomOf(player) != null)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "already waiting");
            if (player.Row.GoldenArrow < lobby.SystemValue(SystemVariable.SurvivalGoldenArrowCount))
                throw Lobby.Error(ContentsErrorCode.NotEnoughGoldenArrow);
            // A new match: the last one is over for this player.
            lobby.SurvivalPlaying.Remove(player.Row.PlayerId);
            int max = lobby.SystemValue(SystemVariable.SurvivalUserMax);
            Lobby.SurvivalMatch match = lobby.SurvivalMatches.FirstOrDefault(m => !m.Completed && m.Members.Count < max);
            if (match == null)
            {
                match = new Lobby.SurvivalMatch { No = lobby.NewRoomNo() };
                lobby.SurvivalMatches.Add(match);
                Lobby.SurvivalMatch made = match;
                TimeSpan wait = lobby.MatchWait < Lobby.AfterAnswer + Lobby.AfterAnswer ? Lobby.AfterAnswer + Lobby.AfterAnswer : lobby.MatchWait;
                lobby.Schedule(wait, () => MakeSurvival(made));
            }
            vt_Profile me = lobby.Profile(player);
            foreach (Lobby.Player other in match.Members)
                Notify(other, SurvivalNotiService, p => new SurvivalNotiRPC.Client(p).SurviveUserMatchJoin(me));
            match.Members.Add(player);
            Lobby.SurvivalMatch joined = match;
            if (match.Made)
                lobby.Schedule(Lobby.AfterAnswer, () => { if (joined.Members.Contains(player) && !joined.Completed) TellMade(joined, player); });
            else if (match.Members.Count >= max)
                lobby.Schedule(Lobby.AfterAnswer + Lobby.AfterAnswer, () => MakeSurvival(joined));
        }

        void TellMade(Lobby.SurvivalMatch match, Lobby.Player player)
        {
            List<vt_Profile> players = match.Members.Select(lobby.Profile).ToList();
            GameRoomConnectionInfo battle = lobby.GameRoom(match.No);
            var info = new SurviveRoomConnectionInfo { Ip = battle.Ip, Port = battle.Port, Gsk = battle.Gsk, MatchNo = match.No };
            DateTime start = match.Start;
            Notify(player, SurvivalNotiService, p => new SurvivalNotiRPC.Client(p).SurviveMatchComplete(players, info));
            Notify(player, SurvivalNotiService, p => new SurvivalNotiRPC.Client(p).SurviveUserMatchCountDownFirst(start));
        }

        void MakeSurvival(Lobby.SurvivalMatch match)
        {
            if (match.Made || match.Members.Count == 0 || !lobby.SurvivalMatches.Contains(match))
                return;
            match.Made = true;
            match.Start = DateTime.Now.AddSeconds(lobby.SystemValue(SystemVariable.SurvivalCountDownTotal));
            foreach (Lobby.Player member in match.Members)
                TellMade(match, member);
            TimeSpan open = lobby.SurvivalLeaveTime ?? match.Start.AddSeconds(-lobby.SystemValue(SystemVariable.SurvivalCountDownLast)) - DateTime.Now;
            lobby.Schedule(open, () => CloseSurvival(match));
        }

        void CloseSurvival(Lobby.SurvivalMatch match)
        {
            if (match.Completed || !lobby.SurvivalMatches.Contains(match))
                return;
            match.Completed = true;
            lobby.SurvivalMatches.Remove(match);
            lobby.OpenSurvivalGame(match);
            int arrows = lobby.SystemValue(SystemVariable.SurvivalGoldenArrowCount);
            foreach (Lobby.Player member in match.Members)
            {
                member.Row.GoldenArrow = Math.Max(0, member.Row.GoldenArrow - arrows);
                lobby.SurvivalPlaying[member.Row.PlayerId] = match.No;
                Notify(member, SurvivalNotiService, p => new SurvivalNotiRPC.Client(p).SurviveUserMatchCountDownSecond());
            }
        }

        /// <summary>Leaves the match before it closes (those in it are told); a closed match cannot be left.</summary>
        public new void MatchRequestCancel()
        {
            Lobby.Player player = Selected();
            if (lobby.SurvivalPlaying.ContainsKey(player.Row.PlayerId))
                throw Lobby.Error(ContentsErrorCode.SurvivalMatchDoesnotCancle);
            Lobby.SurvivalMatch match = lobby.SurvivalMatchOf(player);
            if (match == null)
                return;
            match.Members.Remove(player);
            if (match.Members.Count == 0)
                lobby.SurvivalMatches.Remove(match);
            foreach (Lobby.Player other in match.Members)
                Notify(other, SurvivalNotiService, p => new SurvivalNotiRPC.Client(p).SurviveUserMatchOut(player.Row.PlayerId));
        }
    }
}
