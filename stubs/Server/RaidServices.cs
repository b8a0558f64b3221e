// Stands in for the game's lobby server: skill points and pages (SkillStatRpc), the survival lobby (SurvivalLobbyRpc),
// boss raids (BattleBossRaidRPC) and PvE rooms (PvERoomRpc), answered from the lobby's state and rules (RaidState.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class LobbyService : SkillStatRpc.Iface, SurvivalLobbyRpc.Iface
    {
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

        /// <summary>Saves a whole page (each skill by the rules of SaveSkillStat) for the save price of the system variables.</summary>
        public new SaveSkillPageResult SaveSkillStatPage(int pageIndex, SkillPage page)
        {
            Lobby.Player player = Selected();
            SkillPage target = lobby.SkillPageOf(player, pageIndex);
            var trial = new SkillPage { Skills = new List<vt_StatOption>() };
            foreach (vt_StatOption skill in (page == null ? null : page.Skills) ?? new List<vt_StatOption>())
                lobby.SetSkillLevel(player, trial, skill, lobby.SkillBookOf(player).SkillPoints, false);
            foreach (vt_StatOption skill in page.Skills.Where(s => s.Equipped != 0))
                lobby.EquipSkill(trial, skill);
            lobby.Pay(Joined(), player, (ItemSubCategory)lobby.SystemValue(SystemVariable.SaveCharacterstatCoinType),
                lobby.SystemValue(SystemVariable.SaveCharacterstatCoinCount));
            target.Skills = trial.Skills;
            return new SaveSkillPageResult();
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

        public new SaveSkillPageResult SaveSkillStatPage(SkillPage page)
        {
            Lobby.Player player = Selected();
            var trial = new SkillPage { Skills = new List<vt_StatOption>() };
            foreach (vt_StatOption skill in (page == null ? null : page.Skills) ?? new List<vt_StatOption>())
                lobby.SetSkillLevel(player, trial, skill, lobby.SurvivalSkillPoints(), true);
            foreach (vt_StatOption skill in page.Skills.Where(s => s.Equipped != 0))
                lobby.EquipSkill(trial, skill);
            player.SurvivalSkills = trial;
            return new SaveSkillPageResult();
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
                SeasonOffDate = Lobby.SeasonEnd(DateTime.Now),
            };
        }
    }
}
