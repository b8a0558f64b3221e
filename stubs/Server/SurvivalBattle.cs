// Stands in for the game's battle server: the survival match's battles (SurvivalBattleRoomRPC), one pair at a time, until the match's time is over.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Lobby
    {
        /// <summary>
        /// A survival match in play (its players paid and closed in): from its start it lasts
        /// SurvivalTimeOutSec. Each player asks for its next battle; who fell and at what place,
        /// each player's kills, those waiting to be paired, each player's battles so far.
        /// </summary>
        public class SurvivalGame
        {
            public long No;
            public DateTime Start, Limit;
            public readonly List<Player> Members = new List<Player>();
            public readonly Dictionary<long, int> Ranks = new Dictionary<long, int>();
            public readonly Dictionary<long, int> Kills = new Dictionary<long, int>();
            public readonly List<Player> Waiting = new List<Player>();
            public readonly Dictionary<long, int> Battles = new Dictionary<long, int>();

            public bool Over { get { return DateTime.Now >= Limit; } }

            public IEnumerable<Player> Alive { get { return Members.Where(m => !Ranks.ContainsKey(m.Row.PlayerId)); } }

            public int KillsOf(long playerId)
            {
                int k;
                Kills.TryGetValue(playerId, out k);
                return k;
            }
        }

        /// <summary>One battle of a survival match: two of its players (or a player and a bot).</summary>
        public class SurvivalBattle : MatchRoom
        {
            public SurvivalGame Game;
            public long RunawayPlayerId;
        }

        public readonly Dictionary<long, SurvivalGame> SurvivalGames = new Dictionary<long, SurvivalGame>();

        public IEnumerable<SurvivalBattle> SurvivalBattles { get { return rooms.Values.OfType<SurvivalBattle>(); } }

        /// <summary>A closed survival match goes into play on the battle server.</summary>
        public SurvivalGame OpenSurvivalGame(SurvivalMatch match)
        {
            var game = new SurvivalGame { No = match.No, Start = match.Start, Limit = match.Start.AddSeconds(SystemValue(SystemVariable.SurvivalTimeOutSec)) };
            game.Members.AddRange(match.Members);
            SurvivalGames[match.No] = game;
            return game;
        }

        /// <summary>Survival is played at one level for all (SurvivalCharacterLevel): the player's row at that level.</summary>
        public vt_Player SurvivalRow(vt_Player row)
        {
            var copy = (vt_Player)row.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(row, null);
            copy.Level = SystemValue(SystemVariable.SurvivalCharacterLevel);
            return copy;
        }

        /// <summary>A battle of the match between two of its sides, each at the survival level.</summary>
        public SurvivalBattle OpenSurvivalBattle(SurvivalGame game, MatchUserInfo a, MatchUserInfo b, Random random)
        {
            var room = new SurvivalBattle
            {
                RoomNo = ++lastRoomNo,
                Gsk = random.Next(1, int.MaxValue),
                Type = MatchType.Survival,
                Game = game,
                MapId = l_ArenaMap.List == null ? 1 : l_ArenaMap.List.Select(m => m.MapId).DefaultIfEmpty(1).First(),
                Seed = random.Next(),
            };
            foreach (MatchUserInfo u in new[] { a, b })
            {
                u.player = SurvivalRow(u.player);
                room.Users.Add(u);
                if (u.player.PlayerId > 0)
                    room.Humans.Add(u.player.PlayerId);
            }
            rooms.Add(room.RoomNo, room);
            return room;
        }

        /// <summary>
        /// A side as the survival battle shows it: its row at the survival level, its gear, look and
        /// profile, its survival skills, its battle parts (ability, status, weapon, mount) at full
        /// health; the gear of the player it stands for (a bot wears its human's).
        /// </summary>
        public SurvivalUserData SurvivalUser(MatchUserInfo user, Player owner, int teamId, DateTime start)
        {
            vt_Player row = user.player.Level == SystemValue(SystemVariable.SurvivalCharacterLevel) ? user.player : SurvivalRow(user.player);
            var battle = new BattleRoom();
            battle.AddHuman(row.AccountId, row, owner.Costume, owner.Items, teamId);
            Func<long, vt_PlayerItem> item = uiid => owner.Items.FirstOrDefault(i => i.ItemUiid == uiid);
            vt_PlayerCostume c = owner.Costume;
            return new SurvivalUserData
            {
                teamId = teamId,
                player = row,
                costume = new SurvivalCostume
                {
                    PlayerId = row.PlayerId,
                    Helmet = item(c.Helmet), Chest = item(c.Chest), Arms = item(c.Arms), Boots = item(c.Boots),
                    Weapon = item(c.Weapon), Accessory = item(c.Accessory), Vehicle = item(c.Vehicle),
                    CostumeHelmet = item(c.CostumeHelmet), CostumeChest = item(c.CostumeChest), CostumeArms = item(c.CostumeArms), CostumeBoots = item(c.CostumeBoots),
                },
                playerLook = vt_PlayerCostume.GetPlayerLook(c, owner.Items, row),
                profile = user.profile,
                passiveStatList = owner.SurvivalSkills.Skills,
                skillList = battle.Skills,
                ability = battle.Abilities[0],
                status = battle.Statuses[0],
                weapon = battle.Weapons[0],
                vehicle = battle.Vehicles[0],
                matchStartDate = start,
            };
        }

        readonly Random arrowRandom = new Random();

        /// <summary>
        /// A won ranked match earns golden arrows (what survival and the raids take): between
        /// GoldenArrowRewardMin and GoldenArrowRewardMax, no more than GoldenArrowMax held (the
        /// game's own default max 30). Answers what was earned (0 at the max).
        /// </summary>
        public DiffMoney EarnGoldenArrows(Player player)
        {
            int min = SystemValueOr(SystemVariable.GoldenArrowRewardMin, 1), max = SystemValueOr(SystemVariable.GoldenArrowRewardMax, min);
            int earned = Math.Max(0, Math.Min(arrowRandom.Next(min, Math.Max(min, max) + 1), SystemValueOr(SystemVariable.GoldenArrowMax, 30) - player.Row.GoldenArrow));
            player.Row.GoldenArrow += earned;
            return new DiffMoney { MoneyCategory = ItemSubCategory.GoldenArrow, MoneyAmount = earned };
        }

        /// <summary>A player's place when the match's time is over: first with the most kills (ties share a place).</summary>
        public int SurvivalPlace(SurvivalGame game, Player player)
        {
            int kills = game.KillsOf(player.Row.PlayerId);
            return 1 + game.Alive.Count(m => game.KillsOf(m.Row.PlayerId) > kills);
        }

        /// <summary>A player's end of the match: its place kept; its best kills of the season; it plays the match no more.</summary>
        public void SurvivalOut(SurvivalGame game, Player player, int place)
        {
            game.Ranks[player.Row.PlayerId] = place;
            long playing;
            if (SurvivalPlaying.TryGetValue(player.Row.PlayerId, out playing) && playing == game.No)
                SurvivalPlaying.Remove(player.Row.PlayerId);
            player.SurvivalKills = Math.Max(player.SurvivalKills, game.KillsOf(player.Row.PlayerId));
        }
    }

    public partial class BattleRoomService : SurvivalBattleRoomRPC.Iface
    {
        const string SurvivalNotiService = "BattleSurvivalNotiRPC", SurvivalRoomNotiService = "BattleSurvivalRoomNotiRpc";
        readonly Random survivalRandom = new Random();

        /// <summary>
        /// A player of a survival match in play comes to the battle server for its next battle: it
        /// is told itself as the battle shows it and the match's start; then it is paired (or told
        /// the match's end).
        /// </summary>
        public SurvivalBattleStartRequestResult BattleStartRequset(long matchNum, long playerId)
        {
            Lobby.SurvivalGame game;
            Lobby.Player player = lobby.FindAnyPlayer(playerId);
            if (!lobby.SurvivalGames.TryGetValue(matchNum, out game) || player == null || !game.Members.Contains(player))
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom, "survival match " + matchNum + " for player " + playerId);
            Session.PlayerId = playerId;
            Session.Room = null;
            if (!game.Waiting.Contains(player))
                game.Waiting.Add(player);
            lobby.Schedule(Lobby.AfterAnswer, () => PairSurvival(game, player));
            return new SurvivalBattleStartRequestResult(lobby.SurvivalUser(lobby.MatchUser(player), player, 1, game.Start), game.Start);
        }

        BattleSession SurvivalSession(long playerId)
        {
            return sessions().FirstOrDefault(s => s.PlayerId == playerId && s.Connected);
        }

        /// <summary>
        /// A waiting player meets another waiting player of the match, or a bot made against it;
        /// each human is told its rival. A player out of the match, or one who waits when its time
        /// is over, is told the match's end.
        /// </summary>
        void PairSurvival(Lobby.SurvivalGame game, Lobby.Player player)
        {
            if (!game.Waiting.Remove(player))
                return;
            if (game.Ranks.ContainsKey(player.Row.PlayerId) || game.Over)
            {
                EndSurvivalFor(game, player);
                return;
            }
            Lobby.Player other = game.Waiting.FirstOrDefault(p => SurvivalSession(p.Row.PlayerId) != null && !game.Ranks.ContainsKey(p.Row.PlayerId));
            if (other != null)
                game.Waiting.Remove(other);
            MatchUserInfo me = lobby.MatchInfo(player), rival = other != null ? lobby.MatchInfo(other) : lobby.Bot(player, survivalRandom);
            Lobby.SurvivalBattle room = lobby.OpenSurvivalBattle(game, me, rival, survivalRandom);
            for (int i = 0; i < room.Users.Count; i++)
            {
                MatchUserInfo self = room.Users[i], enemy = room.Users[1 - i];
                BattleSession session = SurvivalSession(self.player.PlayerId);
                if (session == null)
                    continue;
                int battleNo;
                game.Battles.TryGetValue(self.player.PlayerId, out battleNo);
                game.Battles[self.player.PlayerId] = ++battleNo;
                Lobby.Player enemyOwner = lobby.FindAnyPlayer(enemy.player.PlayerId) ?? player;
                SurvivalUserData enemyData = lobby.SurvivalUser(enemy, enemyOwner, 2 - i, game.Start);
                int startPoint = i + 1, mapId = room.MapId;
                session.Notify(SurvivalNotiService, p => new BattleSurvivalNotiRPC.Client(p).SurviveBattleStart(enemyData, ESurvivialMatchRequestType.None, battleNo, mapId, 1, startPoint));
            }
        }

        /// <summary>The match is over for the player: it is told its place (its time ran out, or it fell earlier).</summary>
        void EndSurvivalFor(Lobby.SurvivalGame game, Lobby.Player player)
        {
            int place;
            if (!game.Ranks.TryGetValue(player.Row.PlayerId, out place))
                lobby.SurvivalOut(game, player, place = lobby.SurvivalPlace(game, player));
            BattleSurvivalResult result = SurvivalResult(game, player, place, ESurvivialResultType.MatchTimeout, 0, 0);
            BattleSession session = SurvivalSession(player.Row.PlayerId);
            if (session != null)
                session.Notify(SurvivalNotiService, p => new BattleSurvivalNotiRPC.Client(p).SurvivalMatchResult(result));
        }

        BattleSurvivalResult SurvivalResult(Lobby.SurvivalGame game, Lobby.Player player, int place, ESurvivialResultType type, long enemyId, long battleTicks)
        {
            return new BattleSurvivalResult
            {
                PlayerId = player.Row.PlayerId,
                KillCount = game.KillsOf(player.Row.PlayerId),
                Rank = place,
                SkillInstanceId = 0,
                EnemyPlayerId = enemyId,
                RewardItemList = new List<vt_PlayerItem>(),
                RootableItemList = new List<vt_PlayerItem>(),
                BattleDuration = battleTicks,
                SurviveAccureTime = (DateTime.Now - game.Start).Ticks,
                ResultType = type,
                GetPoints = 0,
            };
        }

        /// <summary>The player joins its battle: both sides with their parts at the survival level.</summary>
        public BattleJoinResult SurvivalBattleJoin(long userId, long roomnm)
        {
            Lobby.SurvivalBattle room = lobby.SurvivalBattles.LastOrDefault(r => !r.Ended && r.Humans.Contains(userId));
            if (room == null)
                throw Lobby.Error(ContentsErrorCode.CantFindBattleRoom, "no survival battle for player " + userId);
            Session.PlayerId = userId;
            Session.Room = room;
            return PlayersJoinResult(lobby, room);
        }

        /// <summary>When both sides are ready the battle starts (each is told) and its clock (SurvivalBattleTime) runs.</summary>
        public void SurvivalBattleReady(long userId)
        {
            Lobby.MatchRoom room = Room();
            room.Ready.Add(Session.PlayerId);
            if (room.StartedAt != null || !room.Humans.All(room.Ready.Contains))
                return;
            room.StartedAt = DateTime.Now;
            foreach (BattleSession human in Humans(room))
            {
                human.Notify(SurvivalRoomNotiService, p => new BattleSurvivalRoomNotiRpc.Client(p).OnAllReady());
                human.Notify(BattleNotiService, p => new BattleNotiRpc.Client(p).OnStart());
            }
            int ms = BattleTimeOverrideMs > 0 ? BattleTimeOverrideMs : lobby.SystemValue(SystemVariable.SurvivalBattleTime) * 1000;
            lobby.Schedule(TimeSpan.FromMilliseconds(ms), () => { if (!room.Ended) End(room, null, true); });
        }

        /// <summary>
        /// The player runs away: it is told when its escape is done (SurvivalGetawayReadyTime), its
        /// rival that it runs; then both are told, and the battle ends with both still in the match.
        /// </summary>
        public void SurvivalBattleRunaway()
        {
            var room = Room() as Lobby.SurvivalBattle;
            if (room == null || room.Ended || room.StartedAt == null || room.RunawayPlayerId != 0)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "no battle to run from");
            long runner = Session.PlayerId;
            room.RunawayPlayerId = runner;
            DateTime done = DateTime.Now.AddSeconds(lobby.SystemValue(SystemVariable.SurvivalGetawayReadyTime));
            foreach (BattleSession human in Humans(room))
                if (human.PlayerId == runner)
                    human.Notify(SurvivalRoomNotiService, p => new BattleSurvivalRoomNotiRpc.Client(p).OnSurvivalRunawayCastingStart(done));
                else
                    human.Notify(SurvivalRoomNotiService, p => new BattleSurvivalRoomNotiRpc.Client(p).OnSurvivalBattleRunawayStart(runner, done));
            lobby.Schedule(done - DateTime.Now, () =>
            {
                if (room.Ended)
                    return;
                foreach (BattleSession human in Humans(room))
                    human.Notify(SurvivalRoomNotiService, p => new BattleSurvivalRoomNotiRpc.Client(p).OnSurvivalBattleRunawaySuccess(runner));
                End(room, null, false);
            });
        }

        /// <summary>
        /// After a battle the player chooses (l_SurvivalBattleResult: health or shield back; both stay
        /// full, as this server keeps no damage); it is told the choosing is over.
        /// </summary>
        public void SurvivalResultChoice(int selectButtonIndex, int selectItemId)
        {
            BattleSession session = Session;
            lobby.Schedule(Lobby.AfterAnswer, () => session.Notify(SurvivalNotiService, p => new BattleSurvivalNotiRPC.Client(p).OnChoiceFinish()));
        }

        /// <summary>
        /// A survival battle's end. A side that gave up falls: it is out of the match at the place
        /// of those still in it, its rival counts a kill (and is first when no one else is left). On
        /// the clock nobody falls (a time-out), and a runaway ends it for both; when the match's time
        /// is over then, each player still in it is told its final place.
        /// </summary>
        void EndSurvivalBattle(Lobby.SurvivalBattle room, long? winnerPlayerId, bool timeOut)
        {
            room.Ended = true;
            Lobby.SurvivalGame game = room.Game;
            long battleTicks = room.StartedAt == null ? 0 : (DateTime.Now - room.StartedAt.Value).Ticks;
            MatchUserInfo loser = winnerPlayerId == null ? null : room.Users.FirstOrDefault(u => u.player.PlayerId != winnerPlayerId.Value);
            room.WinnerPlayerId = winnerPlayerId ?? 0;
            if (loser != null)
            {
                Lobby.Player fallen = game.Members.FirstOrDefault(m => m.Row.PlayerId == loser.player.PlayerId);
                if (fallen != null)
                    lobby.SurvivalOut(game, fallen, game.Alive.Count());
                game.Kills[winnerPlayerId.Value] = game.KillsOf(winnerPlayerId.Value) + 1;
            }
            var results = new Dictionary<long, BattleSurvivalResult>();
            foreach (Lobby.Player player in game.Members.Where(m => room.Humans.Contains(m.Row.PlayerId)).ToList())
            {
                long id = player.Row.PlayerId;
                long enemyId = room.Users.First(u => u.player.PlayerId != id).player.PlayerId;
                ESurvivialResultType type;
                int place = 0;
                if (loser != null && loser.player.PlayerId == id)
                {
                    type = ESurvivialResultType.Defeat;
                    place = game.Ranks[id];
                }
                else if (loser != null)
                {
                    type = ESurvivialResultType.Win;
                    if (game.Alive.Count() == 1)
                        lobby.SurvivalOut(game, player, place = 1);
                }
                else
                {
                    type = room.RunawayPlayerId == 0 ? ESurvivialResultType.TimeOut
                        : room.RunawayPlayerId == id ? ESurvivialResultType.Runaway : ESurvivialResultType.EnermyRunaway;
                    if (game.Over)
                    {
                        type = ESurvivialResultType.MatchTimeout;
                        place = lobby.SurvivalPlace(game, player);
                    }
                }
                results[id] = SurvivalResult(game, player, place, type, enemyId, battleTicks);
            }
            foreach (var r in results.Where(r => r.Value.ResultType == ESurvivialResultType.MatchTimeout))
                lobby.SurvivalOut(game, game.Members.First(m => m.Row.PlayerId == r.Key), r.Value.Rank);
            foreach (BattleSession human in Humans(room))
            {
                BattleSurvivalResult result;
                if (!results.TryGetValue(human.PlayerId, out result))
                    continue;
                bool win = result.ResultType == ESurvivialResultType.Win;
                long roomNo = room.RoomNo;
                human.Notify(SurvivalRoomNotiService, p => new BattleSurvivalRoomNotiRpc.Client(p).OnSurvivalBattleEndEx01(win, roomNo));
                human.Notify(SurvivalRoomNotiService, p => new BattleSurvivalRoomNotiRpc.Client(p).OnSurvivalBattleResult(result));
            }
        }
    }
}
