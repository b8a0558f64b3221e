// Stands in for the game's battle server: the client's packet framing over TCP on 127.0.0.1 (the battle's packet ids), the rooms the lobby matched, played against a bot.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
    /// <summary>One battle connection: whose it is (BattleRoomRpc.Join names the player and the room).</summary>
    public class BattleSession
    {
        [ThreadStatic] static BattleSession current;
        public static BattleSession Current { get { return current; } internal set { current = value; } }

        readonly Socket socket;
        readonly object sendGate = new object();

        public long PlayerId;
        public Lobby.MatchRoom Room;
        /// <summary>What the current call tells once its answer is sent (the notifications that follow an answer).</summary>
        internal readonly List<Action> AfterAnswer = new List<Action>();

        internal BattleSession(Socket socket)
        {
            this.socket = socket;
        }

        public bool Connected { get { return socket.Connected; } }

        internal void Send(short id, int tid, byte[] payload)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(2 + 4 + 4 + payload.Length);
            writer.Write(id);
            writer.Write(tid);
            writer.Write(payload.Length);
            writer.Write(payload);
            lock (sendGate)
                socket.Send(stream.ToArray());
        }

        /// <summary>Pushes a oneway notification (tid 0) written by a generated notification client.</summary>
        public void Notify(string serviceName, Action<TProtocol> send)
        {
            var payload = new MemoryStream();
            send(new TMultiplexedProtocol(new TCompactProtocol(new TStreamTransport(null, payload)), serviceName));
            try { Send((short)PID_G2C.ThriftNotification, 0, payload.ToArray()); }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        internal void Close()
        {
            try { socket.Close(); } catch (Exception) { }
        }
    }

    /// <summary>
    /// The battle server: frames as the lobby's (LobbyServer), with the battle's ids (client
    /// C2G_Thrift 20001, C2G_ThriftNotificationAck 20002; server G2C_ThriftAck 20005,
    /// G2C_ThriftNotification 20006, G2C_ThriftUnhandledException 20007). Calls run one at a time
    /// under the lobby's lock, since the rooms and the players' arena records are the lobby's.
    /// </summary>
    public class BattleServer
    {
        readonly TcpListener listener;
        readonly TMultiplexedProcessor processor = new TMultiplexedProcessor();
        readonly Lobby lobby;
        readonly List<BattleSession> sessions = new List<BattleSession>();
        volatile bool stopped;

        public int Port { get; private set; }
        public BattleRoomService Rooms { get; private set; }

        public BattleServer(Lobby lobby)
        {
            this.lobby = lobby;
            Rooms = new BattleRoomService(lobby, () => Sessions);
            processor.RegisterProcessor(typeof(BattleRoomRpc).Name, new BattleRoomRpc.Processor(Rooms));
            processor.RegisterProcessor(typeof(BattleRpc).Name, new BattleRpc.Processor(Rooms));
            processor.RegisterProcessor(typeof(BattleRevivalRpc).Name, new BattleRevivalRpc.Processor(Rooms));
            processor.RegisterProcessor(typeof(SurvivalBattleRoomRPC).Name, new SurvivalBattleRoomRPC.Processor(Rooms));
            processor.RegisterProcessor(typeof(BattleEmoticonRPC).Name, new BattleEmoticonRPC.Processor(Rooms));
            processor.RegisterProcessor(typeof(InGameMissionRpc).Name, new InGameMissionRpc.Processor(Rooms));
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "battle" }.Start();
        }

        public IList<BattleSession> Sessions
        {
            get { lock (sessions) return sessions.ToArray(); }
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
            foreach (BattleSession s in Sessions)
                s.Close();
        }

        void AcceptLoop()
        {
            while (!stopped)
            {
                Socket socket;
                try { socket = listener.AcceptSocket(); }
                catch (Exception) { return; }
                socket.NoDelay = true;
                var session = new BattleSession(socket);
                lock (sessions) sessions.Add(session);
                new Thread(() => Serve(session, socket)) { IsBackground = true, Name = "battle-conn" }.Start();
            }
        }

        void Serve(BattleSession session, Socket socket)
        {
            try
            {
                using (var stream = new NetworkStream(socket, false))
                {
                    var reader = new BinaryReader(stream);
                    while (!stopped)
                    {
                        int length = reader.ReadInt32();
                        if (length < 2 || length > 64 * 1024 * 1024)
                            throw new IOException("bad packet length " + length);
                        byte[] frame = reader.ReadBytes(length);
                        if (frame.Length < length)
                            throw new EndOfStreamException();
                        var packet = new BinaryReader(new MemoryStream(frame));
                        if (packet.ReadInt16() != (short)PID_C2G.Thrift)
                            continue;
                        int tid = packet.ReadInt32();
                        byte[] payload = packet.ReadBytes(packet.ReadInt32());
                        Call(session, tid, payload);
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                session.Close();
                lock (sessions) sessions.Remove(session);
            }
        }

        void Call(BattleSession session, int tid, byte[] payload)
        {
            var answer = new MemoryStream();
            try
            {
                lock (lobby)
                {
                    BattleSession.Current = session;
                    try
                    {
                        processor.Process(new TCompactProtocol(new TStreamTransport(new MemoryStream(payload), null)),
                            new TCompactProtocol(new TStreamTransport(null, answer)));
                    }
                    finally
                    {
                        BattleSession.Current = null;
                    }
                }
            }
            catch (Exception e)
            {
                if (tid != 0)
                    session.Send((short)PID_G2C.ThriftUnhandledException, tid, Encoding.UTF8.GetBytes(e.GetType().Name + ": " + e.Message));
                session.AfterAnswer.Clear();
                return;
            }
            if (tid != 0 && answer.Length > 0)
                session.Send((short)PID_G2C.ThriftAck, tid, answer.ToArray());
            lock (lobby)
            {
                foreach (Action told in session.AfterAnswer)
                    told();
                session.AfterAnswer.Clear();
            }
        }
    }
}

