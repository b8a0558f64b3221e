// Stands in for the game's lobby server: the shop, attendance, quest, achievement and event services, answered from the lobby's state (ShopState.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class LobbyService : ShopRpc.Iface, AttendanceRpc.Iface, QuestRpc.Iface, AchievementRpc.Iface
    {
        // ---- ShopRpc

        /// <summary>The open tabs with their products as the selected player sees them; the daily offers change at midnight.</summary>
        public new ShopDisplayResult ProductDisplays()
        {
            Lobby.Player player = Selected();
            return new ShopDisplayResult
            {
                Tables = lobby.OpenTabs().Select(t => lobby.Table(player, int.Parse(t["TabId"]))).ToList(),
                Goldenzone = DateTime.Today.AddDays(1),
            };
        }

        public new ShopResult Buy(int shopItemId)
        {
            Lobby.Account account = Joined();
            Lobby.Player player = Selected();
            List<vt_PlayerItem> items = lobby.Buy(account, player, shopItemId, random);
            return new ShopResult
            {
                ItemList = items,
                Table = lobby.Table(player, lobby.TabOf(shopItemId)),
                Player = player.Row,
                Account = account.Row,
            };
        }

        public new List<vt_PlayerFreeGacha> GetFreeGachaList()
        {
            return lobby.FreeGachas(Selected());
        }

        /// <summary>The player has looked at the tab: its new mark goes off.</summary>
        public new void TableApproach(int TabId)
        {
            Selected().SeenTabs.Add(TabId);
        }

        /// <summary>No tab of this shop has offers that can be drawn again.</summary>
        public new ShopTable TableRefresh(int TabId)
        {
            Selected();
            throw Lobby.Error(ContentsErrorCode.ShopProductInvalidCondition, "tab " + TabId + " cannot be refreshed");
        }

        /// <summary>Whether the player bought nothing of the tab yet.</summary>
        public new bool HaveNotBought(int tabID, int startDate, bool isTabDetected)
        {
            Lobby.Player player = Selected();
            return lobby.Table(player, tabID).Products.All(p => p.Sales == 0);
        }
    

        // ---- AttendanceRpc

        public new DateTime CheckTime()
        {
            return DateTime.Now;
        }

        /// <summary>The account's records of the boards that run now.</summary>
        public new List<vt_Attendance> GetAttendanceList()
        {
            Lobby.Account account = Joined();
            return new[] { AttendanceType.Accrue, AttendanceType.Continue }.Where(t => lobby.AttendanceBoard(t) != null)
                .Select(t => lobby.AttendanceOf(account, t)).ToList();
        }

        /// <summary>Today's stamp of the month (accrued) board and its reward.</summary>
        public new vt_PlayerItem GetAttendanceReward()
        {
            return lobby.Attend(Joined(), Selected(), AttendanceType.Accrue);
        }

        /// <summary>Today's stamp of the week (continued) board and its reward.</summary>
        public new List<AttendanceReward> ClaimAttendanceReward()
        {
            Lobby.Account account = Joined();
            l_AttendanceMaster board = lobby.AttendanceBoard(AttendanceType.Continue);
            vt_PlayerItem reward = lobby.Attend(account, Selected(), AttendanceType.Continue);
            return new List<AttendanceReward> { new AttendanceReward { AttendanceMasterId = board.Id, Reward = reward } };
        }

        // ---- QuestRpc

        public new void QuestAction(int code, int count)
        {
            lobby.QuestAction(Selected(), code, count);
        }

        public new List<vv_Quest> GetQuests()
        {
            return lobby.Quests(Selected());
        }

        public new vt_Account QuestCompensate(int questId)
        {
            Lobby.Account account = Joined();
            lobby.QuestCompensate(account, Selected(), questId);
            return account.Row;
        }

        // ---- AchievementRpc

        public new int Action(int code, int count)
        {
            return lobby.AchievementAction(Selected(), code, count);
        }

        public new List<int> ActionList(List<int> codeList, List<int> countList)
        {
            Lobby.Player player = Selected();
            var completed = new List<int>();
            for (int i = 0; codeList != null && countList != null && i < Math.Min(codeList.Count, countList.Count); i++)
                completed.Add(lobby.AchievementAction(player, codeList[i], countList[i]));
            return completed;
        }

        public new List<vv_Achievement> GetAccrueAchievements()
        {
            Lobby.Player player = Selected();
            return lobby.CurrentAchievements(player, AchievementType.Normal).Select(a => new vv_Achievement
            {
                AchievementId = int.Parse(a["Id"]), ActionCode = (int)Enum.Parse(typeof(AchievementCode), a["Code"]),
                GoalCount = int.Parse(a["Data"]), CurrentCount = lobby.AchievementCount(player, a),
                Completed = lobby.AchievementCount(player, a) >= int.Parse(a["Data"]), IsReward = player.AchievementsRewarded.Contains(int.Parse(a["Id"])),
            }).ToList();
        }

        public new List<vv_AchievementDaily> GetDailyAchievements()
        {
            Lobby.Player player = Selected();
            return lobby.CurrentAchievements(player, AchievementType.Daily).Select(a => new vv_AchievementDaily
            {
                AchievementId = int.Parse(a["Id"]), ActionCode = (int)Enum.Parse(typeof(AchievementCode), a["Code"]),
                GoalCount = int.Parse(a["Data"]), CurrentCount = lobby.AchievementCount(player, a),
                Completed = lobby.AchievementCount(player, a) >= int.Parse(a["Data"]), IsReward = player.AchievementsRewarded.Contains(int.Parse(a["Id"])),
            }).ToList();
        }

        public new vt_Account Compensate(int achieveId)
        {
            Lobby.Account account = Joined();
            lobby.AchievementCompensate(account, Selected(), achieveId);
            return account.Row;
        }

        public new int CompletedCount(int type)
        {
            Lobby.Player player = Selected();
            // Type 1 counts the daily ones, type 2 the accrued ones.
            return lobby.CurrentAchievements(player, type == 1 ? AchievementType.Daily : AchievementType.Normal)
                .Count(a => lobby.AchievementCount(player, a) >= int.Parse(a["Data"]) && !player.AchievementsRewarded.Contains(int.Parse(a["Id"])));
        }

        // ---- EventAchievementRpc: the events that run (ShopState.cs)

        public new List<vv_EventElement> GetEventList()
        {
            return lobby.Events(Joined());
        }

        public new EventResult ActionEvent(long eventId, string jsonParam)
        {
            return lobby.EventAction(Joined(), Selected(), eventId, random);
        }

        /// <summary>No event has achievements or products of its own.</summary>
        public new List<vv_AchievementEvent> GetAchieveEventList(long eventId)
        {
            lobby.EventOf(Joined(), eventId);
            return new List<vv_AchievementEvent>();
        }

        public new long CompensateAchieveEvent(long evtid, int achieveId)
        {
            lobby.EventOf(Joined(), evtid);
            throw Lobby.Error(ContentsErrorCode.InvalidAchievementData, "event " + evtid + " has no achievement " + achieveId);
        }

        public new List<ShopProduct> GetEventProductDisplays(long eventId)
        {
            lobby.EventOf(Joined(), eventId);
            return new List<ShopProduct>();
        }

        // ---- what is new for the lobby's marks (GetUINew, GetUINewEx)

        /// <summary>Today's attendance stamps still to be taken.</summary>
        /// <summary>The mail box is new while it holds a gift or an unread mail (as the game's CheckNewPost counts it).</summary>
        void AddMailNews(UINew news, UINewEx ex)
        {
            Lobby.Player player = Selected();
            bool mail = player.Gifts.Count > 0 || player.Mails.Any(m => m.ReadFlag == 0);
            if (news != null)
                news.Mail = mail;
            if (ex != null)
            {
                ex.BasicSetFlags |= (int)EUINewBasic.Mail;
                ex.BasicBoolValue |= mail ? (int)EUINewBasic.Mail : 0;
            }
        }

        void AddAttendanceNews(UINew news, UINewEx ex)
        {
            Lobby.Account account = Joined();
            bool accrue = lobby.AttendanceDue(account, AttendanceType.Accrue), cont = lobby.AttendanceDue(account, AttendanceType.Continue);
            if (news != null)
            {
                news.AccrueAttendance = accrue;
                news.ContinueAttendance = cont;
            }
            if (ex != null)
            {
                ex.BasicSetFlags |= (int)(EUINewBasic.AccrueAttendance | EUINewBasic.ContinueAttendance);
                ex.BasicBoolValue |= (accrue ? (int)EUINewBasic.AccrueAttendance : 0) | (cont ? (int)EUINewBasic.ContinueAttendance : 0);
            }
        }
    }
}
