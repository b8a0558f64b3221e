// Stands in for the game's servers: the battle room a battle starts with (its players, their abilities, weapons and mounts, made from the game's tables), and the single-player stages' progress and rules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// The lists a battle room holds (RoomCache's battle lists, as BattlePVESingleStartData and the
    /// tutorial's data carry them). Players join with their character's ability for their level and
    /// body type, the weapon and mount they wear, full health and shield; monsters with theirs.
    /// </summary>
    public class BattleRoom
    {
        public readonly List<c_BattlePlayer> Players = new List<c_BattlePlayer>();
        public readonly List<c_BattlePlayerAbility> Abilities = new List<c_BattlePlayerAbility>();
        public readonly List<c_BattlePlayerStatus> Statuses = new List<c_BattlePlayerStatus>();
        public readonly List<c_BattlePlayerSkill> Skills = new List<c_BattlePlayerSkill>();
        public readonly List<c_BattlePlayerBuff> Buffs = new List<c_BattlePlayerBuff>();
        public readonly List<c_BattlePlayerItem> Items = new List<c_BattlePlayerItem>();
        public readonly List<c_BattlePlayerWeapon> Weapons = new List<c_BattlePlayerWeapon>();
        public readonly List<c_BattlePlayerVehicle> Vehicles = new List<c_BattlePlayerVehicle>();
        public readonly List<c_BattlePlayerParts> Parts = new List<c_BattlePlayerParts>();
        public readonly List<c_BattlePlayerSpecialOption> SpecialOptions = new List<c_BattlePlayerSpecialOption>();
        public readonly List<c_BattlePlayerPvpWeakPoint> PvpWeakPoints = new List<c_BattlePlayerPvpWeakPoint>();
        public c_BattleSystemVariable SystemVariable = new c_BattleSystemVariable();

        /// <summary>The plain arrow's skill (the game's WorkaroundUtil.GetDefaultSkillId).</summary>
        public const int DefaultArrowSkillId = 20002;

        /// <summary>A character: its worn weapon and mount (the costume's items) decide its weapon and vehicle rows.</summary>
        public c_BattlePlayer AddHuman(long accountId, vt_Player player, vt_PlayerCostume costume, IList<vt_PlayerItem> items, int teamId)
        {
            l_Character character = l_Character.List.FirstOrDefault(c => c.Level == player.Level) ?? l_Character.List.First();
            vt_PlayerItem weaponItem = items.FirstOrDefault(i => i.ItemUiid == costume.Weapon);
            vt_PlayerItem vehicleItem = items.FirstOrDefault(i => i.ItemUiid == costume.Vehicle);
            l_Weapon weapon = (weaponItem != null ? l_Weapon.List.FirstOrDefault(w => w.Id == weaponItem.ItemId) : null) ?? l_Weapon.List.First();
            l_Vehicle vehicle = (vehicleItem != null ? l_Vehicle.List.FirstOrDefault(v => v.Id == vehicleItem.ItemId) : null) ?? l_Vehicle.List.First();

            var battlePlayer = new c_BattlePlayer
            {
                accountId = accountId,
                playerId = player.PlayerId,
                teamId = teamId,
                playerName = player.PlayerName,
                playerLevel = player.Level,
                bodyType = player.BodyType,
                profile = new vt_Profile(),
            };
            Players.Add(battlePlayer);

            var ability = new c_BattlePlayerAbility(player.PlayerId, player.BodyType, character, weapon);
            // The values the character's level and body type and the weapon give (no other stats on this server).
            ability.CalcAttack = player.BodyType == BodyType.Big ? character.HeavyAttack : player.BodyType == BodyType.Small ? character.SlimAttack : character.StandardAttack;
            ability.CalcHealth = player.BodyType == BodyType.Big ? character.HeavyMaxHp : player.BodyType == BodyType.Small ? character.SlimMaxHp : character.StandardMaxHp;
            ability.CalcShield = player.BodyType == BodyType.Big ? character.HeavyMaxShield : player.BodyType == BodyType.Small ? character.SlimMaxShield : character.StandardMaxShield;
            ability.CalcPullingTime = weapon.PullingTime;
            ability.CalcReloadTime = weapon.ReloadTime;
            ability.CalcStunTime = weapon.HorseHeadStunTime;
            Abilities.Add(ability);

            Statuses.Add(new c_BattlePlayerStatus
            {
                playerId = player.PlayerId,
                health = ability.CalcHealth,
                shield = ability.CalcShield,
                gyroSensMinZoomX = weapon.GyroSensMinzoomX,
                gyroSensMinZoomY = weapon.GyroSensMinzoomY,
                gyroSensMaxZoomX = weapon.GyroSensMaxzoomX,
                gyroSensMaxZoomY = weapon.GyroSensMaxzoomY,
                aimAccelerationX = weapon.AimAccelerationX,
                aimAccelerationY = weapon.AimAccelerationY,
                acceleration = vehicle.Acceleration,
                directionSwitch = vehicle.DirectionSwitch,
                speed = vehicle.Speed,
                freezeDuration = vehicle.FreezeDuration,
                vehiclePatternId = vehicle.VehiclePatternId,
            });
            Weapons.Add(Weapon(player.PlayerId, weapon));
            Vehicles.Add(new c_BattlePlayerVehicle
            {
                playerId = player.PlayerId,
                speed = vehicle.Speed,
                acceleration = vehicle.Acceleration,
                directionSwitch = vehicle.DirectionSwitch,
                freezeDuration = vehicle.FreezeDuration,
            });
            // Slot 0: the plain arrow every weapon shoots (l_Skill DefaultArrowSkillId).
            Skills.Add(new c_BattlePlayerSkill(l_Skill.List.First(s => s.Id == DefaultArrowSkillId), 0) { playerId = player.PlayerId });
            PvpWeakPoints.Add(new c_BattlePlayerPvpWeakPoint { PlayerId = player.PlayerId, Index = 1, HitPoint = HitPoint.PvpWeak, Status = PvpWeakPointStatus.Inactive });
            return battlePlayer;
        }

        /// <summary>A stage's monster (l_Monster): its health, on team -1 with player id -1.</summary>
        public c_BattlePlayer AddMonster(l_Monster monster)
        {
            var battlePlayer = new c_BattlePlayer(monster);
            Players.Add(battlePlayer);
            Abilities.Add(new c_BattlePlayerAbility { playerId = battlePlayer.playerId, CalcHealth = monster.MaxHP });
            Statuses.Add(new c_BattlePlayerStatus(monster) { playerId = battlePlayer.playerId });
            return battlePlayer;
        }

        static c_BattlePlayerWeapon Weapon(long playerId, l_Weapon w)
        {
            return new c_BattlePlayerWeapon
            {
                playerId = playerId,
                WeaponId = w.Id,
                weaponCategory = w.SubCategory,
                MaxMag = w.MaxMAG,
                PullingTime = w.PullingTime,
                ReloadTime = w.ReloadTime,
                MaxAimFOV = w.MaxAimFOV,
                ZoomOutSpeed = w.ZoomOutSpeed,
                RecoilAngle = w.RecoilAngle,
                RecoilDirect = w.RecoilDirect,
                RecoilTimeMSec = w.RecoilMsec,
                RecoverTimeMSec = w.RecoverMsec,
                gyroSensMinZoomX = w.GyroSensMinzoomX,
                gyroSensMinZoomY = w.GyroSensMinzoomY,
                gyroSensMaxZoomX = w.GyroSensMaxzoomX,
                gyroSensMaxZoomY = w.GyroSensMaxzoomY,
                aimAccelerationX = w.AimAccelerationX,
                aimAccelerationY = w.AimAccelerationY,
                MaxAimDuration = w.MaxAimDuration,
                MaxUnstableAimDuration = w.MaxUnstableAimDuration,
                RapidTime = w.RapidTime,
                HeadDmgIncPercent = w.HeadDmgIncPercent,
                BodyDmgIncPercent = w.BodyDmgIncPercent,
                WeakDmgIncPercent1 = w.WeakDmgIncPercent1,
                WeakDmgIncPercent2 = w.WeakDmgIncPercent2,
                WeakDmgIncPercent3 = w.WeakDmgIncPercent3,
                WeakDmgIncPercent4 = w.WeakDmgIncPercent4,
                WeakDmgIncPercent5 = w.WeakDmgIncPercent5,
                HorseHeadDmgIncPercent = w.HorseHeadDmgIncPercent,
                HorseBodyDmgIncPercent = w.HorseBodyDmgIncPercent,
                StunTime = w.HorseHeadStunTime,
                BaseOptionValueMin = w.BaseOptionValueMin,
                BaseOptionValueMax = w.BaseOptionValueMax,
            };
        }
    }
}

