using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RaidTests
    {
        // ---- skills

        /// <summary>The lobby's buttons work once the main form has shown its HUD.</summary>
        static void LobbyShown(LobbyFixture f)
        {
            // The lobby's own notices first, answered OK.
            f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null, 100);
            foreach (Popup_LabelOnlyPopup notice in UnityEngine.Object.FindObjectsOfType<Popup_LabelOnlyPopup>().Where(p => p.gameObject.activeInHierarchy).ToList())
                if (f.Find(notice, "OkButton") != null) f.Click(notice, "OkButton");
            f.RunUntil(() => typeof(LobbyHud).GetField("baseScene", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(f.Lobby.GetComponent<LobbyHud>()) != null, 1000, "the lobby's menu");
        }

        static SkillStatForm OpenSkills(LobbyFixture f)
        {
            LobbyShown(f);
            f.Click(f.Lobby, "lobbyMenu/SkillButton");
            f.RunUntil(() => f.Open<SkillStatForm>() != null && Label(f, "PointLabel") != "", 3000, "the skill form");
            return f.Open<SkillStatForm>();
        }

        static string Label(LobbyFixture f, string path)
        {
            GameObject go = f.Find(f.Open<SkillStatForm>(), path);
            return go == null ? null : go.GetComponent<UILabel>().text;
        }

        /// <summary>A skill of the list (the last one drawn), opened in its detail.</summary>
        static SkillDetailPopup OpenSkill(LobbyFixture f, StatOption skill)
        {
            PassiveSkillListItem item = UnityEngine.Object.FindObjectsOfType<PassiveSkillListItem>()
                .Last(i => i.gameObject.activeInHierarchy && i.StatData != null && i.StatData.StatType == skill);
            f.Click(item, "EnchantButton");
            f.RunUntil(() => f.Open<SkillDetailPopup>() != null, 100, "the skill's detail");
            return f.Open<SkillDetailPopup>();
        }

        static void Learn(LobbyFixture f, StatOption skill, int levels)
        {
            SkillDetailPopup detail = OpenSkill(f, skill);
            for (int i = 0; i < levels; i++) f.Click(detail, "UpButton");
            f.Click(detail, "SaveButton");
        }

        // From the lobby's menu, a point spent on a skill (its row shows it) and reset, a page bought (goldbars) with
        // a skill learned and equipped there (its slot shows it), page 1 chosen again (its slot empty).
        [Fact]
        public void SkillPointsPagesAndResetFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players[0];
                OpenSkills(f);
                // Level 1: the base point and the point of level 1 (l_Character), all left.
                Assert.Equal("2/2", Label(f, "PointLabel"));

                Learn(f, StatOption.Health, 1);
                f.RunUntil(() => Label(f, "PointLabel") == "1/2", 1000, "a point spent");
                Assert.Equal(1, me.SkillBook.Pages[0].Skills.Single(s => s.StatType == StatOption.Health).StatOptionLevel);
                Assert.Equal(new[] { "1/3" }, UnityEngine.Object.FindObjectsOfType<PassiveSkillListItem>()
                    .Where(i => i.gameObject.activeInHierarchy && i.StatData != null && i.StatData.StatType == StatOption.Health)
                    .Select(i => i.transform.Find("Sp").GetComponent<UILabel>().text));

                // Two levels more with one point left: not saved, a toast says why, the detail stays.
                Learn(f, StatOption.Health, 2);
                Assert.Equal(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NotEnoghtLearnSkillCondition),
                    f.Open<SimpleToastPopup>().transform.Find("MessageLabel").GetComponent<UILabel>().text);
                Assert.Equal(1, me.SkillBook.Pages[0].Skills.Single(s => s.StatType == StatOption.Health).StatOptionLevel);
                f.Click(f.Open<SkillDetailPopup>(), "CloseButton");
                f.RunUntil(() => f.Open<SkillDetailPopup>() == null && f.Open<SimpleToastPopup>() == null && Label(f, "PointLabel") == "1/2", 1000, "the detail and toast closed");

                // Reset gives the point back.
                f.Click(f.Open<SkillStatForm>(), "ResetButton");
                f.RunUntil(() => f.Open<SkillPointResetPopup>() != null, 100, "the reset question");
                f.Click(f.Open<SkillPointResetPopup>(), "ResetButton");
                f.RunUntil(() => me.SkillBook.Pages[0].Skills.Count == 0 && Label(f, "PointLabel") == "2/2", 1000, "the reset");

                // The page strip: page 1 and the buy button; a page costs 10 goldbars and is the page in use.
                Assert.Equal(new[] { "1", "+" }, new[] { Label(f, "PageInfoList0/Number"), Label(f, "PageInfoList1/Number") });
                f.Click(f.Open<SkillStatForm>(), "PageInfoList1/Button");
                f.RunUntil(() => f.Open<SkillPointBuyPopup>() != null, 100, "the page's price");
                f.Click(f.Open<SkillPointBuyPopup>(), "BuyButton");
                f.RunUntil(() => Label(f, "PageInfoList2/Number") == "+", 1000, "the bought page");
                Assert.Equal(2, me.SkillBook.Pages.Count);
                Assert.Equal(1, Cache.Me.SelectPresetPage);
                Assert.Equal(90, f.Account.Row.Cash);
                Assert.Equal(90, Cache.Me.Account.Cash);

                // On page 2 a skill learned (tab 2) and equipped in the first slot.
                f.Click(f.Open<SkillStatForm>(), "Tab1/TabObj");
                Learn(f, StatOption.SkillAttack, 1);
                f.RunUntil(() => Label(f, "PointLabel") == "1/2", 1000, "a point spent on page 2");
                f.Click(f.Open<SkillStatForm>(), "Skill01");
                f.RunUntil(() => f.Open<BattleSkillSettingListItem>() != null, 100, "the skills to equip");
                f.Click(UnityEngine.Object.FindObjectsOfType<BattleSkillSettingListItem>().Last(i => i.gameObject.activeInHierarchy), "EquipButton");
                f.RunUntil(() => Label(f, "SkillInfoList0/Texture/Num") == "5", 1000, "the skill in slot 1");
                Assert.Equal(1, me.SkillBook.Pages[1].Skills.Single(s => s.StatType == StatOption.SkillAttack).Equipped);

                // Page 1, chosen again, keeps its own skills (none).
                f.Click(f.Open<SkillStatForm>(), "PageInfoList0/Button");
                f.RunUntil(() => me.SkillBook.SelectedPage == 0 && Cache.Me.SelectPresetPage == 0 && Label(f, "PointLabel") == "2/2", 1000, "page 1");
                Assert.Empty(me.SkillBook.Pages[0].Skills);
                Assert.Null(Label(f, "SkillInfoList0/Texture/Num"));
            }
        }

        /// <summary>The error popup shows the server's error (the unknown error's text names the code).</summary>
        static bool ErrorShown(LobbyFixture f, ContentsErrorCode code)
        {
            return UnityEngine.Object.FindObjectsOfType<Popup_LabelOnlyPopup>()
                .Any(p => p.gameObject.activeInHierarchy && f.Tree(p).Contains("Error: " + code));
        }

        static void CloseError(LobbyFixture f, ContentsErrorCode code)
        {
            f.Click(UnityEngine.Object.FindObjectsOfType<Popup_LabelOnlyPopup>()
                .First(p => p.gameObject.activeInHierarchy && f.Tree(p).Contains("Error: " + code)), "OkButton");
        }

        // The server's rules stand when the client's copy is behind: points spent on another device,
        // pages bought up to the limit elsewhere; the client shows the server's error and keeps its state.
        [Fact]
        public void SkillRulesTheServerKeeps()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players[0];
                OpenSkills(f);
                lock (f.Server.Lobby)
                    me.SkillBook.Pages[0].Skills.Add(new vt_StatOption { StatType = StatOption.Health, StatOptionLevel = 2 });

                // Skill Power (tab 2) level 1 needs a third point.
                f.Click(f.Open<SkillStatForm>(), "Tab1/TabObj");
                Learn(f, StatOption.SkillAttack, 1);
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.NotEnoughStatPoint), 1000, "the points error");
                Assert.DoesNotContain(me.SkillBook.Pages[0].Skills, s => s.StatType == StatOption.SkillAttack && s.StatOptionLevel > 0);

                lock (f.Server.Lobby)
                    while (me.SkillBook.Pages.Count < 3) me.SkillBook.Pages.Add(new SkillPage { Skills = new System.Collections.Generic.List<vt_StatOption>() });
                f.Click(f.Open<SkillStatForm>(), "PageInfoList1/Button");
                f.RunUntil(() => f.Open<SkillPointBuyPopup>() != null, 100, "the page's price");
                f.Click(f.Open<SkillPointBuyPopup>(), "BuyButton");
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.AlreadyMaxPurchasedStatPoint), 1000, "the page limit error");
                Assert.Equal(100, f.Account.Row.Cash);
                Assert.Equal(1, Cache.Me.SkillBookInfo.Pages.Count);
            }
        }

        // ---- world raids

        static WorldRaidReadyForm OpenRaids(LobbyFixture f)
        {
            // A match waits a moment for more players here.
            f.Server.Lobby.MatchWait = TimeSpan.FromMilliseconds(300);
            LobbyShown(f);
            f.Click(f.Lobby, "RaidBattleButton");
            // The first boss is shown (its name from the raid tables).
            f.RunUntil(() => f.Open<WorldRaidReadyForm>() != null && f.Find(f.Open<WorldRaidReadyForm>(), "_raidMonsterName") != null
                && f.Find(f.Open<WorldRaidReadyForm>(), "_raidMonsterName").GetComponent<UILabel>().text == "Goblin King", 3000, "the world raids");
            return f.Open<WorldRaidReadyForm>();
        }

        static GameRoomConnectionInfo BattleRoom()
        {
            var config = PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Config;
            return new GameRoomConnectionInfo { Ip = config.ip, Port = config.port, RoomNo = config.roomNum };
        }

        // From the lobby's raid button, the first boss, the battle settings' start, the search
        // popup until the match is made; the game goes to the battle scene with the room the server gave,
        // joins it (the player and the raid's boss). The boss's strikes kill the player: the revival popup,
        // revived for gold; killed again, no revival left: given up, the raid is lost: the raid's result
        // (nothing won), and its lobby button goes back to the lobby's raids.
        [Fact]
        public void WorldRaidPublicMatchFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players[0];
                long gold = me.Row.Gold;
                f.Server.Battle.Rooms.BossAttackOverrideMs = 200;
                WorldRaidReadyForm raids = OpenRaids(f);
                f.Click(raids, "_BattleStart");
                f.RunUntil(() => f.Open<BattleSettingPopup>() != null, 100, "the battle settings");
                f.Click(f.Open<BattleSettingPopup>(), "StartButton");
                f.RunUntil(() => f.Open<RaidSearchPopup>() != null, 1000, "the raid search");
                f.RunUntil(() => BattleRoom().RoomNo != 0, 2000, "the raid's battle room");
                Assert.Equal("127.0.0.1", BattleRoom().Ip);
                Assert.Equal(f.Account.Players[0].Row.PlayerId, Cache.Status.ListBossRoommUserInfo.Single().player.PlayerId);
                Assert.Equal(1, Cache.Status.modeId);
                f.RunUntil(() => f.Scene == "Pve", 1000, "the battle scene");
                f.RunUntil(() => Singleton<PlayerManager>.I.MyPlayerCharacter != null && Singleton<PlayerManager>.I.GetEnemyList().Count == 1, 6000, "the player and the boss");
                Assert.Equal(1, Cache.Room.raidId);
                Assert.Equal("Goblin_King", Cache.Room.Enemy.Monster.Name);
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 6000, "the battle");
                BattleGiveUpPopUp killed = null;
                f.RunUntil(() => (killed = f.Open<BattleGiveUpPopUp>()) != null, 6000, "the player killed");
                Assert.True(Cache.Room.CurRevivalable);
                long price = long.Parse(f.Find(killed, "goldCount").GetComponent<UILabel>().text, System.Globalization.NumberStyles.AllowThousands);
                f.Click(killed, "goldRevival/GoldRevivalButton");
                f.RunUntil(() => f.Open<BattleGiveUpPopUp>() == null && Cache.Room.Me.Status.health == Cache.Room.Me.Ability.CalcHealth, 1000, "the player revived");
                Assert.Equal(gold - price, me.Row.Gold);
                f.RunUntil(() => (killed = f.Open<BattleGiveUpPopUp>()) != null, 6000, "the player killed again");
                Assert.False(Cache.Room.CurRevivalable);
                f.Click(killed, "GiveUpButton");
                f.RunUntil(() => f.Open<BattleRevivalPopUp>() != null, 100, "the last give-up popup");
                f.Click(f.Open<BattleRevivalPopUp>(), "GiveUpButton");
                PVEBossResultForm result = null;
                f.RunUntil(() => (result = BattleUIManager.BaseScene.currentForm as PVEBossResultForm) != null && result.battleResult != null, 6000, "the raid's result");
                Assert.False(Cache.Room.isWin);
                Assert.Equal(0, result.battleResult.EarnedCharacterExp);
                Assert.Equal(gold - price, me.Row.Gold);
                f.Click(result, "LobbyButton");
                f.RunUntil(() => f.Scene == "LobbyNew" && f.Open<WorldRaidReadyForm>() != null, 6000, "the lobby's raids again");
            }
        }

        static void ChooseRaid(LobbyFixture f, int index)
        {
            WorldRaidListItem2 row = UnityEngine.Object.FindObjectsOfType<WorldRaidListItem2>()
                .First(r => r.gameObject.activeInHierarchy && r.ListItem != null && r.ListItem.Index == index);
            f.Click(row, "EnterButton");
        }

        static void StartRaid(LobbyFixture f)
        {
            f.Click(f.Open<WorldRaidReadyForm>(), "_BattleStart");
            f.RunUntil(() => f.Open<BattleSettingPopup>() != null, 100, "the battle settings");
            f.Click(f.Open<BattleSettingPopup>(), "StartButton");
        }

        // A raid takes its golden arrows and its level; the search can be cancelled while it waits; a code must exist.
        [Fact]
        public void WorldRaidRulesAndCancel()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players[0];
                OpenRaids(f);
                f.Server.Lobby.MatchWait = TimeSpan.FromMinutes(1);

                ChooseRaid(f, 1);
                StartRaid(f);
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.NotEnoughGoldenArrow), 1000, "the golden arrow error");
                ChooseRaid(f, 2);
                StartRaid(f);
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.RaidLevelCondition), 1000, "the level error");
                Assert.Empty(f.Server.Lobby.RaidRooms);

                // With an arrow the second boss is searched; cancelled, nobody waits.
                lock (f.Server.Lobby) me.Row.GoldenArrow = 1;
                ChooseRaid(f, 1);
                StartRaid(f);
                f.RunUntil(() => f.Open<RaidSearchPopup>() != null, 1000, "the raid search");
                Assert.Equal(2, f.Server.Lobby.RaidRooms.Values.Single().RaidId);
                f.Click(f.Open<RaidSearchPopup>(), "CancelButton");
                f.RunUntil(() => f.Open<RaidSearchPopup>() == null, 1000, "the search closed");
                Assert.Empty(f.Server.Lobby.RaidRooms);
                Assert.Equal(1, me.Row.GoldenArrow);

                // A code nobody made.
                f.Click(f.Open<WorldRaidReadyForm>(), "CodeRaidButton");
                f.RunUntil(() => f.Open<CodeGenPopup>() != null, 1000, "the code raid popup");
                f.WaitForServer();
                f.Click(f.Open<CodeGenPopup>(), "InputButton");
                f.RunUntil(() => f.Open<Popup_LabelMessageInput>() != null, 100, "the code input");
                f.Type(f.Open<Popup_LabelMessageInput>(), "CheckInput", "000000");
                f.Click(f.Open<Popup_LabelMessageInput>(), "OkButton");
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.PrivateNotFoundCode), 1000, "the code error");
                Assert.Empty(f.Server.Lobby.RaidRooms);
            }
        }

        // A code made from the code raid popup and entered, a friend coming with the code, the
        // room opened to the public match by its first player; the match is made for both and the game
        // goes to the battle scene; both join the raid's battle and, the boss down, the raid is won: each
        // is paid the raid's gold and experience, and the result goes back to the lobby's raids.
        [Fact]
        public void PrivateRaidWithACode()
        {
            using (var f = new LobbyFixture())
            {
                OpenRaids(f);
                f.Click(f.Open<WorldRaidReadyForm>(), "CodeRaidButton");
                f.RunUntil(() => f.Open<CodeGenPopup>() != null, 1000, "the code raid popup");
                f.WaitForServer();
                f.Click(f.Open<CodeGenPopup>(), "GenerateButton");
                f.RunUntil(() => f.Open<CodeRequestPopup>() != null && f.Find(f.Open<CodeRequestPopup>(), "otpCode").GetComponent<UILabel>().text != "", 1000, "the code");
                string code = f.Find(f.Open<CodeRequestPopup>(), "otpCode").GetComponent<UILabel>().text;
                Assert.Equal(f.Account.Players[0].Row.PlayerId, f.Server.Lobby.RaidCodes[code].OwnerId);
                f.Click(f.Open<CodeRequestPopup>(), "CloseButton");

                f.RunUntil(() => f.Open<CodeGenPopup>() != null, 100, "the code raid popup again");
                f.Click(f.Open<CodeGenPopup>(), "InputButton");
                f.RunUntil(() => f.Open<Popup_LabelMessageInput>() != null, 100, "the code input");
                f.Type(f.Open<Popup_LabelMessageInput>(), "CheckInput", code);
                f.Click(f.Open<Popup_LabelMessageInput>(), "OkButton");
                f.RunUntil(() => f.Open<RaidSearchPopup2>() != null && f.Find(f.Open<RaidSearchPopup2>(), "ContainerCancelOrStart") != null, 1000, "the code's room");
                RaidSearchPopup2 search = f.Open<RaidSearchPopup2>();
                Func<string[]> names = () => UnityEngine.Object.FindObjectsOfType<UILabel>()
                    .Where(l => l.name == "PlayerNameLabel" && l.transform.parent == search.transform && l.text != "").Select(l => l.text).ToArray();
                Assert.Equal(new[] { f.Account.Players[0].Row.PlayerName }, names());

                // A friend comes with the code; the room's first player opens it to the public match.
                GameServer.Lobby.Player friend;
                using (LobbyWire wire = Friend(f, out friend))
                {
                    vPrivateRaidRoom room = wire.Raid.BattleBossRaidEnterPrivateRequest(code, new System.Collections.Generic.List<int>());
                    Assert.Equal(2, room.Users.Count);
                    f.RunUntil(() => names().Contains(friend.Row.PlayerName), 1000, "the friend in the room");

                    // Nobody else comes: the public wait is over at once.
                    f.Server.Lobby.MatchWait = TimeSpan.Zero;
                    f.Server.Battle.Rooms.BossAttackOverrideMs = 40000;
                    f.Click(search, "ContainerCancelOrStart/StartButton");
                    f.Click(f.Open<Popup_LabelOnlyPopup>(), "PermissionButton/LinkButton");
                    f.RunUntil(() => BattleRoom().RoomNo == room.Key, 2000, "the raid's battle room");
                    Assert.Equal(1, Cache.Status.modeId);
                    Assert.Equal(2, Cache.Status.ListBossRoommUserInfo.Count);
                    var made = new BattleBossRaidNotiRPC.BattleBossRaidMatchComplete_args();
                    made.Read(wire.Noti("BattleBossRaidMatchComplete"));
                    Assert.Equal(room.Key, made.ConnectionInfo.RoomNo);
                    f.RunUntil(() => f.Scene == "Pve", 1000, "the battle scene");

                    // The friend joins the raid's battle too (the two players, the boss); once both are
                    // ready the raid starts. The player's shots that hit take the boss's health down through
                    // the game's own hit code until it falls: the raid is won, each is paid the raid's gold
                    // and experience and told so.
                    using (var battle = new LobbyWire(made.ConnectionInfo.Port, true))
                    {
                        BattleJoinResult joined = battle.Room.Join(friend.Row.PlayerId, room.Key);
                        Assert.Equal(3, joined.BattlePlayerList.Count);
                        Assert.Equal(1, joined.ModeId);
                        Assert.Single(joined.BattleBreakablePartsList);
                        battle.Room.Ready(friend.Row.PlayerId);
                        GameServer.Lobby.MatchRoom raid = f.Server.Lobby.FindRoom(room.Key);
                        f.RunUntil(() => { lock (f.Server.Lobby) return raid.StartedAt != null; }, 6000, "the raid's start");
                        battle.Noti("OnAllReady");
                        GameServer.Lobby.Player me = f.Account.Players[0];
                        long myGold = me.Row.Gold, friendGold = friend.Row.Gold;
                        f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 6000, "the battle");
                        Func<c_BattlePlayerStatus> boss = () => Cache.Room.BattlePlayerStatusList.Single(s => s.playerId == Cache.Room.Enemy.playerId);
                        for (int shots = 0; shots < 100 && boss().health > 0; shots++)
                            Archer.Shoot(f);
                        Assert.Equal(0, boss().health);
                        List<c_BattleFiredSkill> hits = Cache.Room.BattleFiredSkillList.Where(h => h.sourceId == Cache.Room.MyPlayerId && h.damage > 0).ToList();
                        Assert.True(hits.Count > 1);
                        Assert.True(hits.Last().isDead);
                        var won = new BattleRoomNotiRpc.OnPvEBattleResult_args();
                        won.Read(battle.Noti("OnPvEBattleResult"));
                        Assert.Equal(GameServer.Lobby.RaidTeam, won.Result.WinnerTeamId);
                        Assert.Equal(100, won.Result.EarnedCharacterExp);
                        Assert.Equal(friendGold + 100, friend.Row.Gold);
                        Assert.Equal(61001, won.Result.RewardItemList.Single().ItemId);
                        PVEBossResultForm result = null;
                        f.RunUntil(() => (result = BattleUIManager.BaseScene.currentForm as PVEBossResultForm) != null && result.battleResult != null, 6000, "the raid's result");
                        Assert.True(Cache.Room.isWin);
                        Assert.Equal(myGold + 100, me.Row.Gold);
                        // After the reward box's cut scene the reward item is shown; OK closes it. The boss's part, hit
                        // first, broke in the fight: the result counts it.
                        ShopGatchyaPopup reward = null;
                        f.RunUntil(() => (reward = f.Open<ShopGatchyaPopup>()) != null && f.Find(reward, "CardEffect/pos/ItemCardBig") != null, 2000, "the reward");
                        Assert.Equal(1, Cache.Room.BattleBreakablePartsList.Count(p => p.curPartsStatus == BreakablePartsStatus.Broken));
                        Assert.Equal("x1", f.Find(result, "resultObj/RaidWin2/PartsBreakNumLabel").GetComponent<UILabel>().text);
                        Assert.Equal("Bow Stone", f.Find(reward, "CardEffect/pos/ItemCardBig/Big/GradeLabel").GetComponent<UILabel>().text);
                        f.Click(reward, "CardEffect");
                        f.RunUntil(() => f.Find(reward, "OkButtonObj") != null, 2000, "the reward's OK button");
                        f.Click(reward, "OkButtonObj");
                        f.RunUntil(() => f.Open<ShopGatchyaPopup>() == null, 100, "the reward closed");
                        f.Click(result, "LobbyButton");
                        f.RunUntil(() => f.Scene == "LobbyNew" && f.Open<WorldRaidReadyForm>() != null, 6000, "the lobby's raids again");
                    }
                }
            }
        }

        // ---- PvE party rooms

        /// <summary>The party popup for a raid boss (the game names the raid by its stage id), a random party chosen and entered.</summary>
        static void MakeParty(LobbyFixture f, int raidId)
        {
            var party = (PVEPartyPopUp)UIManager.BaseScene.ShowPopUpType(EPopUpType.PVEPartyPopUp, null);
            party.UpdateModeData(new l_Stage { Id = raidId });
            f.Frames(1);
            f.Click(party, "RandomToggle");
            f.Click(party, "EnterButton");
        }

        static PVEMatchingRoom OpenPartyRoom(LobbyFixture f)
        {
            // As the lobby shows a waiting party's room (EGameState.Raid_Match).
            UIManager.BaseScene.ShowFormType(EFormType.PVEMatchingRoom, false);
            f.RunUntil(() => f.Open<PVEMatchingRoom>() != null, 1000, "the party room");
            return f.Open<PVEMatchingRoom>();
        }

        // A party room made from the party popup; its keeper starts it and the game goes to the battle scene.
        [Fact]
        public void PartyRoomFromTheRaids()
        {
            using (var f = new LobbyFixture())
            {
                OpenRaids(f);
                MakeParty(f, 1);
                f.RunUntil(() => f.Open<PVEPartyPopUp>() == null, 1000, "the party made");
                GameServer.Lobby.PvERoom room = f.Server.Lobby.PvERooms.Values.Single();
                Assert.Equal(SummonerGroup.Random, room.Group);
                Assert.Equal(f.Account.Players[0].Row.PlayerId, Cache.Status.ListBossRoommUserInfo.Single().player.PlayerId);

                f.Click(OpenPartyRoom(f), "StartButton");
                f.RunUntil(() => BattleRoom().RoomNo == room.Id, 1000, "the party's battle room");
                f.RunUntil(() => f.Scene == "Pve", 1000, "the battle scene");
            }
        }

        // A friend joins the party room (the keeper sees the friend); the keeper starts only when every
        // other player is ready; both are sent to the battle room.
        [Fact]
        public void PartyRoomWithAFriend()
        {
            using (var f = new LobbyFixture())
            {
                OpenRaids(f);
                MakeParty(f, 1);
                f.RunUntil(() => f.Server.Lobby.PvERooms.Count == 1 && f.Open<PVEPartyPopUp>() == null, 1000, "the party made");
                PVEMatchingRoom room = OpenPartyRoom(f);
                GameServer.Lobby.Player friend;
                using (LobbyWire wire = Friend(f, out friend))
                {
                    PvERoomInfo open = wire.PvERoom.PvEMatchRoomList(1).Single();
                    Assert.Equal(f.Account.Players[0].Row.PlayerName, open.SummonerName);
                    MatchRoomInfo joined = wire.PvERoom.PvEMatchJoin(open.RoomId, 1);
                    Assert.Equal(2, joined.UserList.Count);
                    f.RunUntil(() => f.Find(room, "PlayerName1") != null && f.Find(room, "PlayerName1").GetComponent<UILabel>().text.Contains(friend.Row.PlayerName), 1000, "the friend in the room");

                    f.Click(room, "StartButton");
                    f.RunUntil(() => ErrorShown(f, ContentsErrorCode.InvalidRequest), 1000, "the not ready error");
                    CloseError(f, ContentsErrorCode.InvalidRequest);

                    wire.PvERoom.PvEMatchReady();
                    f.Click(room, "StartButton");
                    long roomNo = open.RoomId;
                    f.RunUntil(() => BattleRoom().RoomNo == roomNo, 1000, "the party's battle room");
                    var start = new PvERoomNotiRpc.PvEMatchStartNoti_args();
                    start.Read(wire.Noti("PvEMatchStartNoti"));
                    Assert.Equal(roomNo, start.ConnectionInfo.RoomNo);
                }
            }
        }

        // A party takes the raid's conditions; leaving the room ends it.
        [Fact]
        public void PartyRoomRulesAndLeave()
        {
            using (var f = new LobbyFixture())
            {
                OpenRaids(f);
                MakeParty(f, 3);
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.RaidLevelCondition), 1000, "the level error");
                Assert.Empty(f.Server.Lobby.PvERooms);
                CloseError(f, ContentsErrorCode.RaidLevelCondition);
                f.Click(f.Open<PVEPartyPopUp>(), "CloseButton");

                MakeParty(f, 1);
                f.RunUntil(() => f.Server.Lobby.PvERooms.Count == 1, 1000, "the party made");
                f.Click(OpenPartyRoom(f), "CancleButton");
                f.RunUntil(() => f.Server.Lobby.PvERooms.Count == 0, 1000, "the room left");
            }
        }

        // ---- survival

        static SurvivalForm OpenSurvival(LobbyFixture f)
        {
            LobbyShown(f);
            f.Click(f.Lobby, "AdventureButton");
            f.RunUntil(() => f.Open<AdventureForm>() != null && f.Open<AdventureForm>().Root != null, 1000, "the adventures");
            f.Click(f.Open<AdventureForm>(), "SurvivalButton");
            f.RunUntil(() => f.Open<SurvivalForm>() != null && f.Find(f.Open<SurvivalForm>(), "label_Point") != null
                && f.Find(f.Open<SurvivalForm>(), "label_Point").GetComponent<UILabel>().text != "", 1000, "the survival form");
            return f.Open<SurvivalForm>();
        }

        /// <summary>The back key, once the screens are still (no fade running, no toast shown).</summary>
        static void Back(LobbyFixture f)
        {
            f.RunUntil(() => f.Open<FadeView>() == null && f.Open<SimpleToastPopup>() == null, 1000, "the fade's and toast's end");
            Input.PressKey(KeyCode.Escape);
            f.Frames(1);
        }

        /// <summary>The price question (the label popup's price button) answered yes.</summary>
        static void Pay(LobbyFixture f)
        {
            f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null && f.Find(f.Open<Popup_LabelOnlyPopup>(), "PriceButton") != null, 100, "the price");
            f.Click(f.Open<Popup_LabelOnlyPopup>(), "PriceButton");
        }

        static SurvivalInventoryListItem GearSet(int index)
        {
            return UnityEngine.Object.FindObjectsOfType<SurvivalInventoryListItem>()
                .FirstOrDefault(r => r.gameObject.activeInHierarchy && r.ListItem != null && r.ListItem.Index == index);
        }

        // From the survival form, the other point rewards opened, survival skills learned on the
        // survival page (its own points, no level conditions), a gear set rented for goldbars and worn.
        [Fact]
        public void SurvivalRewardsSkillsAndGearFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players[0];
                OpenSurvival(f);

                f.Click(f.Open<SurvivalForm>(), "RewardButton");
                f.RunUntil(() => f.Open<SurvivalRewardPopup>() != null, 1000, "the rewards");
                f.Click(f.Open<Survival_RewardPointTab>(), "BuyAlterButton");
                Pay(f);
                f.RunUntil(() => me.AlterRewardsOpen.Contains(SurviveRewardType.Point), 1000, "the other rewards opened");
                Assert.Equal(90, f.Account.Row.Cash);
                f.WaitForServer();
                Back(f);
                f.RunUntil(() => f.Open<SurvivalRewardPopup>() == null, 100, "the survival form again");

                f.Click(f.Open<SurvivalForm>(), "SkillButton");
                f.RunUntil(() => f.Open<SkillStatForm>() != null && Label(f, "PointLabel") != "", 1000, "the survival skills");
                // The survival level's points (base and ten levels).
                Assert.Equal("11/11", Label(f, "PointLabel"));
                Learn(f, StatOption.Health, 3);
                f.RunUntil(() => Label(f, "PointLabel") == "7/11", 1000, "the points spent");
                Assert.Equal(3, me.SurvivalSkills.Skills.Single(s => s.StatType == StatOption.Health).StatOptionLevel);
                Assert.Empty(me.SkillBook.Pages[0].Skills);
                Back(f);
                f.RunUntil(() => f.Open<SurvivalForm>() != null && f.Open<SurvivalForm>().Root != null, 1000, "the survival form again");

                f.Click(f.Open<SurvivalForm>(), "InventoryButton");
                f.RunUntil(() => GearSet(1) != null && f.Find(GearSet(1), "obj_BuyButton") != null, 1000, "the gear sets");
                f.Click(GearSet(1), "obj_BuyButton");
                Pay(f);
                f.RunUntil(() => me.RentedGear.ContainsKey(1) && f.Find(GearSet(1), "obj_OffButton") != null, 1000, "the set rented");
                Assert.Equal(80, f.Account.Row.Cash);
                Assert.True(me.RentedGear[1] > DateTime.Now.AddDays(6));
                f.Click(GearSet(1), "obj_OffButton");
                f.RunUntil(() => me.CurrentGearSet == 1 && SurvivalUtil.RentGearInfo.CurGearSet == 1, 1000, "the set worn");
            }
        }

        /// <summary>
        /// A survival point spent (a player who spent none is only asked to go to the skills), then
        /// the start button.
        /// </summary>
        static void StartSurvival(LobbyFixture f)
        {
            if (PresetDataHelp.PresetDataHelper.GetUseTotalSP(true) == PresetDataHelp.PresetDataHelper.GetTotalSp(true))
            {
                f.Click(f.Open<SurvivalForm>(), "SkillButton");
                f.RunUntil(() => f.Open<SkillStatForm>() != null && Label(f, "PointLabel") != "", 1000, "the survival skills");
                Learn(f, StatOption.Health, 1);
                f.RunUntil(() => Label(f, "PointLabel") == "10/11", 1000, "a point spent");
                Back(f);
                f.RunUntil(() => f.Open<SurvivalForm>() != null && f.Open<SurvivalForm>().Root != null, 1000, "the survival form again");
                f.WaitForServer();
            }
            f.Click(f.Open<SurvivalForm>(), "StartButton");
        }

        // The survival match from the survival form: the player waits in the match, the match
        // is made (the battle room given) and counted down into the survival battle; the battle server
        // pairs the player with a bot (no other player waits), the battle plays until its clock ends it
        // (a time-out: the choice's count down goes back to the match's room), the next battle with a bot
        // ends after the match's time: the result shows the player's final place, its exit goes back to
        // the lobby.
        [Fact]
        public void SurvivalMatchFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Player me = f.Account.Players[0];
                lock (lobby) me.Row.GoldenArrow = lobby.SystemValue(SystemVariable.SurvivalGoldenArrowCount);
                OpenSurvival(f);
                lobby.MatchWait = TimeSpan.FromMilliseconds(300);
                f.Server.Battle.Rooms.BattleTimeOverrideMs = 300;
                StartSurvival(f);
                GameServer.Lobby.SurvivalMatch match = null;
                f.RunUntil(() => { lock (lobby) match = lobby.SurvivalMatches.FirstOrDefault(); return match != null; }, 1000, "the player waiting");
                // In the match's room: its players and battle room; then the count down, the room
                // closed (the golden arrows paid), and the game connects to the survival battle (the
                // battle server is the battle stand-in's).
                var battle = PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Config;
                f.RunUntil(() => battle.matchNum == match.No && UnitySingleton<SurvivalManager>.I.DicMatchUser.ContainsKey(me.Row.PlayerId), 2000, "the match's room");
                Assert.Equal("127.0.0.1", battle.ip);
                f.RunUntil(() => me.Row.GoldenArrow == 0, 2000, "the room closed");
                f.RunUntil(() => SurvivalUtil.eSurvivalState >= SurvivalUtil.SURVIVAL_STATE.BATTLE_MATCH, 3000, "the survival battle's connection");

                // The rival: a bot (no other player waits); the match's time lasts beyond this battle.
                GameServer.Lobby.SurvivalBattle room = null;
                f.RunUntil(() => { lock (lobby) room = lobby.SurvivalBattles.FirstOrDefault(); return room != null; }, 3000, "the survival battle's pair");
                lock (lobby) room.Game.Limit = DateTime.Now.AddMinutes(5);
                Assert.True(room.Users[1].player.PlayerId < 0);
                f.RunUntil(() => SurvivalUtil.SurvivalEnemyInfo != null, 3000, "the rival told");
                Assert.Equal(room.Users[1].player.PlayerId, SurvivalUtil.SurvivalEnemyInfo.player.PlayerId);
                f.RunUntil(() => f.Scene == "Survival", 12000, "the survival battle's scene");
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 6000, "the battle");
                SurvivalResultForm shown = null;
                f.RunUntil(() => (shown = BattleUIManager.BaseScene.currentForm as SurvivalResultForm) != null && shown.survivalResult != null, 6000, "the result");
                Assert.Equal(ESurvivialResultType.TimeOut, shown.survivalResult.ResultType);
                Assert.Equal(0, shown.survivalResult.Rank);
                // The choice's count down ends; back in the match's room, the next rival; the match's time
                // is over before this battle's.
                f.RunUntil(() => { lock (lobby) return lobby.SurvivalBattles.Count() == 2; }, 20000, "the next battle's pair");
                lock (lobby) room.Game.Limit = DateTime.Now;
                f.RunUntil(() => f.Scene == "Survival", 12000, "the next battle's scene");
                f.RunUntil(() => BattleUIManager.BaseScene != null && (shown = BattleUIManager.BaseScene.currentForm as SurvivalResultForm) != null && shown.survivalResult != null, 12000, "the final result");
                Assert.Equal(ESurvivialResultType.MatchTimeout, shown.survivalResult.ResultType);
                Assert.Equal(1, shown.survivalResult.Rank);
                // The match's places show; closed, the exit goes back to the lobby.
                f.RunUntil(() => f.Open<SurvivalRankPopup>() != null, 3000, "the match's places");
                f.Click(f.Open<SurvivalRankPopup>(), "CloseButton");
                f.Click(shown, "bottomObj/ExitButton");
                f.RunUntil(() => f.Scene == "LobbyNew" && f.Lobby != null, 6000, "the lobby again");
                // The match is over for the player: it may ask for another (it plays this one no more).
                lock (lobby)
                {
                    Assert.Equal(1, room.Game.Ranks[me.Row.PlayerId]);
                    Assert.False(lobby.SurvivalPlaying.ContainsKey(me.Row.PlayerId));
                }
            }
        }

        // The survival match takes its golden arrows; a friend can join a made match and a player leave it
        // while it counts down.
        [Fact]
        public void SurvivalMatchArrowsAndLeaving()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players[0];
                OpenSurvival(f);
                f.Server.Lobby.MatchWait = TimeSpan.Zero;
                f.Server.Lobby.SurvivalLeaveTime = TimeSpan.FromMinutes(1);
                StartSurvival(f);
                f.RunUntil(() => ErrorShown(f, ContentsErrorCode.NotEnoughGoldenArrow), 1000, "the golden arrow error");
                Assert.Empty(f.Server.Lobby.SurvivalMatches);
                CloseError(f, ContentsErrorCode.NotEnoughGoldenArrow);

                lock (f.Server.Lobby) me.Row.GoldenArrow = 10;
                f.RunUntil(() => f.Open<SurvivalForm>() != null && f.Open<SurvivalForm>().Root != null, 1000, "the survival form");
                StartSurvival(f);
                f.RunUntil(() => f.Server.Lobby.SurvivalMatches.Count == 1 && SurvivalUtil.bMatchStart, 1000, "the match made");

                // A friend joins while it counts down (the player sees the friend), then the player
                // leaves: the start button asks whether to leave; yes. The friend is told.
                GameServer.Lobby.Player friend;
                using (LobbyWire wire = Friend(f, out friend))
                {
                    lock (f.Server.Lobby) friend.Row.GoldenArrow = 10;
                    wire.Survival.MatchRequest(new System.Collections.Generic.List<int>());
                    f.RunUntil(() => UnitySingleton<SurvivalManager>.I.DicMatchUser.ContainsKey(friend.Row.PlayerId), 1000, "the friend in the match");

                    f.Click(f.Open<SurvivalForm>(), "StartButton");
                    f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null && f.Find(f.Open<Popup_LabelOnlyPopup>(), "PermissionButton/LinkButton") != null, 100, "the leave question");
                    f.Click(f.Open<Popup_LabelOnlyPopup>(), "PermissionButton/LinkButton");
                    var left = new SurvivalNotiRPC.SurviveUserMatchOut_args();
                    left.Read(wire.Noti("SurviveUserMatchOut"));
                    Assert.Equal(me.Row.PlayerId, left.PlayerId);
                    Assert.Equal(new[] { friend }, f.Server.Lobby.SurvivalMatches.Single().Members);
                    Assert.Equal(10, me.Row.GoldenArrow);
                }
            }
        }

        // ---- another player, on a connection of its own

        /// <summary>A friend's connection: a guest account of its own with one character, signed in, joined, the character selected.</summary>
        static LobbyWire Friend(LobbyFixture f, out GameServer.Lobby.Player friend)
        {
            string id = "friend-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            lock (f.Server.Lobby)
            {
                GameServer.Lobby.Account account = f.Server.Lobby.SignIn("Guest", id, "EN", "KR");
                friend = f.Server.Lobby.CreatePlayer(account, BodyType.Normal, "Friend" + id.Substring(7, 4));
                account.Row.IsFinishedTutorial = true;
            }
            var wire = new LobbyWire(f.Server.LobbyPort);
            vCertificate certificate = wire.Auth.GuestAuthenticate(id, "KR", "", "EN", OSType.Android, MarketType.Google, "", "", "");
            wire.Auth.Join(certificate.AccountId, "", certificate.Token, "KR", 0, "EN");
            wire.Auth.SelectPlayer(friend.Row.PlayerId);
            return wire;
        }
    }
}
