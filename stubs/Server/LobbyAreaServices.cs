// Stands in for the game's lobby server: the lobby's own calls (a character's detail and battle statistics).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class LobbyService : SocialRpc.Iface
    {
        // ---- SocialRpc: linking an account by a one-time code (the other sign-ins cannot be checked here)

        /// <summary>A new one-time code for the joined account, valid for the system variable's seconds.</summary>
        public new OtpInfo GetOtpLinking()
        {
            Lobby.Account account = Joined();
            int seconds = lobby.OtpSeconds();
            return new OtpInfo { Otp = lobby.IssueOtp(account, seconds), Ttlsec = seconds };
        }

        /// <summary>
        /// The caller's own sign-in (idpId, as it signed in on this connection) is linked to the account the
        /// code was issued for: its next sign-in loads that account. An unknown, used or expired code is false.
        /// </summary>
        public new bool LinkWithOtp(string idpId, PlatformType platformType, string Otp)
        {
            Lobby.Account caller = Certified(Session.AccountId);
            if (caller == null || caller.PlatformId != idpId)
                throw Lobby.Error(ContentsErrorCode.InvalidAuthorization, "not the caller's sign-in");
            return lobby.LinkWithOtp(caller, Otp);
        }

        public new void LinkWithFacebook(string idpId, PlatformType platformType, string facebookId, string facebookToken)
        {
            throw Lobby.Error(ContentsErrorCode.FacebookConnectFailed);
        }

        // ---- CharacterRpc: any player's detail (self or another), as the character detail form shows it

        /// <summary>
        /// The player's row, the items it wears, its look, its arena season (and all-time) record, its
        /// selected skill page; no guild is kept here. A bot (a_bot; a survival rival is asked for without it) shows its own row
        /// with the gear and skills of the player it was made against.
        /// </summary>
        vCharacterDetailInfo CharacterDetail(long playerId, bool bot)
        {
            Joined();
            vt_Player botRow = null;
            Lobby.Player player = lobby.BotOwner(playerId, out botRow) ?? (bot ? null : lobby.FindAnyPlayer(playerId));
            if (player == null)
                throw Lobby.Error(ContentsErrorCode.MyPlayerInfoUnInitialized, "no player " + playerId);
            var worn = new HashSet<long>(player.Costume.AllItemUiids.Where(uiid => uiid != 0));
            var record = new ArenaBattleInfo { ArenaPoint = player.ArenaPoint, ArenaRank = player.Row.ArenaRank, TotalBattleCount = player.Arena.Wins + player.Arena.Losses, WinCount = player.Arena.Wins };
            SkillBook book = player.SkillBook;
            return new vCharacterDetailInfo
            {
                Player = botRow ?? player.Row,
                EquipItem = player.Items.Where(i => worn.Contains(i.ItemUiid)).ToList(),
                CostumeItem = player.Costume,
                SeasonArenaBattleInfo = record,
                AccureArenaBattleInfo = new ArenaBattleInfo { ArenaPoint = record.ArenaPoint, ArenaRank = player.Row.TopArenaRank, TotalBattleCount = record.TotalBattleCount, WinCount = record.WinCount },
                SkillPageInfo = book != null && book.Pages.Count > book.SelectedPage ? book.Pages[book.SelectedPage] : new SkillPage { Skills = new List<vt_StatOption>() },
                GuildName = "",
            };
        }

        /// <summary>A line for each kind of weapon the player has or wore in a ranked match: its battles, wins, shots and hits there (BattleServer.End).</summary>
        List<BattleStatisticsInfo> BattleStatistics(long playerId)
        {
            Joined();
            Lobby.Player player = lobby.FindAnyPlayer(playerId);
            if (player == null)
                throw Lobby.Error(ContentsErrorCode.MyPlayerInfoUnInitialized, "no player " + playerId);
            return player.Items.Select(i => l_Item.List.Find(e => e.Id == i.ItemId))
                .Where(t => t != null && t.MainCategory == ItemMainCategory.Weapon).Select(t => t.SubCategory).Union(player.Statistics.Keys)
                .Select(kind =>
                {
                    BattleStatisticsInfo recorded;
                    return player.Statistics.TryGetValue(kind, out recorded) ? recorded
                        : new BattleStatisticsInfo { WeaponType = kind, BattleCount = 0, WinCount = 0, ShotCount = 0, HitCount = 0 };
                }).ToList();
        }
    }
}