namespace GameServer
{
    /// <summary>The single-player stages (l_Chapter, l_Stage): each player's progress, the battle under way, the rules of start, end, sweep and rewards.</summary>
    public partial class Lobby
    {
        public class StageRecord
        {
            public int ChapterId, StageId, ClearRank, ClearCount;
        }

        public class ChapterRecord
        {
            public bool FirstReward, LastReward;
            /// <summary>Stage battles and sweeps played in the chapter since its last play reward.</summary>
            public int Plays;
        }

        public class PveBattle
        {
            public long BattleId;
            public int ChapterId, StageId;
            public bool Ready;
        }

        public partial class Player
        {
            public readonly Dictionary<int, StageRecord> Stages = new Dictionary<int, StageRecord>();
            public readonly Dictionary<int, ChapterRecord> Chapters = new Dictionary<int, ChapterRecord>();
            public PveBattle Battle;
        }

        long lastBattleId = 500000;
        List<Dictionary<string, string>> stageRows, chapterRows;

        public Dictionary<string, string> Stage(int stageId)
        {
            if (stageRows == null) stageRows = Rows("l_Stage");
            Dictionary<string, string> row = stageRows.FirstOrDefault(r => int.Parse(r["Id"]) == stageId);
            if (row == null)
                throw Error(ContentsErrorCode.InvalidRequest, "no stage " + stageId);
            return row;
        }

