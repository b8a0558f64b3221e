// Stands in for the game's battle server: the boss raid's battle room (its players and boss, its clock, its end and rewards).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace GameServer
{
    public partial class Lobby
    {
        /// <summary>A raid's battle room: the raid's players (one team) against its boss; who has left it.</summary>
        public class RaidBattle : MatchRoom
        {
            public int RaidId;
            /// <summary>The players whose battle is over (they gave up): each was told its loss.</summary>
            public readonly HashSet<long> Out = new HashSet<long>();
        }

        /// <summary>The players' team in a raid; the boss is on the monsters' team (-1).</summary>
        public const int RaidTeam = 1, MonsterTeam = -1;

        /// <summary>Opens the battle room of a raid whose players were matched (its room number as the lobby gave it).</summary>
        public RaidBattle OpenRaidBattle(long roomNo, int raidId, IEnumerable<Player> members)
        {
            var room = new RaidBattle { RoomNo = roomNo, RaidId = raidId, Type = MatchType.PvERaidBoss, MapId = Int(Raid(raidId), "RaidMapId") };
            // The battle's rules read the raid's row (l_Raid).
            if (l_Raid.List == null || l_Raid.List.Count == 0)
                l_Raid.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Raid.csv")));
            foreach (Player member in members)
            {
                room.Users.Add(MatchUser(member));
                room.Humans.Add(member.Row.PlayerId);
            }
            rooms[roomNo] = room;
            return room;
        }

        /// <summary>The monster of the game's table (l_Monster), loaded from the shipped file when not yet loaded.</summary>
        public l_Monster Monster(int monsterId)
        {
            if (l_Monster.List == null || l_Monster.List.Count == 0)
                l_Monster.LoadFromCSV(File.ReadAllText(Path.Combine(tablesFolder, "l_Monster.csv")));
            l_Monster monster = l_Monster.List.FirstOrDefault(m => m.Id == monsterId);
            if (monster == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no monster " + monsterId);
            return monster;
        }

        /// <summary>The raid's time (l_Raid TotalTime, seconds).</summary>
        public int RaidSeconds(RaidBattle room)
        {
            return Int(Raid(room.RaidId), "TotalTime");
        }

        /// <summary>How many times a raid's player may be revived (l_Raid RevivalCount).</summary>
        public int RaidRevivals(RaidBattle room)
        {
            return Int(Raid(room.RaidId), "RevivalCount");
        }

        /// <summary>
        /// A player's end of a raid. A won raid pays the raid's gold and experience (l_Raid Gold,
        /// Exp), its clear rank by time (l_ClearRank of the raid) and the reward item of the
        /// player's place by hits among the raid's players (RewardRank1..4); a lost one pays nothing.
        /// </summary>
        public PvEBattleResult RaidEnd(RaidBattle room, Player player, bool won, long elapsedMs, List<c_BattlePlayer> players)
        {
            Dictionary<string, string> raid = Raid(room.RaidId);
            int gold = 0, exp = 0, rank = 0;
            var rewards = new List<vt_PlayerItem>();
            if (won)
            {
                gold = Int(raid, "Gold");
                exp = Int(raid, "Exp");
                rank = ClearRank(raid, elapsedMs);
                Pay(player, gold, exp);
                Func<long, int> hits = id => { int h; room.Hits.TryGetValue(id, out h); return h; };
                int place = 1 + room.Humans.Count(id => hits(id) > hits(player.Row.PlayerId));
                int reward = Int(raid, "RewardRank" + place);
                if (reward != 0 && l_Item.List.Any(i => i.Id == reward))
                    rewards.Add(GiveItem(player, reward, 1));
            }
            return new PvEBattleResult
            {
                WinnerTeamId = won ? RaidTeam : MonsterTeam,
                SkillInstanceId = 0,
                Player = player.Row,
                Account = AccountOf(player).Row,
                BattlePlayers = players,
                EarnedCharacterExp = exp,
                EarnedClearRank = rank,
                EarnedMoney = new List<DiffMoney> { new DiffMoney { MoneyCategory = ItemSubCategory.Gold, MoneyAmount = gold } },
                BrokenPartEarnedMoney = new DiffMoney { MoneyCategory = ItemSubCategory.Gold, MoneyAmount = 0 },
                BrokenPartsCount = 0,
                RewardItemList = rewards,
                RewardBoxItemId = 0,
                Buffs = new List<Buff>(),
            };
        }
    }

    public partial class BattleRoomService
    {
        /// <summary>
        /// What a raid's player is told on joining: the raid's players (one team, each with its
        /// parts and its place on the field) and the boss (l_Raid MonsterId: a monster player with its breakable parts, those
        /// l_Monster marks in use); the mode is the raid.
        /// </summary>
        public static BattleJoinResult RaidJoinResult(Lobby lobby, Lobby.RaidBattle room)
        {
            BattleRoom battle = RaidPlayers(lobby, room);
            BattleJoinResult result = MinimalJoinResult(room, 0);
            result.BattlePlayerList = battle.Players;
            result.BattlePlayerAbilityList = battle.Abilities;
            result.BattlePlayerStatusList = battle.Statuses;
            result.BattlePlayerSkillList = battle.Skills;
            result.BattlePlayerBuffList = battle.Buffs;
            result.BattlePlayerItemList = battle.Items;
            result.BattlePlayerWeaponList = battle.Weapons;
            result.BattlePlayerVehicleList = battle.Vehicles;
            result.BattleBreakablePartsList = battle.Parts;
            result.BattlePlayerPvpWeakPoint = battle.PvpWeakPoints;
            result.BattlePlayerSpecialOptionList = battle.SpecialOptions;
            result.BattleSystemVariable = battle.SystemVariable;
            // Each player's place on the field: slots 1 to 4 in the room's order.
            result.BattleMultiSlotList = room.Users.Select((u, i) => new c_BattleMultiSlot { playerId = u.player.PlayerId, slotId = i + 1 }).ToList();
            result.ModeId = room.RaidId;
            return result;
        }

        static BattleRoom RaidPlayers(Lobby lobby, Lobby.RaidBattle room)
        {
            var battle = new BattleRoom();
            foreach (MatchUserInfo u in room.Users)
            {
                Lobby.Player owner = lobby.FindAnyPlayer(u.player.PlayerId);
                battle.AddHuman(u.player.AccountId, u.player, u.costume, owner.Items, Lobby.RaidTeam).profile = u.profile;
            }
            l_Monster boss = lobby.Monster(int.Parse(lobby.Raid(room.RaidId)["MonsterId"]));
            c_BattlePlayer monster = battle.AddMonster(boss);
            // The boss's skills (l_Monster Skill1..4), in their slots.
            for (int i = 0; i < boss.CancelParts.Count; i++)
                if (boss.CancelParts[i].skill != 0)
                    battle.Skills.Add(new c_BattlePlayerSkill(monster.playerId, boss.CancelParts[i].skill, i + 1));
            int[] inUse = { boss.PartWeakInUse1, boss.PartWeakInUse2, boss.PartWeakInUse3, boss.PartWeakInUse4, boss.PartWeakInUse5 };
            int[] hp = { boss.PartsHP1, boss.PartsHP2, boss.PartsHP3, boss.PartsHP4, boss.PartsHP5 };
            int[] add = { boss.AddDamage1, boss.AddDamage2, boss.AddDamage3, boss.AddDamage4, boss.AddDamage5 };
            for (int i = 0; i < inUse.Length; i++)
                if (inUse[i] != 0)
                    battle.Parts.Add(new c_BattlePlayerParts
                    {
                        playerId = monster.playerId,
                        hitType = HitType.DestroyParts,
                        hitPoint = (HitPoint)((int)HitPoint.DestroyParts1 + i),
                        partsIndex = i + 1,
                        addDamagePercent = add[i],
                        iniPartsHP = hp[i],
                        curPartsHP = hp[i],
                        iniPartsStatus = BreakablePartsStatus.None,
                        curPartsStatus = BreakablePartsStatus.None,
                    });
            return battle;
        }

        /// <summary>A raid's player gives up: its battle is over, lost; when no player is left in it, the raid ends, lost.</summary>
        void RaidGiveUp(Lobby.RaidBattle room, long playerId)
        {
            if (room.Out.Contains(playerId))
                return;
            if (room.Humans.All(h => h == playerId || room.Out.Contains(h)))
                EndRaid(room, false, false);
            else
                TellRaidEnd(room, lobby.FindAnyPlayer(playerId), false);
        }

        /// <summary>Ends the raid: each player still in it is told its end and result (won: the boss is down; else lost, on time or given up).</summary>
        public void EndRaid(Lobby.RaidBattle room, bool won, bool timeOut)
        {
            room.Ended = true;
            room.WinnerPlayerId = won ? room.Users[0].player.PlayerId : -1;
            foreach (long id in room.Humans.Where(h => !room.Out.Contains(h)).ToList())
                TellRaidEnd(room, lobby.FindAnyPlayer(id), won);
        }

        /// <summary>A raid's boss: the monster of the room's fight.</summary>
        bool IsBoss(Lobby.MatchRoom room, long playerId)
        {
            Fight fight = FightOf(room);
            c_BattlePlayer player = fight == null ? null : fight.Cache.GetPlayer(playerId);
            return player != null && player.isMonster;
        }

        /// <summary>The time between the boss's attacks in milliseconds when set (above 0), instead of its skill's casting and cool times.</summary>
        public int BossAttackOverrideMs;

        /// <summary>
        /// The boss's attacks, which the battle server runs (the game runs a raid boss's AI only in its offline battles,
        /// AIUtil.CreateMonsterAISystem): while the raid goes on and the boss lives, it casts its first skill (l_Monster
        /// Skill1) at the living player who hit it most (the first of the room when none did), every player is told of
        /// the cast, and when the skill's casting time (l_Skill CastingTime) is over it fires by the rules (Fire); it casts
        /// again after the skill's cool time (CoolTime).
        /// </summary>
        void StartBossAttacks(Lobby.RaidBattle room)
        {
            Fight fight = FightOf(room);
            c_BattlePlayer boss = fight == null ? null : fight.Cache.BattlePlayerList.FirstOrDefault(p => p.isMonster);
            if (boss == null || boss.Monster.Skill1 == 0)
                return;
            l_Skill skill = l_Skill.List.First(s => s.Id == boss.Monster.Skill1);
            int castMs = BossAttackOverrideMs > 0 ? BossAttackOverrideMs / 2 : skill.CastingTime * 1000;
            int coolMs = BossAttackOverrideMs > 0 ? BossAttackOverrideMs / 2 : skill.CoolTime * 1000;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { BossAttacks(room, fight, boss, skill, castMs, coolMs); }
                catch (Exception e) { Console.WriteLine("[Server] " + e); }
            });
        }

        void BossAttacks(Lobby.RaidBattle room, Fight fight, c_BattlePlayer boss, l_Skill skill, int castMs, int coolMs)
        {
            while (true)
            {
                long targetId;
                lock (lobby)
                {
                    if (room.Ended || boss.Status.health <= 0)
                        return;
                    Func<long, int> hits = id => { int h; room.Hits.TryGetValue(id, out h); return h; };
                    targetId = room.Humans.Where(id => !room.Out.Contains(id) && fight.Cache.GetPlayer(id).Status.health > 0)
                        .OrderByDescending(hits).FirstOrDefault();
                    if (targetId != 0)
                    {
                        DateTime castTime = DateTime.Now;
                        fight.Rules.CastSkill(skill.Id, boss.playerId, targetId, castTime);
                        foreach (BattleSession human in Humans(room))
                            human.Notify(BattleNotiService, p => new BattleNotiRpc.Client(p).OnCastSkill(boss.playerId, targetId, skill.Id, castTime, skill.CastingTime));
                    }
                }
                if (lobby.Stopped.WaitOne(castMs))
                    return;
                lock (lobby)
                    if (targetId != 0 && !room.Ended && boss.Status.health > 0 && fight.Cache.GetPlayer(targetId).Status.health > 0)
                        Fire(room, boss.playerId, targetId, skill.Id, DateTime.Now, HitPoint.Body, 0, 0, false);
                if (lobby.Stopped.WaitOne(coolMs))
                    return;
            }
        }

        void TellRaidEnd(Lobby.RaidBattle room, Lobby.Player player, bool won)
        {
            if (player == null)
                return;
            room.Out.Add(player.Row.PlayerId);
            long elapsedMs = room.StartedAt == null ? 0 : (long)(DateTime.Now - room.StartedAt.Value).TotalMilliseconds;
            PvEBattleResult result = lobby.RaidEnd(room, player, won, elapsedMs, RaidPlayers(lobby, room).Players);
            // A won raid's result waits for the shot that felled the boss.
            result.SkillInstanceId = won ? KillingShot(room) : 0;
            // The boss's parts that the room's fight broke.
            Fight fight = FightOf(room);
            result.BrokenPartsCount = fight == null ? 0 : fight.Cache.BattleBreakablePartsList.Count(p => p.curPartsStatus == BreakablePartsStatus.Broken);
            foreach (BattleSession human in Humans(room).Where(s => s.PlayerId == player.Row.PlayerId))
            {
                human.Notify(RoomNotiService, p => new BattleRoomNotiRpc.Client(p).OnPvEBattleEndEx01(won, 0));
                human.Notify(RoomNotiService, p => new BattleRoomNotiRpc.Client(p).OnPvEBattleResult(result));
            }
        }
    }
}