namespace GameServer
{
    /// <summary>
    /// The battle rooms' calls. A room starts when its players are all ready; it ends when a side
    /// gives up or is killed (BattleFight.cs), or when the arena's battle time runs out (l_ArenaPvpResult BattleTime of the first
    /// player's rank, else DefaultBattleSeconds): then the side that hit more wins, a tie goes to the
    /// bot's side. A ranked room's end moves its players' arena points (Lobby.ArenaBattleEnd) and
    /// counts a win toward the arena chest (Lobby.ArenaBoxReward), and its winner earns golden arrows
    /// (Lobby.EarnGoldenArrows); practice and friendly rooms change nothing. Raid rooms and survival
    /// battles have their own clock and end (RaidBattle.cs, SurvivalBattle.cs).
    /// </summary>
    public partial class BattleRoomService : BattleRoomRpc.Iface, BattleRpc.Iface, BattleRevivalRpc.Iface
    {
        const string RoomNotiService = "BattleRoomNotiRpc";
        const string BattleNotiService = "BattleNotiRpc";
        public const int DefaultBattleSeconds = 180;

        /// <summary>Makes what a player joining the room is told (the battle's players and their parts); by default MinimalJoinResult.</summary>
        public Func<Lobby.MatchRoom, long, BattleJoinResult> JoinResult;

        /// <summary>The battle time in milliseconds when set (above 0), instead of the table's seconds.</summary>
        public int BattleTimeOverrideMs;

        readonly Lobby lobby;
        readonly Func<IEnumerable<BattleSession>> sessions;

        public BattleRoomService(Lobby lobby, Func<IEnumerable<BattleSession>> sessions)
        {
            this.lobby = lobby;
            this.sessions = sessions;
            JoinResult = (room, userId) => room.Type == MatchType.PvPLeague ? PlayersJoinResult(lobby, room) : MinimalJoinResult(room, userId);
        }

        static BattleSession Session { get { return BattleSession.Current; } }

        Lobby.MatchRoom Room()
        {
            if (Session.Room == null)
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom, "not joined");
            return Session.Room;
        }

        IEnumerable<BattleSession> Humans(Lobby.MatchRoom room)
        {
            return sessions().Where(s => s.Room == room && s.Connected);
        }

        // ---- BattleRoomRpc