        public Dictionary<string, string> Chapter(int chapterId)
        {
            if (chapterRows == null) chapterRows = Rows("l_Chapter");
            Dictionary<string, string> row = chapterRows.FirstOrDefault(r => int.Parse(r["Id"]) == chapterId);
            if (row == null)
                throw Error(ContentsErrorCode.PvEWorldUnOpened, "no chapter " + chapterId);
            return row;
        }

        public IEnumerable<Dictionary<string, string>> StagesOf(int chapterId)
        {
            if (stageRows == null) stageRows = Rows("l_Stage");
            return stageRows.Where(r => int.Parse(r["ChapterId"]) == chapterId);
        }

        static int Int(Dictionary<string, string> row, string column)
        {
            string value;
            int n;
            return row.TryGetValue(column, out value) && int.TryParse(value, out n) ? n : 0;
        }

        /// <summary>A stage is open when it is its chapter's first (no stage leads to it) or the stage before it (NextStage) is cleared.</summary>
        public bool StageOpen(Player player, int stageId)
        {
            if (stageRows == null) stageRows = Rows("l_Stage");
            var before = stageRows.FirstOrDefault(r => Int(r, "NextStage") == stageId);
            return before == null || player.Stages.ContainsKey(int.Parse(before["Id"]));
        }

        /// <summary>The stars of a chapter: the best clear rank of each of its stages, added up.</summary>
        public int ChapterStars(Player player, int chapterId)
        {
            return player.Stages.Values.Where(s => s.ChapterId == chapterId).Sum(s => s.ClearRank);
        }

