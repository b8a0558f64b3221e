// Stands in for the game's lobby server: the single-player stage services (BattlePVESingleRPC), answered from the lobby's stage rules (BattleState.cs).
using System.Collections.Generic;

namespace GameServer
{
    public partial class LobbyService : BattlePVESingleRPC.Iface
    {
        // ---- BattlePVESingleRPC

        public new BattlePVESingleStage BattlePVESingleGetLastClearStage()
        {
            return lobby.LastClearStage(Selected());
        }

        public new BattlePVESingleChapter BattlePVESingleGetChapter(int chapterId)
        {
            return lobby.ChapterInfo(Selected(), chapterId);
        }

        /// <summary>The stage's battle and its room: the player and the stage's monster (the battle runs in the client).</summary>
        public new BattlePVESingleStartData BattlePVESingleStart(int chapterId, int stageId, List<int> buffItems, List<int> consumableItems)
        {
            var room = new BattleRoom();
            Lobby.PveBattle battle = lobby.StartStage(Selected(), chapterId, stageId, room);
            return new BattlePVESingleStartData
            {
                BattleId = battle.BattleId,
                ChapterId = chapterId,
                StageId = stageId,
                BattlePlayerList = room.Players,
                BattlePlayerAbilityList = room.Abilities,
                BattlePlayerStatusList = room.Statuses,
                BattlePlayerSkillList = room.Skills,
                BattlePlayerBuffList = room.Buffs,
                BattlePlayerItemList = room.Items,
                BattlePlayerWeaponList = room.Weapons,
                BattlePlayerVehicleList = room.Vehicles,
                BattleBreakablePartsList = room.Parts,
                BattlePlayerSpecialOptionList = room.SpecialOptions,
                WeakPoint = 0,
                BattleSystemVariable = room.SystemVariable,
            };
        }

        public new void BattlePVESingleReady(long battleId)
        {
            lobby.CurrentBattle(Selected(), battleId).Ready = true;
        }

        public new BattlePVESingleResult BattlePVESingleEnd(long battleId, bool isWin, int remainHealth, int accuracyPercent,
            List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime)
        {
            return lobby.EndStage(Selected(), battleId, isWin, wholeBattleTime);
        }

        public new BattlePVESingleImmediateResult BattlePVESingleImmediateEnd(int chapterId, int stageId, List<int> buffItems, int immediateCount)
        {
            return lobby.SweepStage(Selected(), chapterId, stageId, immediateCount);
        }

        public new List<vt_PlayerItem> BattlePVESingleGetRewardChapter(int chapterId)
        {
            return lobby.ChapterReward(Selected(), chapterId);
        }

        public new vt_PlayerItem BattlePVESingleGetRewardPlayStage(int chapterId)
        {
            return lobby.PlayReward(Selected(), chapterId);
        }
    }
}
