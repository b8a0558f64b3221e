// Stands in for the game's battle server: a room's fight by the game's own battle rules (casts, shots, damage, kills, revival), its players' emoticons and in-battle missions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class BattleRoomService : BattleEmoticonRPC.Iface, InGameMissionRpc.Iface
    {
        const string RevivalNotiService = "BattleRevivalNotiRpc";
        const string EmoticonNotiService = "BattleEmoticonNotiRPC";
        const string MissionNotiService = "InGameMissionNotiRpc";

        /// <summary>
        /// A room's fight: its players as the join tells them (abilities, status, weapons, skills) in a room cache run by
        /// the game's BattleRuleRunner, as each client runs its own shots first; the shot that ended it, if one did.
        /// </summary>
        class Fight : IRoomCacheAccessor
        {
            public readonly ClientRoomCache Cache = new ClientRoomCache();
            public BattleRuleRunner Rules;
            public long KillingShot;
            /// <summary>Each player's revivals so far, by gold coins and by gold bars (RevivalType).</summary>
            public readonly Dictionary<long, int[]> Revivals = new Dictionary<long, int[]>();

            public int[] RevivalsOf(long playerId)
            {
                int[] used;
                if (!Revivals.TryGetValue(playerId, out used))
                    Revivals[playerId] = used = new int[2];
                return used;
            }

            public ClientRoomCache GetRoomCache() { return Cache; }
        }

        readonly Dictionary<Lobby.MatchRoom, Fight> fights = new Dictionary<Lobby.MatchRoom, Fight>();
        readonly Dictionary<Lobby.MatchRoom, Dictionary<long, List<c_InGameMission>>> missions = new Dictionary<Lobby.MatchRoom, Dictionary<long, List<c_InGameMission>>>();

        static BattleMode Mode(Lobby.MatchRoom room)
        {
            return room.Type == MatchType.PvERaidBoss ? BattleMode.DType : room.Type == MatchType.Survival ? BattleMode.Survival : BattleMode.PvP;
        }

        /// <summary>The battle starts: the room's fight, when its players come with their parts (else shots are only counted).</summary>
        void StartFight(Lobby.MatchRoom room)
        {
            BattleJoinResult join = JoinResult(room, room.Humans.First());
            if (join.BattlePlayerAbilityList.Count < join.BattlePlayerList.Count)
                return;
            var fight = new Fight();
            ClientRoomCache cache = fight.Cache;
            cache.BattlePlayerList = join.BattlePlayerList;
            cache.BattlePlayerAbilityList = join.BattlePlayerAbilityList;
            cache.BattlePlayerStatusList = join.BattlePlayerStatusList;
            cache.BattlePlayerSkillList = join.BattlePlayerSkillList;
            cache.BattlePlayerBuffList = join.BattlePlayerBuffList;
            cache.BattlePlayerItemList = join.BattlePlayerItemList;
            cache.BattlePlayerWeaponList = join.BattlePlayerWeaponList;
            cache.BattlePlayerVehicleList = join.BattlePlayerVehicleList;
            cache.BattleBreakablePartsList = join.BattleBreakablePartsList;
            cache.BattlePlayerSpecialOptionList = join.BattlePlayerSpecialOptionList;
            cache.BattlePvpWeakPointList = join.BattlePlayerPvpWeakPoint;
            cache.BattleSystemVariable = join.BattleSystemVariable;
            cache.BattlePlayerAccuracyList = join.BattlePlayerAccuracyList;
            cache.MyMatchType = room.Type;
            cache.UpdateContainer();
            fight.Rules = new BattleRuleRunner(cache, Mode(room));
            fight.Rules.BattleStart();
            fights[room] = fight;
        }

        Fight FightOf(Lobby.MatchRoom room)
        {
            Fight fight;
            return fights.TryGetValue(room, out fight) ? fight : null;
        }

        /// <summary>The shot whose arrival ends the room (its result waits for the arrow), else 0.</summary>
        long KillingShot(Lobby.MatchRoom room)
        {
            Fight fight = FightOf(room);
            return fight == null ? 0 : fight.KillingShot;
        }

        void Cast(Lobby.MatchRoom room, long sourceId, long targetId, int skillId, DateTime castTime)
        {
            Fight fight = FightOf(room);
            if (fight == null || room.StartedAt == null || room.Ended)
                return;
            fight.Rules.CastSkill(skillId, sourceId, targetId, castTime);
        }

        /// <summary>
        /// A shot, by the rules: its damage to the target, told to every player of the room (the fire notification the
        /// game's in-process battle writes, InprocessSkillNotiHandler). A shot that kills is told as a kill; a player
        /// killed in a raid may be revived, elsewhere the killer's side wins.
        /// </summary>
        void Fire(Lobby.MatchRoom room, long sourceId, long targetId, int skillId, DateTime fireTime, HitPoint hitPoint, int colliderId, int arrowCount, bool noGroggyShot)
        {
            Fight fight = FightOf(room);
            if (fight == null)
                return;
            c_BattleFiredSkill fired;
            c_BattleTriggeredBuff buff;
            fight.Rules.FireSkill(skillId, sourceId, targetId, fireTime, colliderId, hitPoint, out fired, out buff, noGroggyShot, false, arrowCount);
            room.Logs.Add(new BattleLogInfo { SourceId = sourceId, TargetId = targetId, SkillId = fired.skillId, ShieldDamage = fired.shieldDamage, HealthDamage = fired.healthDamage,
                TargetShield = fired.targetShield, TargetHealth = fired.targetHealth, IsShieldBreak = fired.isShieldBreak, HitType = fired.hitType, HitPoint = hitPoint,
                IsDead = fired.isDead, IsNoGroggy = noGroggyShot });
            foreach (BattleSession human in Humans(room))
                human.Notify(BattleNotiService, p => new InprocessSkillNotiHandler(fight, new BattleNotiRpc.Client(p))
                    .FireSkill(sourceId, targetId, fired.skillId, fireTime, fired.hitType, hitPoint, colliderId, noGroggyShot));
            if (!fired.isDead)
                return;
            bool revivable = room.Type == MatchType.PvERaidBoss && room.Humans.Contains(targetId);
            int[] used = fight.RevivalsOf(targetId);
            foreach (BattleSession human in Humans(room))
                human.Notify(BattleNotiService, p => new BattleNotiRpc.Client(p).OnBattlePlayerKilled(fired.skillInstanceId, sourceId, targetId, revivable,
                    used[(int)RevivalType.Gold], used[(int)RevivalType.GoldBar]));
            if (revivable)
                return;
            fight.KillingShot = fired.skillInstanceId;
            End(room, sourceId, false);
        }

        /// <summary>
        /// A killed player comes back with full health and shield, for the price of its next revival in the coin it chose
        /// (l_Mode.CalculateReviveMoney: each one of a kind costs more); every player of the room is told.
        /// </summary>
        void Revive(Lobby.MatchRoom room, long playerId, RevivalType type)
        {
            Fight fight = FightOf(room);
            if (fight == null || room.Ended)
                return;
            c_BattlePlayer player = fight.Cache.GetPlayer(playerId);
            if (player == null || player.Status.health > 0)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "player " + playerId + " is not dead");
            Lobby.Player owner = lobby.FindAnyPlayer(playerId);
            int[] used = fight.RevivalsOf(playerId);
            long price = l_Mode.CalculateReviveMoney(owner.Row.Level, used[(int)type], type, room.MapId);
            if (type == RevivalType.Gold)
            {
                if (owner.Row.Gold < price)
                    throw Lobby.Error(ContentsErrorCode.NotEnoughGold);
                owner.Row.Gold -= price;
            }
            else
            {
                Lobby.Account account = lobby.FindAccount(owner.Row.AccountId);
                if (account.Row.Cash < price)
                    throw Lobby.Error(ContentsErrorCode.NotEnoughCash);
                account.Row.Cash -= price;
            }
            used[(int)type]++;
            player.Status.health = player.Ability.CalcHealth;
            player.Status.shield = player.Ability.CalcShield;
            var result = new BattleRevivalResult
            {
                SourceId = playerId,
                Status = player.Status,
                Skills = fight.Cache.BattlePlayerSkillList.Where(s => s.playerId == playerId).ToList(),
            };
            foreach (BattleSession human in Humans(room))
                human.Notify(RevivalNotiService, p => new BattleRevivalNotiRpc.Client(p).OnPlayerRevival(result));
        }

        // ---- BattleEmoticonRPC: an emoticon a player sends shows to every player of its room.

        public void BattleEmoticonBroadcast(long playerId, int emoticonId)
        {
            Lobby.MatchRoom room = Room();
            foreach (BattleSession human in Humans(room))
                human.Notify(EmoticonNotiService, p => new BattleEmoticonNotiRPC.Client(p).BattleEmoticonBroadcast(playerId, emoticonId));
        }

        // ---- InGameMissionRpc: each player's missions in its battle (l_PvpMission, in table order), counted by its hits.

        public List<c_InGameMission> GetMissions(long accountId)
        {
            Lobby.MatchRoom room = Room();
            Dictionary<long, List<c_InGameMission>> players;
            if (!missions.TryGetValue(room, out players))
                missions[room] = players = new Dictionary<long, List<c_InGameMission>>();
            long playerId = Session.PlayerId;
            List<c_InGameMission> mine;
            if (!players.TryGetValue(playerId, out mine))
                players[playerId] = mine = l_PvpMission.List
                    .Select(m => new c_InGameMission { PlayerId = playerId, MissionId = m.Id, GoalCount = m.MissionCount, CurrentCount = 0, Completed = false })
                    .ToList();
            return mine;
        }

        /// <summary>
        /// A hit's action on the player's current mission: counted when it is the mission's kind; a mission counted to its
        /// goal is completed and told as achieved.
        /// </summary>
        public c_InGameMission Action(long playerId, int missionId, BattleMissionCode code, int count)
        {
            c_InGameMission mission = GetMissions(playerId).FirstOrDefault(m => m.MissionId == missionId);
            if (mission == null)
                throw Lobby.Error(ContentsErrorCode.InvalidRequest, "no mission " + missionId);
            if (mission.Completed || l_PvpMission.FindByResId(missionId).MissionCode != code)
                return mission;
            mission.CurrentCount = Math.Min(mission.GoalCount, mission.CurrentCount + count);
            if (mission.CurrentCount < mission.GoalCount)
                return mission;
            mission.Completed = true;
            var achieved = new List<c_InGameMission> { mission };
            Session.Notify(MissionNotiService, p => new InGameMissionNotiRpc.Client(p).OnAchieveInGameMission(achieved));
            return mission;
        }
    }
}