        ChapterRecord ChapterOf(Player player, int chapterId)
        {
            ChapterRecord record;
            if (!player.Chapters.TryGetValue(chapterId, out record))
                player.Chapters[chapterId] = record = new ChapterRecord();
            return record;
        }

        /// <summary>
        /// Starts a stage's battle: the stage must be of the chapter and open, the chapter's arena rank
        /// reached. The room holds the player (team 0) and the stage's monster.
        /// </summary>
        public PveBattle StartStage(Player player, int chapterId, int stageId, BattleRoom room)
        {
            Dictionary<string, string> chapter = Chapter(chapterId), stage = Stage(stageId);
            if (Int(stage, "ChapterId") != chapterId)
                throw Error(ContentsErrorCode.InvalidRequest, "stage " + stageId + " is not in chapter " + chapterId);
            if (player.Row.ArenaRank < Int(chapter, "NeedArenaRank") || !StageOpen(player, stageId))
                throw Error(ContentsErrorCode.PvEWorldUnOpened, "stage " + stageId + " is not open");
            room.AddHuman(player.Row.AccountId, player.Row, player.Costume, player.Items, 0);
            if (l_Monster.List == null || l_Monster.List.Count == 0)
                l_Monster.LoadFromCSV(System.IO.File.ReadAllText(System.IO.Path.Combine(tablesFolder, "l_Monster.csv")));
            l_Monster monster = l_Monster.List.FirstOrDefault(m => m.Id == Int(stage, "MonsterId"));
            if (monster != null)
                room.AddMonster(monster);
            player.Battle = new PveBattle { BattleId = ++lastBattleId, ChapterId = chapterId, StageId = stageId };
            return player.Battle;
        }

        public PveBattle CurrentBattle(Player player, long battleId)
        {
            if (player.Battle == null || player.Battle.BattleId != battleId)
                throw Error(ContentsErrorCode.CantFindBattleRoom, "no battle " + battleId);
            return player.Battle;
        }

        /// <summary>
        /// The rank of a won battle by its time (l_ClearRank of the stage, seconds): 3 within
        /// BattleTimeRank3, 2 within BattleTimeRank2, 1 otherwise.
        /// </summary>
        public int ClearRank(Dictionary<string, string> stage, long clearTimeMs)
        {
            var rank = Rows("l_ClearRank").FirstOrDefault(r => Int(r, "Id") == Int(stage, "ClearRankId"));
            if (rank == null) return 1;
            long seconds = clearTimeMs / 1000;
            return seconds <= Int(rank, "BattleTimeRank3") ? 3 : seconds <= Int(rank, "BattleTimeRank2") ? 2 : 1;
        }

        /// <summary>
        /// Ends the battle. A win records the stage (best rank, count) and pays the stage's gold and
        /// experience (levels from l_Character) and the reward item of the rank; a loss pays nothing.
        /// </summary>
        public BattlePVESingleResult EndStage(Player player, long battleId, bool isWin, long clearTimeMs)
        {
            PveBattle battle = CurrentBattle(player, battleId);
            player.Battle = null;
            Dictionary<string, string> stage = Stage(battle.StageId);
            int rank = 0, gold = 0;
            if (isWin)
            {
                rank = ClearRank(stage, clearTimeMs);
                Record(player, battle.ChapterId, battle.StageId, rank, 1);
                gold = Int(stage, "GoldBar");
                Pay(player, gold, Int(stage, "Exp"));
                int reward = Int(stage, "RewardRank" + rank);
                if (reward != 0 && l_Item.List.Any(i => i.Id == reward))
                    GiveItem(player, reward, 1);
                ChapterOf(player, battle.ChapterId).Plays++;
            }
            StageRecord record;
            player.Stages.TryGetValue(battle.StageId, out record);
            return new BattlePVESingleResult
            {
                Rank = rank,
                Level = player.Row.Level,
                Experience = player.Row.Exp,
                Goldbar = player.Row.Gold,
                IncreaseGoldbar = gold,
                Elapsed = clearTimeMs,
                Stage = Stage(player, battle.ChapterId, battle.StageId),
            };
        }

