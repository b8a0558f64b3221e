using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena, rankings, stealing and matches: the server's rules through the game's generated
    /// clients over the lobby's framing (LobbyWire), and the jobs from the lobby.
    /// </summary>
    public class PvpTests
    {
        // ---- the server's rules

        // Job 26: a ranked battle's end moves points, streak and rank; the streak and win rewards follow.
        [Fact]
        public void ArenaBattleEndsMovePointsStreakAndRank()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR");
                using (var wire = s.SignIn(robin))
                {
                    for (int i = 0; i < 5; i++)
                        s.BattleEnd(robin, true);
                    vEnterArena arena = wire.Arena.EnterArena();
                    // Rank 1: 20 a win, +100% of it from the second win of a streak (limit 1): 20+40+40,
                    // promoted to rank 2 at 100 points, where a streak win gives 25+25: 100+50+50.
                    Assert.Equal(200, arena.ArenaPoint);
                    Assert.Equal(2, arena.ArenaRank);
                    Assert.Equal(5, arena.ContinuityWinCount);
                    Assert.Equal(5, arena.DailyTotalCount);
                    vRewardArenaStreak streak = wire.Arena.GetRewardArenaStreak();
                    Assert.Equal(new[] { true, true, false }, streak.Achievements.Select(a => a.IsComplete));

                    s.BattleEnd(robin, false);
                    arena = wire.Arena.EnterArena();
                    Assert.Equal(200 - 15, arena.ArenaPoint);
                    Assert.Equal(0, arena.ContinuityWinCount);
                    Assert.Equal(5, wire.Arena.GetRewardArenaAccure().AccureWinCount);
                }
            }
        }

        // Job 26: today's daily reward needs the day's joins, is given once, and only for the player's arena.
        [Fact]
        public void DailyArenaRewardNeedsTheJoinsAndIsGivenOnce()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR");
                int today = Lobby.ArenaWeekDay(s.Server.Lobby.ArenaDayStart(DateTime.Now));
                l_ArenaDailyReward first = l_ArenaDailyReward.List.First(r => r.DayOfWeek == today && r.Arena == 1 && r.NeedJoinCount == 1);
                l_ArenaDailyReward otherArena = l_ArenaDailyReward.List.First(r => r.DayOfWeek == today && r.Arena == 2 && r.NeedJoinCount == 1);
                using (var wire = s.SignIn(robin))
                {
                    Assert.Equal(ContentsErrorCode.InvalidRequest, Code(() => wire.Arena.RequestDailyReward(first.Id)));
                    s.BattleEnd(robin, false);
                    long gold = robin.Row.Gold;
                    Assert.Equal(first.Id, wire.Arena.RequestDailyReward(first.Id));
                    Assert.Equal(gold + first.RewardItemCount, robin.Row.Gold);
                    Assert.Equal(ContentsErrorCode.AlreadyRewardedForPartTimeReward, Code(() => wire.Arena.RequestDailyReward(first.Id)));
                    Assert.Equal(ContentsErrorCode.InvalidRequest, Code(() => wire.Arena.RequestDailyReward(otherArena.Id)));
                }
            }
        }

        // Job 42: rankings by points, of all players or the caller's country, by weapon and by nation.
        [Fact]
        public void RankingsOrderPlayersAndNationsByPoints()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), marian = s.NewPlayer("Marian", "US"), tuck = s.NewPlayer("Tuck", "KR");
                s.BattleEnd(marian, true);
                s.BattleEnd(marian, true);
                s.BattleEnd(tuck, true);
                using (var wire = s.SignIn(robin))
                {
                    Assert.Equal(new[] { "Marian", "Tuck", "Robin" }, wire.Arena.GetRankings(0, 100, false, false, false).Select(r => r.Profile.PlayerName));
                    Assert.Equal(new[] { 1, 2, 3 }, wire.Arena.GetRankings(0, 100, false, false, false).Select(r => r.Ranking));
                    Assert.Equal(new[] { "Tuck" }, wire.Arena.GetRankings(0, 1, false, false, true).Select(r => r.Profile.PlayerName));
                    Assert.Empty(wire.Arena.GetRankings(0, 100, true, false, false));
                    vNationRankingInfo nations = wire.Arena.GetNationRankings(0, 100);
                    Assert.Equal(new[] { "US", "KR" }, nations.Rankings.Select(n => n.NationCode));
                    Assert.Equal(2, nations.MyRank.Ranking);
                    Assert.Equal(new[] { "Tuck", "Robin" }, wire.Arena.GetNationalRankings(0, 100).Select(r => r.Profile.PlayerName));
                    vWeaponRankingInfo bows = wire.Arena.GetWeaponRankings(0, 100, false, false, ItemSubCategory.LongBow);
                    Assert.Empty(bows.Rankings);
                    Assert.Equal(0, bows.MyRank.Ranking);
                }
            }
        }

        // Job 25: a steal costs gold and one of the day's steals, and takes what the victim holds.
        [Fact]
        public void StealTakesFromTheVictimWithinTheDaysSteals()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), john = s.NewPlayer("John", "KR");
                using (var wire = s.SignIn(robin))
                {
                    Assert.Equal(ContentsErrorCode.CantFindStealVictimPlayer, Code(() => wire.Thief.Steal(999, false, (int)EGamePlace.ArenaResult, "Nobody")));
                    long robinGold = robin.Row.Gold, johnGold = john.Row.Gold;
                    int cost = s.Server.Lobby.SystemValue(SystemVariable.StealGoldCount), steals = s.Server.Lobby.SystemValue(SystemVariable.StealPlayCount);
                    StealResult result = wire.Thief.Steal(john.Row.PlayerId, false, (int)EGamePlace.ArenaResult, "John");
                    l_Steal row = l_Steal.List.Single();
                    Assert.Equal(row.ItemId, result.StolenItemId);
                    Assert.InRange(result.StolenItemCount, row.MinValue, row.MaxValue);
                    Assert.Equal(johnGold - result.StolenItemCount, john.Row.Gold);
                    Assert.Equal(robinGold - cost + result.StolenItemCount, robin.Row.Gold);
                    Assert.Equal(steals - 1, result.RemainSteal);

                    robin.Row.StealCount = 0;
                    Assert.Equal(ContentsErrorCode.StealCountExcess, Code(() => wire.Thief.Steal(john.Row.PlayerId, false, (int)EGamePlace.ArenaResult, "John")));
                    robin.Row.StealCount = 1;
                    robin.Row.Gold = cost - 1;
                    Assert.Equal(ContentsErrorCode.NotEnoughGold, Code(() => wire.Thief.Steal(john.Row.PlayerId, false, (int)EGamePlace.ArenaResult, "John")));
                }
            }
        }

        static ContentsErrorCode Code(Action call)
        {
            return Assert.Throws<Hwal2Exception>(call).ErrorCode;
        }

        // ---- helpers

        /// <summary>The server stand-in alone, with players made by its own rules.</summary>
        sealed class ServerOnly : IDisposable
        {
            public readonly Server Server = Server.Start();
            int guests;

            public Lobby.Player NewPlayer(string name, string country)
            {
                lock (Server.Lobby)
                {
                    Lobby.Account account = Server.Lobby.SignIn("Guest", "pvp-" + name + "-" + (++guests), "EN", country);
                    account.Row.IsFinishedTutorial = true;
                    Lobby.Player player = Server.Lobby.CreatePlayer(account, BodyType.Normal, name);
                    Server.Lobby.Arena(player);
                    return player;
                }
            }

            public void BattleEnd(Lobby.Player player, bool win)
            {
                lock (Server.Lobby)
                    Server.Lobby.ArenaBattleEnd(player, win);
            }

            /// <summary>A connection signed in as the player's account (a new certificate), joined, the player selected.</summary>
            public LobbyWire SignIn(Lobby.Player player)
            {
                Lobby.Account account = Server.Lobby.FindAccount(player.Row.AccountId);
                var wire = new LobbyWire(Server.LobbyPort);
                vCertificate certificate = wire.Auth.GuestAuthenticate(account.PlatformId, "", "", "EN", OSType.Android, MarketType.Google, "", "", "");
                wire.Auth.Join(certificate.AccountId, "", certificate.Token, account.Row.Location, 0, "EN");
                wire.Auth.SelectPlayer(player.Row.PlayerId);
                return wire;
            }

            public void Dispose()
            {
                Server.Stop();
            }
        }

        /// <summary>
        /// A lobby connection for the generated clients' synchronous calls: each flush sends one
        /// call frame and reads frames up to its answer (notifications are kept in Notifications).
        /// </summary>
        sealed class LobbyWire : TTransport
        {
            readonly TcpClient tcp;
            readonly BinaryReader reader;
            readonly Stream stream;
            MemoryStream output = new MemoryStream();
            MemoryStream input = new MemoryStream();
            int tid;
            public readonly List<byte[]> Notifications = new List<byte[]>();

            public LobbyWire(int port)
            {
                tcp = new TcpClient("127.0.0.1", port);
                stream = tcp.GetStream();
                reader = new BinaryReader(stream);
            }

            TProtocol Service(string name)
            {
                return new TMultiplexedProtocol(new TCompactProtocol(this), name);
            }

            public AuthRPC.Client Auth { get { return new AuthRPC.Client(Service("AuthRPC")); } }
            public ArenaRPC.Client Arena { get { return new ArenaRPC.Client(Service("ArenaRPC")); } }
            public ThiefRpc.Client Thief { get { return new ThiefRpc.Client(Service("ThiefRpc")); } }

            public override bool IsOpen { get { return tcp.Connected; } }
            public override void Open() { }
            public override void Close() { tcp.Close(); }
            public override void Write(byte[] buf, int off, int len) { output.Write(buf, off, len); }
            public override int Read(byte[] buf, int off, int len) { return input.Read(buf, off, len); }

            public override void Flush()
            {
                byte[] call = output.ToArray();
                output = new MemoryStream();
                var frame = new BinaryWriter(new MemoryStream());
                frame.Write(2 + 4 + 4 + call.Length);
                frame.Write((short)PID_C2L.Thrift);
                frame.Write(++tid);
                frame.Write(call.Length);
                frame.Write(call);
                byte[] bytes = ((MemoryStream)frame.BaseStream).ToArray();
                stream.Write(bytes, 0, bytes.Length);
                while (true)
                {
                    var packet = new BinaryReader(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
                    short id = packet.ReadInt16();
                    int answerTid = packet.ReadInt32();
                    byte[] payload = packet.ReadBytes(packet.ReadInt32());
                    if (id == (short)PID_L2C.ThriftNotification)
                        Notifications.Add(payload);
                    else if (answerTid == tid && id == (short)PID_L2C.ThriftAck)
                    {
                        input = new MemoryStream(payload);
                        return;
                    }
                    else if (answerTid == tid)
                        throw new InvalidOperationException(System.Text.Encoding.UTF8.GetString(payload));
                }
            }
        }
    }
}
