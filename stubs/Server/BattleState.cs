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
            Skills.Add(new c_BattlePlayerSkill { playerId = player.PlayerId, skillId = DefaultArrowSkillId, slotId = 0, isArrow = true, skillCount = -1, skillCountForSurvival = -1 });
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