        /// <summary>
        /// A sweep: a stage cleared with the top rank is played again count times at once, each
        /// costing the stage's mystery crystals (the player's items of that kind), each paying as a
        /// win of rank 3 does.
        /// </summary>
        public BattlePVESingleImmediateResult SweepStage(Player player, int chapterId, int stageId, int count)
        {
            Dictionary<string, string> stage = Stage(stageId);
            if (Int(stage, "ChapterId") != chapterId || count <= 0)
                throw Error(ContentsErrorCode.InvalidRequest, "sweep of stage " + stageId + " x" + count);
            StageRecord record;
            if (!player.Stages.TryGetValue(stageId, out record) || record.ClearRank < 3)
                throw Error(ContentsErrorCode.NotEnoughClearRank, "stage " + stageId + " not cleared with rank 3");
            int need = Int(stage, "NeedMysteryCrystal") * count;
            var crystals = player.Items.Where(i => l_Item.List.Any(t => t.Id == i.ItemId && t.SubCategory == ItemSubCategory.MysteryCrystal)).ToList();
            if (crystals.Sum(i => i.Count) < need)
                throw Error(ContentsErrorCode.NotEnoughMysteryCrystal);
            foreach (vt_PlayerItem crystal in crystals)
            {
                int take = Math.Min(need, crystal.Count);
                crystal.Count -= take;
                need -= take;
                if (crystal.Count == 0) player.Items.Remove(crystal);
            }
            var each = new List<BattlePVESingleImmediateEachResult>();
            for (int i = 0; i < count; i++)
            {
                int exp = Int(stage, "Exp"), gold = Int(stage, "GoldBar");
                Pay(player, gold, exp);
                var rewards = new List<vt_PlayerItem>();
                int reward = Int(stage, "RewardRank3");
                if (reward != 0 && l_Item.List.Any(t => t.Id == reward))
                    rewards.Add(GiveItem(player, reward, 1));
                record.ClearCount++;
                ChapterOf(player, chapterId).Plays++;
                each.Add(new BattlePVESingleImmediateEachResult { IncreaseExperience = exp, IncreaseGold = gold, Rewards = rewards, DestroyedPartsRewards = new List<vt_PlayerItem>() });
            }
            return new BattlePVESingleImmediateResult
            {
                Rank = 3,
                Level = player.Row.Level,
                Experience = player.Row.Exp,
                Gold = player.Row.Gold,
                StageClearCount = ChapterStars(player, chapterId),
                ResultList = each,
            };
        }

        /// <summary>
        /// The chapter's star rewards: the first when its stars reach RankClearCount1, the last at
        /// RankClearCount2; each once. Gives what is due now.
        /// </summary>
        public List<vt_PlayerItem> ChapterReward(Player player, int chapterId)
        {
            Dictionary<string, string> chapter = Chapter(chapterId);
            ChapterRecord record = ChapterOf(player, chapterId);
            int stars = ChapterStars(player, chapterId);
            var given = new List<vt_PlayerItem>();
            foreach (int n in new[] { 1, 2 })
            {
                bool taken = n == 1 ? record.FirstReward : record.LastReward;
                if (taken || stars < Int(chapter, "RankClearCount" + n)) continue;
                given.Add(GiveItem(player, Int(chapter, "RankClearItemId" + n), Math.Max(1, Int(chapter, "RankClearItemCount" + n))));
                if (n == 1) record.FirstReward = true; else record.LastReward = true;
            }
            if (given.Count == 0)
                throw Error(ContentsErrorCode.NotEnoughClearRank, "no chapter reward due: " + stars + " stars");
            return given;
        }