        public BattleJoinResult Join(long userId, long roomnm)
        {
            Lobby.MatchRoom room = lobby.FindRoom(roomnm);
            if (room == null || room.Ended || !room.Humans.Contains(userId))
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom, "room " + roomnm + " for player " + userId);
            Session.PlayerId = userId;
            Session.Room = room;
            return room is Lobby.RaidBattle ? RaidJoinResult(lobby, (Lobby.RaidBattle)room) : JoinResult(room, userId);
        }

        /// <summary>
        /// The room's players with their parts (BattleRoom: ability, status, weapon, mount, the plain arrow), each on
        /// its own team; a bot wears the gear of the human it was made against.
        /// </summary>
        public static BattleJoinResult PlayersJoinResult(Lobby lobby, Lobby.MatchRoom room)
        {
            var battle = new BattleRoom();
            BattleJoinResult result = MinimalJoinResult(room, 0);
            foreach (MatchUserInfo u in room.Users)
            {
                Lobby.Player owner = lobby.FindAnyPlayer(u.player.PlayerId) ?? lobby.FindAnyPlayer(u.originPlayer) ?? lobby.FindAnyPlayer(room.Humans.First());
                c_BattlePlayer player = battle.AddHuman(u.player.AccountId, u.player, u.costume, owner.Items, room.Users.IndexOf(u) + 1);
                player.areanRank = u.player.ArenaRank;
                player.areanPoint = u.arenaPoint;
                player.profile = u.profile;
            }
            result.BattlePlayerList = battle.Players;
            result.BattlePlayerAbilityList = battle.Abilities;
            result.BattlePlayerStatusList = battle.Statuses;
            result.BattlePlayerSkillList = battle.Skills;
            result.BattlePlayerBuffList = battle.Buffs;
            result.BattlePlayerItemList = battle.Items;
            result.BattlePlayerWeaponList = battle.Weapons;
            result.BattlePlayerVehicleList = battle.Vehicles;
            result.BattlePlayerPvpWeakPoint = battle.PvpWeakPoints;
            result.BattlePlayerSpecialOptionList = battle.SpecialOptions;
            result.BattleSystemVariable = battle.SystemVariable;
            return result;
        }

        /// <summary>The room's players, each on its own team; no parts, skills or items of theirs are sent.</summary>
        public static BattleJoinResult MinimalJoinResult(Lobby.MatchRoom room, long userId)
        {
            return new BattleJoinResult
            {
                BattlePlayerList = room.Users.Select((u, i) => new c_BattlePlayer
                {
                    accountId = u.player.AccountId,
                    playerId = u.player.PlayerId,
                    teamId = i + 1,
                    areanRank = u.player.ArenaRank,
                    areanPoint = u.arenaPoint,
                    playerName = u.player.PlayerName,
                    playerLevel = u.player.Level,
                    bodyType = u.player.BodyType,
                    profile = u.profile,
                }).ToList(),
                BattlePlayerAbilityList = new List<c_BattlePlayerAbility>(),
                BattlePlayerStatusList = new List<c_BattlePlayerStatus>(),
                BattlePlayerSkillList = new List<c_BattlePlayerSkill>(),
                BattlePlayerBuffList = new List<c_BattlePlayerBuff>(),
                BattlePlayerItemList = new List<c_BattlePlayerItem>(),
                BattlePlayerWeaponList = new List<c_BattlePlayerWeapon>(),
                BattlePlayerVehicleList = new List<c_BattlePlayerVehicle>(),
                BattleBreakablePartsList = new List<c_BattlePlayerParts>(),
                BattleMultiSlotList = new List<c_BattleMultiSlot>(),
                BattlePlayerPvpWeakPoint = new List<c_BattlePlayerPvpWeakPoint>(),
                BattleSystemVariable = new c_BattleSystemVariable(),
                ModeId = room.MapId,
                BattlePlayerSpecialOptionList = new List<c_BattlePlayerSpecialOption>(),
                RandomPveWeakPoint = 0,
                BattlePlayerAccuracyList = new List<vv_Accuracy>(),
            };
        }

        /// <summary>When every player of the room is ready, all are told (after the answer), the battle starts and its clock runs.</summary>
        public void Ready(long userId)
        {
            Lobby.MatchRoom room = Room();
            room.Ready.Add(Session.PlayerId);
            if (room.StartedAt != null || !room.Humans.All(room.Ready.Contains))
                return;
            room.StartedAt = DateTime.Now;
            StartFight(room);
            // All are told after the last ready is answered.
            Session.AfterAnswer.Add(() =>
            {
                foreach (BattleSession human in Humans(room))
                {
                    human.Notify(RoomNotiService, p => new BattleRoomNotiRpc.Client(p).OnAllReady());
                    human.Notify(BattleNotiService, p => new BattleNotiRpc.Client(p).OnStart());
                }
            });
            int ms = BattleTimeOverrideMs > 0 ? BattleTimeOverrideMs : BattleSeconds(room) * 1000;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                if (lobby.Stopped.WaitOne(ms))
                    return;
                lock (lobby)
                {
                    try { if (!room.Ended) End(room, null, true); }
                    catch (Exception e) { Console.WriteLine("[Server] " + e); }
                }
            });
        }

        int BattleSeconds(Lobby.MatchRoom room)
        {
            if (room is Lobby.RaidBattle)
                return lobby.RaidSeconds((Lobby.RaidBattle)room);
            string rank = room.Users[0].player.ArenaRank.ToString();
            var row = lobby.Rows("l_ArenaPvpResult").FirstOrDefault(r => r["ArenaRank"] == rank);
            int seconds;
            return row != null && int.TryParse(row["BattleTime"], out seconds) && seconds > 0 ? seconds : DefaultBattleSeconds;
        }

        public DateTime Ping(DateTime time)
        {
            return DateTime.Now;
        }

        /// <summary>A raid's end is the server's (its clock, its boss); the request changes nothing.</summary>
        public void PvEBattleEnd(PvEBattleEndRequest endRequest)
        {
            if (Room() is Lobby.RaidBattle)
                return;
            throw Lobby.Error(ContentsErrorCode.InvalidRequest, "not a PvE room");
        }

        public void LoadingKeepAlive()
        {
        }

        // ---- BattleRevivalRpc: a killed player is revived where its kill allows it (BattleFight.cs); giving up loses.

        public void RequestRevival(long sourceId, RevivalType revivalType)
        {
            Revive(Room(), sourceId, revivalType);
        }

        public void RequestGiveUp(long sourceId)
        {
            Lobby.MatchRoom room = Room();
            if (room.Ended)
                return;
            if (room is Lobby.RaidBattle)
            {
                RaidGiveUp((Lobby.RaidBattle)room, Session.PlayerId);
                return;
            }
            MatchUserInfo winner = room.Users.FirstOrDefault(u => u.player.PlayerId != Session.PlayerId);
            End(room, winner == null ? 0 : winner.player.PlayerId, false);
        }

        public void RequestObserver(long sourceId)
        {
        }

        // ---- BattleRpc: shots and hits are counted; the rest is the client's own show.

        public void FireSkill(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, int arrowCount, bool noGroggyShot)
        {
            Lobby.MatchRoom room = Room();
            if (room.StartedAt == null || room.Ended || sourceId == targetId || (room.Users.All(u => u.player.PlayerId != targetId) && !IsBoss(room, targetId)))
                return;
            int shots, hits;
            room.Shots.TryGetValue(sourceId, out shots);
            room.Shots[sourceId] = shots + 1;
            room.Hits.TryGetValue(sourceId, out hits);
            if (!hitPoint.IsMissed())
                room.Hits[sourceId] = hits + 1;
            Fire(room, sourceId, targetId, skillId, fireTime, hitPoint, colliderId, arrowCount, noGroggyShot);
        }

        public void LoadSkill(long sourceId, int skillId) { }
        public void CastSkill(long sourceId, long targetId, int skillId, DateTime castTime, int castDuration) { Cast(Room(), sourceId, targetId, skillId, castTime); }
        public void CastSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration) { }
        public void FireSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId) { }
        public void FireSkillOnCost(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, int arrowCount, bool noGroggyShot) { }
        public void GiveBuff(long sourceId, long targetId, int buffId, int castingRate, HitPoint hitPoint) { }
        public void RemoveBuffById(long sourceId, long targetId, int buffId) { }
        public void RemoveBuffByType(long sourceId, long targetId, int buffType) { }
        public void UseItem(long sourceId, long targetId, int slotId, DateTime useTime) { }
        public void UseItemAll(long sourceId, List<long> listTargetId, int slotId, DateTime useTime) { }
        public void UseItemOnCost(long sourceId, long targetId, int slotId, DateTime useTime) { }
        public void HitTarget(long sourceId, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts) { }
        public void NotifyPvpSkillCancel(long sourceId, long targetId, int skillId) { }
        public void SmartPing(long sourceId, int type, int partsIndex) { }
        public void PullingEnd(long sourceId, int pullingPercent) { }

        // ---- the end

        /// <summary>
        /// Ends the room: the winner given, or on time the side with more hits (a tie: the side
        /// no connection plays). Each player is told its end and result.
        /// </summary>
        public void End(Lobby.MatchRoom room, long? winnerPlayerId, bool timeOut)
        {
            if (room is Lobby.RaidBattle)
            {
                // A raid is won when a player's side wins; on time it is lost.
                EndRaid((Lobby.RaidBattle)room, winnerPlayerId != null && room.Humans.Contains(winnerPlayerId.Value), timeOut);
                return;
            }
            if (room is Lobby.SurvivalBattle)
            {
                EndSurvivalBattle((Lobby.SurvivalBattle)room, winnerPlayerId, timeOut);
                return;
            }
            room.Ended = true;
            if (winnerPlayerId == null)
            {
                Func<MatchUserInfo, int> hits = u => { int h; room.Hits.TryGetValue(u.player.PlayerId, out h); return h; };
                MatchUserInfo best = room.Users.OrderByDescending(hits).ThenBy(u => room.Humans.Contains(u.player.PlayerId) ? 1 : 0).First();
                winnerPlayerId = best.player.PlayerId;
            }
            room.WinnerPlayerId = winnerPlayerId.Value;
            long elapsed = room.StartedAt == null ? 0 : (long)(DateTime.Now - room.StartedAt.Value).TotalSeconds;
            foreach (MatchUserInfo user in room.Users.Where(u => room.Humans.Contains(u.player.PlayerId)))
            {
                Lobby.Player player = lobby.FindAnyPlayer(user.player.PlayerId);
                if (player == null)
                    continue;
                MatchUserInfo enemy = room.Users.First(u => u != user);
                bool win = user.player.PlayerId == room.WinnerPlayerId;
                int before = player.ArenaPoint, rankBefore = player.Row.ArenaRank;
                int shot, hit;
                room.Shots.TryGetValue(user.player.PlayerId, out shot);
                room.Hits.TryGetValue(user.player.PlayerId, out hit);
                if (!room.Practice && !room.Friendly)
                {
                    lobby.ArenaBattleEnd(player, win);
                    lobby.RecordStatistics(player, user.costume, win, shot, hit);
                }
                player.LastBattleLogs = room.Logs.ToList();
                GetTimeBoxResult rewardBox = lobby.ArenaBoxReward(player, win && !room.Practice && !room.Friendly);
                var result = new BattleArenaResult
                {
                    Me = player.Row,
                    AccrueWinCount = player.Arena.Wins,
                    IsWin = win,
                    IsTimeOut = timeOut,
                    Elapsed = elapsed,
                    CurrentArenaPoint = player.ArenaPoint,
                    BeforeArenaPoint = before,
                    BonusArenaPoint = 0,
                    IsPromotion = player.Row.ArenaRank > rankBefore,
                    IsRePromotion = false,
                    IsLevelUp = false,
                    SeasonRewardIds = new List<int>(),
                    Rewards = new List<vt_PlayerItem>(),
                    EarnedExperience = 0,
                    EarnedMoney = new List<DiffMoney>(),
                    ClearRank = 0,
                    SkillInstanceId = KillingShot(room),
                    WinningStreakCount = player.Arena.Streak,
                    IsEnemyBlockWinningStreak = win && enemy.continuityWinCount > 1,
                    EnemyWinningStreakCount = enemy.continuityWinCount,
                    RivalRankingStateInfo = new vRivalRankingStateInfo { State = RivalRankingState.None, RemainTime = DateTime.Now },
                    RewardBox = rewardBox,
                    PreSeason = false,
                    PreSeasonRemainTime = DateTime.Now,
                    Buffs = new List<Buff>(),
                    Extras = new List<Extra>(),
                    Enemy = enemy.profile,
                    Bot = !room.Humans.Contains(enemy.player.PlayerId),
                    EnemyArenaPoint = enemy.arenaPoint,
                    EnemyWeaponType = ItemSubCategory.None,
                    NationalWinCount = 0,
                    TotalCount = player.Arena.Wins + player.Arena.Losses,
                    HitCount = hit,
                    BuffedCharacterExp = 0,
                    BuffedMoney = new List<DiffMoney>(),
                    MatchStyle = room.Practice ? EMatchingStyle.Practice : room.Friendly ? EMatchingStyle.Friend : EMatchingStyle.Arena,
                    EnemyGuildCoin = 0,
                };
                // A won ranked match earns golden arrows.
                if (win && !room.Practice && !room.Friendly)
                    result.EarnedMoney.Add(lobby.EarnGoldenArrows(player));
                foreach (BattleSession human in Humans(room).Where(s => s.PlayerId == user.player.PlayerId))
                {
                    human.Notify(RoomNotiService, p => new BattleRoomNotiRpc.Client(p).OnPvPBattleEndEx01(win, 0));
                    if (room.Practice)
                        human.Notify(RoomNotiService, p => new BattleRoomNotiRpc.Client(p).OnPracticeBattleResult(result, new LastBattleStatisticsInfo()));
                    else
                        human.Notify(RoomNotiService, p => new BattleRoomNotiRpc.Client(p).OnBattleArenaResult(result));
                }
            }
        }
    }
}