        /// <summary>The chapter's play reward: after ClearCount wins (battles or sweeps) in it, ClearCountCoinCount of its coin.</summary>
        public vt_PlayerItem PlayReward(Player player, int chapterId)
        {
            Dictionary<string, string> chapter = Chapter(chapterId);
            ChapterRecord record = ChapterOf(player, chapterId);
            int need = Int(chapter, "ClearCount");
            if (need <= 0 || record.Plays < need)
                throw Error(ContentsErrorCode.TaskDontComplete, record.Plays + " of " + need + " plays");
            ItemSubCategory coin;
            Enum.TryParse(chapter["ClearCountCoinType"], out coin);
            l_Item coinItem = l_Item.List.FirstOrDefault(i => i.SubCategory == coin);
            if (coinItem == null)
                throw Error(ContentsErrorCode.ItemDoesNotExist, "no item of coin " + coin);
            record.Plays -= need;
            int amount = Int(chapter, "ClearCountCoinCount");
            if (coin == ItemSubCategory.Gold)
            {
                player.Row.Gold += amount;
                return new vt_PlayerItem { ItemId = coinItem.Id, PlayerId = player.Row.PlayerId, Count = amount };
            }
            return GiveItem(player, coinItem.Id, amount);
        }

        void Record(Player player, int chapterId, int stageId, int rank, int times)
        {
            StageRecord record;
            if (!player.Stages.TryGetValue(stageId, out record))
                player.Stages[stageId] = record = new StageRecord { ChapterId = chapterId, StageId = stageId };
            record.ClearRank = Math.Max(record.ClearRank, rank);
            record.ClearCount += times;
        }

        /// <summary>Gold and experience; each level's NeedExp (l_Character) spent makes the next level, up to the table's last.</summary>
        void Pay(Player player, int gold, int exp)
        {
            player.Row.Gold += gold;
            player.Row.Exp += exp;
            l_Character level;
            while ((level = l_Character.List.FirstOrDefault(c => c.Level == player.Row.Level)) != null && level.NeedExp > 0
                && player.Row.Exp >= level.NeedExp && l_Character.List.Any(c => c.Level == player.Row.Level + 1))
            {
                player.Row.Exp -= level.NeedExp;
                player.Row.Level++;
                player.Row.StatPoint += level.GiveStatPoint;
                player.Row.LastLevelupDt = DateTime.Now;
            }
        }

        public BattlePVESingleStage Stage(Player player, int chapterId, int stageId)
        {
            StageRecord record;
            player.Stages.TryGetValue(stageId, out record);
            return new BattlePVESingleStage { ChapterId = chapterId, StageId = stageId, ClearRank = record != null ? record.ClearRank : 0, ClearCount = record != null ? record.ClearCount : 0 };
        }

        /// <summary>The last stage cleared (the highest id), or none (0, 0).</summary>
        public BattlePVESingleStage LastClearStage(Player player)
        {
            StageRecord last = player.Stages.Values.OrderBy(s => s.StageId).LastOrDefault();
            return last == null ? new BattlePVESingleStage { ChapterId = 0, StageId = 0, ClearRank = 0, ClearCount = 0 } : Stage(player, last.ChapterId, last.StageId);
        }

        public BattlePVESingleChapter ChapterInfo(Player player, int chapterId)
        {
            Chapter(chapterId);
            ChapterRecord record = ChapterOf(player, chapterId);
            return new BattlePVESingleChapter
            {
                ChapterId = chapterId,
                IsFirstReward = record.FirstReward,
                IsLastReward = record.LastReward,
                StageClearCount = ChapterStars(player, chapterId),
                Stages = player.Stages.Values.Where(s => s.ChapterId == chapterId).OrderBy(s => s.StageId)
                    .Select(s => Stage(player, chapterId, s.StageId)).ToList(),
            };
        }
    }
}
