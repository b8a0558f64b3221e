using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena, rankings, stealing and matches: the server's rules through the game's generated
    /// clients over the lobby's framing (LobbyWire), and the features from the lobby.
    /// </summary>
    public class PvpTests
    {
        // ---- from the lobby

        /// <summary>In the lobby as the prepared guest, whose character ("Robin") first gets the given arena record on the server.</summary>
        static LobbyFixture InLobby(Action<Lobby, Lobby.Player> before = null)
        {
            LobbyFixture f = LobbyFixture.Boot();
            Lobby.Player robin = f.Prepare("Robin").Players[0];
            if (before != null)
                lock (f.Server.Lobby)
                    before(f.Server.Lobby, robin);
            f.ToSignIn();
            if (f.SignInButtons()) f.SignInAsGuest();
            f.TapToStart();
            f.ToLobby();
            return f;
        }

        /// <summary>A second player on the same server: the guest "pvp-john"'s character "John".</summary>
        static Lobby.Player John(LobbyFixture f)
        {
            lock (f.Server.Lobby)
                return f.Server.Lobby.CreatePlayer(f.Server.Lobby.SignIn("Guest", "pvp-john", "EN", "KR"), BodyType.Normal, "John");
        }

        /// <summary>The form of the type, once it is shown (the scene's current form).</summary>
        static T Opened<T>(LobbyFixture f) where T : BaseDialog
        {
            T popup = null;
            f.RunUntil(() => (popup = f.Open<T>()) != null, 600, typeof(T).Name);
            return popup;
        }

        static T Opened<T>(LobbyFixture f, string what) where T : BaseForm
        {
            T form = null;
            f.RunUntil(() => (form = f.Open<T>()) != null && UIManager.BaseScene.currentForm == form, 600, what);
            return form;
        }

        static string[] Texts<T>(Component under, Func<T, UILabel> label) where T : Component
        {
            return under.GetComponentsInChildren<T>().Where(r => r.gameObject.activeInHierarchy).Select(r => label(r).text).ToArray();
        }

        // The arena info form from the lobby shows the player's arena (won to the second) and pages down to the first.
        [Fact]
        public void ArenaInfoShowsThePlayersArenaAndPagesThroughTheRanks()
        {
            using (var f = InLobby((lobby, robin) => { for (int i = 0; i < 3; i++) lobby.ArenaBattleEnd(robin, true); }))
            {
                f.Click(f.Lobby, "ArenaInfoButton");
                ArenaInfoForm info = Opened<ArenaInfoForm>(f, "the arena info");
                Assert.Equal("Silver Arena", info.ArenaNameLabel.text);
                Assert.False(info.NextButtonObj.activeSelf);
                Assert.False(info.LockObj.activeSelf);
                f.Click(info, "PrevButtonObj");
                Assert.Equal("Bronze Arena", info.ArenaNameLabel.text);
                Assert.False(info.PrevButtonObj.activeSelf);
            }
        }

        // The season reward popup shows the streak and win rewards with the player's progress; a reached one is marked complete.
        [Fact]
        public void SeasonRewardsShowStreakAndWinProgress()
        {
            using (var f = InLobby((lobby, robin) => { for (int i = 0; i < 3; i++) lobby.ArenaBattleEnd(robin, true); }))
            {
                f.Click(f.Lobby, "SeasonRewardButton");
                PVPSeasonRewardPopup popup = Opened<PVPSeasonRewardPopup>(f, "the season rewards");
                f.RunUntil(() => popup.accureList != null && popup.streakList != null, 300, "the season's records");
                f.Click(popup, "Tab1");
                f.Frames(2);
                // Each row's item card is the small card prefab (its content is the items' part).
                Assert.Equal("3 wins in a row (3/3)", Rewards(popup).First());
                Assert.Equal(new[] { true, false, false }, popup.streakList.Select(a => a.IsComplete));
                f.Click(popup, "Tab2");
                f.Frames(2);
                Assert.Equal("10 wins (3/10)", Rewards(popup).First());
                Assert.Equal(new[] { 3, 3, 3 }, popup.accureList.Select(a => a.CurrentCount));
                Assert.Equal(new[] { 10, 30, 50 }, popup.accureList.Select(a => a.GoalCount));
            }
        }

        static PVPSeasonRewardItem[] RewardRows(PVPSeasonRewardPopup popup)
        {
            return popup.rewardScroll.GetComponentsInChildren<PVPSeasonRewardItem>().Where(r => r.gameObject.activeInHierarchy).ToArray();
        }

        static string[] Rewards(PVPSeasonRewardPopup popup)
        {
            return RewardRows(popup).SelectMany(r => Slots<UILabel>(r, "descLabels")).Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
        }

        static T[] Slots<T>(PVPSeasonRewardItem row, string field)
        {
            return PvpField<T[]>(row, field);
        }

        static T PvpField<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
        }


        // A battle record's log tab tallies the no-groggy item's use (skill 20011) in its own row, out of the graph's
        // maximum, and not as a shot: the one arrow, a head hit, stays the only shot fired.
        [Fact]
        public void DetailLogCountsTheNoGroggyItemAsAnItemUse()
        {
            using (var f = InLobby())
            {
                long me = Cache.Me.SelectedPlayer.PlayerId;
                var log = new GameObject("Log").AddComponent<PVPDetailResultLog>();
                log.BattleResultScroll = new GameObject("Rows").AddComponent<UIDraggablePanel2>();
                log.Init(new List<BattleLogInfoSimple> {
                    new BattleLogInfoSimple { SourceId = me, SkillId = 20002, HitPoint = HitPoint.Head, HealthDamage = 10 },
                    new BattleLogInfoSimple { SourceId = me, SkillId = 20011 } });

                var rows = PvpField<List<PVPDetailResultLog.UserDetailResultInfo>>(log, "InfoList");
                Assert.Equal(new[] { 1, 1 }, new[] { rows[0].MyInfo.TotalCount, rows[0].MyInfo.Count });
                PVPDetailResultLog.DetailResultlInfo noGroggy = rows.Single(r => r.Category == PVPDetailResultLog.BattleDetailCategory.NoGroggy).MyInfo;
                Assert.Equal(new[] { 1, 10 }, new[] { noGroggy.Count, noGroggy.TotalCount });
            }
        }

        // The national ranking lists the nations by points; the rival ranking that the server runs lists all players by
        // points, the player's own row marked, and tells its end; the ranking form from the lobby lists the national team (the
        // players of the country by points), then the world ranking, whose row shows that player's detail.
        [Fact]
        public void RankingsListThePlayersByPoints()
        {
            using (var f = InLobby())
            {
                lock (f.Server.Lobby)
                {
                    Lobby.Account marian = f.Server.Lobby.SignIn("Guest", "pvp-marian", "EN", "KR");
                    f.Server.Lobby.ArenaBattleEnd(f.Server.Lobby.CreatePlayer(marian, BodyType.Normal, "Marian"), true);
                    Lobby.Account john = f.Server.Lobby.SignIn("Guest", "pvp-john", "EN", "US");
                    Lobby.Player johnPlayer = f.Server.Lobby.CreatePlayer(john, BodyType.Normal, "John");
                    f.Server.Lobby.ArenaBattleEnd(johnPlayer, true);
                    f.Server.Lobby.ArenaBattleEnd(johnPlayer, true);
                }
                f.Click(f.Lobby, "NationalRankingButton");
                NationalRankingForm nations = Opened<NationalRankingForm>(f, "the national ranking");
                var nationRows = PvpField<UIDraggablePanel2>(nations, "RankingScroll");
                f.RunUntil(() => Texts<NationalRankingListItem>(nationRows, r => PvpField<UILabel>(r, "Label_NationName")).Length == 2, 600, "the nations");
                Assert.Equal(new[] { "United States", "South Korea" }, Texts<NationalRankingListItem>(nationRows, r => PvpField<UILabel>(r, "Label_NationName")));
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => UIManager.BaseScene.currentForm is LobbyMainForm, 600, "the lobby again");

                f.Click(f.Lobby, "RivalRankingButton");
                RivalRankingViewPopup rival = Opened<RivalRankingViewPopup>(f, "the rival ranking");
                f.RunUntil(() => Texts<PVPRankingListItem>(rival.RankingScroll, r => r.NameLabel).Length == 3, 600, "the rivals");
                Assert.Equal(new[] { "John", "Marian", "Robin" }, Texts<PVPRankingListItem>(rival.RankingScroll, r => r.NameLabel));
                Assert.Equal(new[] { "1", "2", "3" }, Texts<PVPRankingListItem>(rival.RankingScroll, r => r.RankLabel));
                Assert.Equal(new[] { "60", "20", "0" }, Texts<PVPRankingListItem>(rival.RankingScroll, r => r.PointLabel));
                PVPRankingListItem mine = rival.RankingScroll.GetComponentsInChildren<PVPRankingListItem>().Single(r => r.MyItemObj.activeSelf);
                Assert.Equal(new[] { "Robin", "3", "0" }, new[] { mine.NameLabel.text, mine.RankLabel.text, mine.PointLabel.text });
                Assert.StartsWith("The rival ranking ends in 23:", rival.TopDescLabel.text);
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => UIManager.BaseScene.currentForm is LobbyMainForm, 600, "the lobby again");
                // The lobby's rival display plays its messages while the ranking runs.
                f.RunUntil(() => f.Lobby.GetComponentsInChildren<ElectronicDisplayHud>().Any(d => d.IsPlaying), 600, "the lobby's rival display");

                f.Click(f.Lobby, "RankingButton");
                RankingForm ranking = Opened<RankingForm>(f, "the rankings");
                var rows = PvpField<UIDraggablePanel2>(ranking, "RankingScroll");
                f.RunUntil(() => Texts<PVPRankingListItem>(rows, r => r.NameLabel).Length == 2, 600, "the national team");
                Assert.Equal(new[] { "Marian", "Robin" }, Texts<PVPRankingListItem>(rows, r => r.NameLabel));
                f.Click(ranking, "LeftTab2");
                f.RunUntil(() => Texts<PVPRankingListItem>(rows, r => r.NameLabel).Length == 3, 600, "the world ranking");
                Assert.Equal(new[] { "John", "Marian", "Robin" }, Texts<PVPRankingListItem>(rows, r => r.NameLabel));
                Assert.Equal(new[] { "1", "2", "3" }, Texts<PVPRankingListItem>(rows, r => r.RankLabel));
                f.Click(rows.GetComponentsInChildren<PVPRankingListItem>().First(r => r.NameLabel.text == "John"), "DetailButtonObj");
                f.RunUntil(() => f.Open<CharDetailInfo>() != null && f.Open<CharDetailInfo>().DetailInfo != null, 600, "John's detail");
                Assert.Equal("John", f.Open<CharDetailInfo>().DetailInfo.Player.PlayerName);
            }
        }

        // The arena button starts a ranked match: the matching room waits, a bot is met and shown, the
        // battle scene loads behind the arena's loading screen, the battle server named in the match is joined
        // and the game's battle code makes both riders (bow and mount) from the join; the server starts the battle, the
        // player's shots that hit take the bot's shield and health down (the server's rules, told back to the game) until
        // it is killed before the clock ends the battle; the result form shows the win and its lobby button goes back to
        // the lobby.
        // The result (the battle did not end on time) steals from the rival; the battle, recorded as it
        // was played, is saved to the character's battle record, which lists it; its row replays the recording to its
        // result without the server, and starts a practice match against the rival (a bot under the practice AI's ids)
        // that changes no points. The detail's statistics tab shows the ranked battle (not the practice).
        [Fact]
        public void RankedMatchFromTheLobbyMeetsABotAndIsWonByHits()
        {
            using (var f = InLobby())
            {
                f.Server.Lobby.BotMatchDelayMs = 0;
                f.Server.Lobby.MatchStartDelayMs = 0;
                f.Server.Battle.Rooms.BattleTimeOverrideMs = 120000;
                // What the battle's parts throw (the battle UI's banners, the damage numbers, the result's tab) is logged.
                var thrown = new List<string>();
                Application.LogCallback log = (text, stack, type) => { if (type == LogType.Exception) lock (thrown) thrown.Add(text + "\n" + stack); };
                Application.logMessageReceived += log;
                f.Click(f.Lobby, "ArenaButton");
                f.Click(Opened<BattleSettingPopup>(f), "StartButton");
                PVPMatchingRoomForm room = Opened<PVPMatchingRoomForm>(f, "the matching room");
                Assert.Equal(SceneStateId.PvpMatching, MainSceneManager.Instance.StateControl.GetCurrentStateId());
                f.RunUntil(() => Cache.Practice.EnemyMatch != null, 3000, "the rival");
                long bot = Cache.Practice.EnemyMatch.player.PlayerId;
                string rivalName = Cache.Practice.EnemyMatch.player.PlayerName;
                Assert.True(bot < 0);
                f.RunUntil(() => room.enemyInfo.ID.text != "", 3000, "the rival shown");
                Assert.Equal(Cache.Practice.EnemyMatch.player.PlayerName, room.enemyInfo.ID.text);
                f.RunUntil(() => f.Scene == "Pvp", 6000, "the battle scene");
                Assert.True(PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Connected);
                Assert.Equal(f.Server.Battle.Port, PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Config.port);
                f.RunUntil(() => Singleton<PlayerManager>.I.MyPlayerCharacter != null && Singleton<PlayerManager>.I.GetEnemyList().Count == 1, 6000, "the riders");
                Assert.Equal(bot, Singleton<PlayerManager>.I.GetEnemyList()[0].PLAYERID);
                Assert.Equal(f.Account.Players[0].Row.PlayerId, Singleton<PlayerManager>.I.MyPlayerCharacter.PLAYERID);
                Assert.True(Singleton<PlayerManager>.I.MyPlayerCharacter is TheHumanLocal);
                Assert.Equal(GameStateManager.GameState.JOIN_COMPLETED, Singleton<GameStateManager>.Instance.NowState);
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 6000, "the battle");
                Func<c_BattlePlayerStatus> rival = () => Cache.Room.BattlePlayerStatusList.Single(s => s.playerId == bot);
                for (int shot = 0; shot < 100 && rival().health > 0; shot++)
                    Archer.Shoot(f);
                Assert.Equal(0, rival().health);
                Assert.Equal(0, rival().shield);
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 3000, "the result");
                Assert.False(Cache.Room.isTimeOut);
                Assert.True(Cache.Room.isWin);
                Assert.True(((PVPResultForm)BattleUIManager.BaseScene.currentForm).UserResultInfo is WinResultInfoTabForPVP);
                // The result's steal (the battle did not end on time): the server takes the cost and one of the day's steals.
                Lobby.Player robin = f.Account.Players[0];
                int steals = robin.Row.StealCount;
                var result = (PVPResultForm)BattleUIManager.BaseScene.currentForm;
                f.RunUntil(() => result.WinLoseObjs.StealButtonObj.activeInHierarchy, 600, "the result's steal button");
                f.Click(result.WinLoseObjs.StealButtonObj);
                f.RunUntil(() => robin.Row.StealCount == steals - 1 && Cache.Me.SelectedPlayer.StealCount == steals - 1, 3000, "the steal's answer");
                f.RunUntil(() => PvpField<BattleRecord>(result, "practiceRecord") != null, 3000, "the battle's record saved");
                Assert.True(PvpField<BattleRecord>(result, "practiceRecord").HasReplay());
                f.Click(BattleUIManager.BaseScene.currentForm, "LobbyButton");
                f.RunUntil(() => f.Scene == "LobbyNew" && f.Lobby != null, 6000, "the lobby again");
                Assert.Equal(1, f.Account.Players[0].Arena.Wins);
                Application.logMessageReceived -= log;
                Assert.Empty(thrown);

                // The record lists the battle; its replay plays the recorded battle through to its result, and goes back to the lobby.
                BattleRecordListItem row = RecordRow(f);
                Assert.Equal(rivalName, row.DispLvNameGuild.NameLabel.text);
                f.Click(row, "BtnReplay");
                f.RunUntil(() => f.Scene == "Pvp", 6000, "the replay's battle scene");
                Assert.True(Hwal2.Replay.ReplayManager.I.IsReplayMode);
                // The recorded play (frames and touches) is fed from the recording's start of input.
                f.RunUntil(() => PvpField<bool>(Hwal2.Replay.ReplayManager.I, "m_onInput"), 6000, "the recorded play replayed");
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 6000, "the replay's result");
                Assert.Equal(EMatchingStyle.PvpReplay, Cache.Me.MatchingStyle);
                Assert.Equal(1, robin.Arena.Wins);
                f.RunUntil(() => BattleUIManager.BaseScene.currentForm is PVPResultForm, 3000, "the replay's result form");
                f.Click(BattleUIManager.BaseScene.currentForm, "LobbyButton");
                f.RunUntil(() => f.Scene == "LobbyNew" && f.Lobby != null, 6000, "the lobby after the replay");

                // The practice match: the question, then the matching room; the server's practice room is played.
                f.Server.Battle.Rooms.BattleTimeOverrideMs = 300;
                f.Click(RecordRow(f), "PracticeButton");
                f.Click(Opened<FriendlymatchSettingPopup>(f), "AcceptButton");
                Opened<PVPMatchingRoomForm>(f, "the practice's matching room");
                // The rival is played under the practice AI's ids, which the game's practice model has.
                f.RunUntil(() => Singleton<PlayerManager>.I.GetEnemyList().Any(e => e.PLAYERID == Lobby.PracticeAiId), 6000, "the practice battle's rival");
                Assert.True(f.Server.Lobby.FindRoom(PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Config.roomNum).Practice);
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 6000, "the practice's result");
                Assert.Equal(EMatchingStyle.Practice, Cache.Me.MatchingStyle);
                Assert.Equal(new[] { 1, 0 }, new[] { robin.Arena.Wins, robin.Arena.Losses });

                // The detail's arena record (one win) and its statistics tab: the ranked battle (not the practice), won, under the bow worn, with the
                // shots and hits the battle server saw.
                f.RunUntil(() => BattleUIManager.BaseScene.currentForm is PVPResultForm, 3000, "the practice's result form");
                f.Click(BattleUIManager.BaseScene.currentForm, "LobbyButton");
                f.RunUntil(() => f.Scene == "LobbyNew" && f.Lobby != null, 6000, "the lobby after the practice");
                CharDetailInfo detail = Detail(f);
                f.RunUntil(() => detail._CharacterDetail.ArenaWinCountLabel.text == "1", 3000, "the detail's arena wins");
                f.Click(detail, "StatisticsTab");
                CharacterStatistics_ListItem stats = null;
                f.RunUntil(() => (stats = f.Open<CharacterStatistics_ListItem>()) != null, 3000, "the statistics' row");
                BattleStatisticsInfo bow = robin.Statistics[ItemSubCategory.ShortBow];
                Assert.Equal(new[] { 1, 1 }, new[] { bow.BattleCount, bow.WinCount });
                Assert.InRange(bow.HitCount, 1, bow.ShotCount);
                Assert.Equal(new[] { "100%", string.Format("{0:0.#}%", bow.HitCount * 100f / bow.ShotCount) }, new[] { stats.WinRateLabel.text, stats.AccuracyLabel.text });
            }
        }

        // A start that waits on a skill group request in flight starts nothing, and the next start opens the matching room.
        [Fact]
        public void ArenaStartAfterOneRefusedForASkillRequestOpensTheMatchingRoom()
        {
            using (var f = InLobby())
            {
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILL_GROUPREQUEST_START, true);
                f.Click(f.Lobby, "ArenaButton");
                f.Click(Opened<BattleSettingPopup>(f), "StartButton");
                Assert.True(UIManager.BaseScene.currentForm is LobbyMainForm);
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.SKILL_GROUPREQUEST_START, false);
                f.Click(f.Lobby, "ArenaButton");
                f.Click(Opened<BattleSettingPopup>(f), "StartButton");
                Opened<PVPMatchingRoomForm>(f, "the matching room");
            }
        }

        // A steal made without its toast lowers the player's steal count too.
        [Fact]
        public void StealWithoutTheToastLowersTheStealCount()
        {
            using (var f = InLobby((lobby, robin) => lobby.Arena(robin)))
            {
                Lobby.Player john = John(f);
                int steals = Cache.Me.SelectedPlayer.StealCount;
                Assert.True(steals > 0);
                bool answered = false;
                ThiefRpcHelper.Steal(john.Row.PlayerId, false, EGamePlace.ArenaResult, "John", false, (r, e) => answered = e == null);
                f.RunUntil(() => answered, 3000, "the steal's answer");
                Assert.Equal(steals - 1, Cache.Me.SelectedPlayer.StealCount);
            }
        }

        // In a ranked match between two players (the game, and another player's connection), the battle chat's
        // button opens its panel; an emoticon the player sends shows on its own bar and reaches the other player, whose
        // emoticon shows on the enemy's bar; the mission bar shows the player's first mission and its hits count it.
        [Fact]
        public void RankedMatchBetweenTwoPlayersShowsEmoticonsAndMissionProgress()
        {
            using (var f = InLobby())
            {
                Lobby.Player john = John(f), robin = f.Account.Players[0];
                f.Server.Lobby.BotMatchDelayMs = 60000;
                f.Server.Lobby.MatchStartDelayMs = 0;
                f.Server.Battle.Rooms.BattleTimeOverrideMs = 120000;
                using (var rival = SignIn(f.Server, john))
                {
                    f.Click(f.Lobby, "ArenaButton");
                    f.Click(Opened<BattleSettingPopup>(f), "StartButton");
                    Opened<PVPMatchingRoomForm>(f, "the matching room");
                    f.RunUntil(() => f.Server.Lobby.MatchQueue.Count == 1, 3000, "the player waiting for a match");
                    rival.Match.PvPMatchRequest(new List<int>());
                    var start = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    start.Read(rival.Noti("PvPMatchStartNoti"));
                    using (var battle = new LobbyWire(start.ConnectionInfo.Port, true))
                    {
                        battle.Room.Join(john.Row.PlayerId, start.ConnectionInfo.RoomNo);
                        battle.Room.Ready(john.Row.PlayerId);
                        f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 12000, "the battle");
                        Assert.Equal(john.Row.PlayerId, Cache.Room.Enemy.playerId);

                        BattleChat chat = UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat;
                        f.Click(chat.ChatButton);
                        Assert.True(chat.ChatPanel.activeSelf);
                        f.Click(chat.ChatPanel.transform, "Emoticon0");
                        var sent = new BattleEmoticonNotiRPC.BattleEmoticonBroadcast_args();
                        sent.Read(battle.Noti("BattleEmoticonBroadcast"));
                        Assert.Equal(new[] { robin.Row.PlayerId, 1L }, new[] { sent.Sender, (long)sent.EmoticonId });
                        EmoticonChat mine = BattleUIManager.BaseScene.PlayerInfo.EmoChat, theirs = BattleUIManager.BaseScene.EnemyPlayerInfo.EmoChat;
                        f.RunUntil(() => mine.Emoticon.activeInHierarchy, 600, "the player's emoticon");
                        Assert.Equal("emoticon_hello", mine.EmoticonSprite.spriteName);
                        battle.Emoticon.BattleEmoticonBroadcast(john.Row.PlayerId, 2);
                        f.RunUntil(() => theirs.Emoticon.activeInHierarchy, 600, "the other player's emoticon");
                        Assert.Equal("emoticon_laugh", theirs.EmoticonSprite.spriteName);

                        UILabel mission = BattleUIManager.BaseScene.InGameMissionUI.missionItem[0].MissionGoal;
                        f.RunUntil(() => mission.text == "Hit the rider's head 0/3", 600, "the first mission");
                        for (int shot = 0; shot < 30 && mission.text == "Hit the rider's head 0/3"; shot++)
                            Archer.Shoot(f);
                        // Counted hits may come in together (the shots run ahead of the server's answers): any count past 0.
                        f.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(mission.text, "^Hit the rider's head [1-3]/3$"), 600, "the mission counted");
                    }
                }
            }
        }

        /// <summary>The character's detail, from the top bar's profile.</summary>
        static CharDetailInfo Detail(LobbyFixture f)
        {
            f.RunUntil(() => f.Find(f.Open<LobbyTopHud>(), "profile/DetailButton") != null, 3000, "the top bar's profile");
            f.Click(f.Open<LobbyTopHud>(), "profile/DetailButton");
            CharDetailInfo detail = Opened<CharDetailInfo>(f, "the character's detail");
            // The form shows its detail tab first (once its model is in); its other tabs are tapped after.
            f.RunUntil(() => detail._CharacterDetail.gameObject.activeSelf, 3000, "the detail tab");
            return detail;
        }

        /// <summary>The first row of the character's battle record (the profile's detail, its record tab).</summary>
        static BattleRecordListItem RecordRow(LobbyFixture f)
        {
            f.Click(Detail(f), "RecordTab");
            BattleRecordListItem row = null;
            f.RunUntil(() => (row = f.Open<BattleRecordListItem>()) != null, 3000, "the battle record's row");
            return row;
        }

        // A friend asks for a friendly match while the player looks at the rankings; the top bar shows
        // the mark, the player accepts, the two meet and the battle scene loads.
        [Fact]
        public void FriendlyMatchAskedByAFriendIsAcceptedAndPlayed()
        {
            using (var f = InLobby())
            {
                Lobby.Player john = John(f), robin = f.Account.Players[0];
                f.Server.Lobby.MatchStartDelayMs = 0;
                using (var friend = SignIn(f.Server, john))
                {
                    f.Click(f.Lobby, "RankingButton");
                    Opened<RankingForm>(f, "the rankings");
                    friend.Friendly.FriendlyMatchRequest(new List<long> { robin.Row.PlayerId }, new List<int>(), false);
                    GameObject mark = PvpField<GameObject>(UIManager.BaseScene.topHud, "_friendlyMatchObject");
                    f.RunUntil(() => mark.activeInHierarchy, 3000, "the friendly match mark");
                    Assert.Equal("John", Cache.Me.friendlyMatchRequester.player.PlayerName);
                    // The mark's question (FriendlymatchSettingPopup, AcceptButton) is refused while a dialog is
                    // registered, and a destroyed loading view of the lobby's start stays registered: the accept
                    // is given as the question's button gives it.
                    FriendlyMatcRpcHelper.FriendlyMatchAccept();
                    friend.Noti("FriendlyMatchAcceptNoti");
                    f.RunUntil(() => Cache.Practice.EnemyMatch != null, 3000, "the friend met");
                    Assert.Equal("John", Cache.Practice.EnemyMatch.player.PlayerName);
                    Assert.Equal(EMatchingStyle.Friend, Cache.Me.MatchingStyle);
                    f.RunUntil(() => f.Scene == "Pvp", 6000, "the battle scene");
                    Assert.True(f.Server.Lobby.FindRoom(PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Config.roomNum).Friendly);
                }
            }
        }

        // The player asks a friend for a friendly match from the friend list's row, takes it back with the
        // wait popup's cancel button and asks again; the friend accepts, both join the battle, the clock ends it
        // (no hits: the asker's side), the result shows the friendly match's end (no points, no arrows) and its
        // lobby button goes back to the lobby.
        [Fact]
        public void FriendlyMatchAskedFromAFriendRowIsPlayedToItsResult()
        {
            using (var f = InLobby())
            {
                Lobby.Player john = John(f), robin = f.Account.Players[0];
                lock (f.Server.Lobby)
                {
                    f.Server.Lobby.ProposeFriends(john, robin.Row.AccountId, robin.Row.PlayerId);
                    f.Server.Lobby.AnswerFriend(robin, john.Row.AccountId, john.Row.PlayerId, true);
                }
                f.Server.Lobby.MatchStartDelayMs = 0;
                f.Server.Battle.Rooms.BattleTimeOverrideMs = 300;
                using (var friend = SignIn(f.Server, john))
                {
                    f.Click(f.Lobby, "FriendButton");
                    f.RunUntil(() => f.Open<FriendForm>() != null, 3000, "the friends");
                    Friend_ListItem row = null;
                    f.RunUntil(() => (row = UnityEngine.Object.FindObjectsOfType<Friend_ListItem>().FirstOrDefault(r => r.gameObject.activeInHierarchy && r.GnameLabel != null && r.GnameLabel.text == "John")) != null, 3000, "John's row");
                    f.Click(row, "FriendlyMatchButton");
                    f.RunUntil(() => { lock (f.Server.Lobby) return f.Server.Lobby.FriendlyRequests.Count == 1; }, 3000, "the request");
                    var asked = new FriendlyMatchNotiRpc.FriendlyMatchRequestNoti_args();
                    asked.Read(friend.Noti("FriendlyMatchRequestNoti"));
                    Assert.Equal(robin.Row.PlayerId, asked.AccountIdRequester.player.PlayerId);
                    // The wait popup's cancel button takes the request back on the server; the row asks again.
                    f.Click(Opened<FriendlyMatchWaitPopup>(f), "CancelButton");
                    f.RunUntil(() => { lock (f.Server.Lobby) return f.Server.Lobby.FriendlyRequests.Count == 0; }, 3000, "the request taken back");
                    f.Click(row, "FriendlyMatchButton");
                    f.RunUntil(() => { lock (f.Server.Lobby) return f.Server.Lobby.FriendlyRequests.Count == 1; }, 3000, "the request again");
                    friend.Friendly.FriendlyMatchAccept(robin.Row.PlayerId, new List<int>());
                    f.RunUntil(() => f.Scene == "Pvp", 6000, "the battle scene");
                    var start = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    start.Read(friend.Noti("PvPMatchStartNoti"));
                    using (var battle = new LobbyWire(start.ConnectionInfo.Port, true))
                    {
                        battle.Room.Join(john.Row.PlayerId, start.ConnectionInfo.RoomNo);
                        battle.Room.Ready(john.Row.PlayerId);
                        PVPResultForm result = null;
                        f.RunUntil(() => BattleUIManager.BaseScene != null && (result = BattleUIManager.BaseScene.currentForm as PVPResultForm) != null && Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 6000, "the result");
                        Assert.True(Cache.Room.isWin);
                        Assert.Equal(EMatchingStyle.Friend, Cache.Room.BattleArenaResult.MatchStyle);
                        var johnEnd = new BattleRoomNotiRpc.OnBattleArenaResult_args();
                        johnEnd.Read(battle.Noti("OnBattleArenaResult"));
                        Assert.False(johnEnd.Result.IsWin);
                        Assert.Equal(0, robin.ArenaPoint);
                        Assert.Equal(0, robin.Row.GoldenArrow);
                        f.Click(result, "LobbyButton");
                        f.RunUntil(() => f.Scene == "LobbyNew" && f.Lobby != null, 6000, "the lobby again");
                    }
                }
            }
        }

        // ---- the server's rules

        // A ranked battle's end moves points, streak and rank; the streak and win rewards follow.
        [Fact]
        public void ArenaBattleEndsMovePointsStreakAndRank()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR");
                using (var wire = s.SignIn(robin))
                {
                    for (int i = 0; i < 5; i++)
                        s.BattleEnd(robin, true);
                    vEnterArena arena = wire.Arena.EnterArena();
                    // Rank 1: 20 a win, +100% of it from the second win of a streak (limit 1): 20+40+40,
                    // promoted to rank 2 at 100 points, where a streak win gives 25+25: 100+50+50.
                    Assert.Equal(200, arena.ArenaPoint);
                    Assert.Equal(2, arena.ArenaRank);
                    Assert.Equal(5, arena.ContinuityWinCount);
                    Assert.Equal(5, arena.DailyTotalCount);
                    vRewardArenaStreak streak = wire.Arena.GetRewardArenaStreak();
                    Assert.Equal(new[] { true, true, false }, streak.Achievements.Select(a => a.IsComplete));

                    s.BattleEnd(robin, false);
                    arena = wire.Arena.EnterArena();
                    Assert.Equal(200 - 15, arena.ArenaPoint);
                    Assert.Equal(0, arena.ContinuityWinCount);
                    Assert.Equal(5, wire.Arena.GetRewardArenaAccure().AccureWinCount);
                }
            }
        }

        // Today's daily reward needs the day's joins, is given once, and only for the player's arena.
        [Fact]
        public void DailyArenaRewardNeedsTheJoinsAndIsGivenOnce()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR");
                int today = Lobby.ArenaWeekDay(s.Server.Lobby.ArenaDayStart(DateTime.Now));
                l_ArenaDailyReward first = l_ArenaDailyReward.List.First(r => r.DayOfWeek == today && r.Arena == 1 && r.NeedJoinCount == 1);
                l_ArenaDailyReward otherArena = l_ArenaDailyReward.List.First(r => r.DayOfWeek == today && r.Arena == 2 && r.NeedJoinCount == 1);
                using (var wire = s.SignIn(robin))
                {
                    Assert.Equal(ContentsErrorCode.InvalidRequest, Code(() => wire.Arena.RequestDailyReward(first.Id)));
                    s.BattleEnd(robin, false);
                    long gold = robin.Row.Gold;
                    Assert.Equal(first.Id, wire.Arena.RequestDailyReward(first.Id));
                    Assert.Equal(gold + first.RewardItemCount, robin.Row.Gold);
                    Assert.Equal(ContentsErrorCode.AlreadyRewardedForPartTimeReward, Code(() => wire.Arena.RequestDailyReward(first.Id)));
                    Assert.Equal(ContentsErrorCode.InvalidRequest, Code(() => wire.Arena.RequestDailyReward(otherArena.Id)));
                }
            }
        }

        // Rankings by points, of all players or the caller's country, by weapon and by nation; the rival ranking's own
        // place, and none after its end.
        [Fact]
        public void RankingsOrderPlayersAndNationsByPoints()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), marian = s.NewPlayer("Marian", "US"), tuck = s.NewPlayer("Tuck", "KR");
                s.BattleEnd(marian, true);
                s.BattleEnd(marian, true);
                s.BattleEnd(tuck, true);
                using (var wire = s.SignIn(robin))
                {
                    Assert.Equal(new[] { "Marian", "Tuck", "Robin" }, wire.Arena.GetRankings(0, 100, false, false, false).Select(r => r.Profile.PlayerName));
                    Assert.Equal(new[] { 1, 2, 3 }, wire.Arena.GetRankings(0, 100, false, false, false).Select(r => r.Ranking));
                    Assert.Equal(new[] { "Tuck" }, wire.Arena.GetRankings(0, 1, false, false, true).Select(r => r.Profile.PlayerName));
                    Assert.Empty(wire.Arena.GetRankings(0, 100, true, false, false));
                    vNationRankingInfo nations = wire.Arena.GetNationRankings(0, 100);
                    Assert.Equal(new[] { "US", "KR" }, nations.Rankings.Select(n => n.NationCode));
                    Assert.Equal(2, nations.MyRank.Ranking);
                    Assert.Equal(new[] { "Tuck", "Robin" }, wire.Arena.GetNationalRankings(0, 100).Select(r => r.Profile.PlayerName));
                    vWeaponRankingInfo bows = wire.Arena.GetWeaponRankings(0, 100, false, false, ItemSubCategory.LongBow);
                    Assert.Empty(bows.Rankings);
                    Assert.Equal(0, bows.MyRank.Ranking);
                    Assert.Equal(3, wire.Arena.GetRivalRankingInfo().StateInfo.CurMyRank);
                    lock (s.Server.Lobby)
                        s.Server.Lobby.RivalRankingEnd = DateTime.Now;
                    vRivalRankingInfo ended = wire.Arena.GetRivalRankingInfo();
                    Assert.Equal(RivalRankingState.None, ended.StateInfo.State);
                    Assert.Empty(ended.RivalRankings);
                }
            }
        }

        // A steal costs gold and one of the day's steals, and takes what the victim holds.
        [Fact]
        public void StealTakesFromTheVictimWithinTheDaysSteals()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), john = s.NewPlayer("John", "KR");
                using (var wire = s.SignIn(robin))
                {
                    Assert.Equal(ContentsErrorCode.CantFindStealVictimPlayer, Code(() => wire.Thief.Steal(999, false, (int)EGamePlace.ArenaResult, "Nobody")));
                    long robinGold = robin.Row.Gold, johnGold = john.Row.Gold;
                    int cost = s.Server.Lobby.SystemValue(SystemVariable.StealGoldCount), steals = s.Server.Lobby.SystemValue(SystemVariable.StealPlayCount);
                    StealResult result = wire.Thief.Steal(john.Row.PlayerId, false, (int)EGamePlace.ArenaResult, "John");
                    l_Steal row = l_Steal.List.Single();
                    Assert.Equal(row.ItemId, result.StolenItemId);
                    Assert.InRange(result.StolenItemCount, row.MinValue, row.MaxValue);
                    Assert.Equal(johnGold - result.StolenItemCount, john.Row.Gold);
                    Assert.Equal(robinGold - cost + result.StolenItemCount, robin.Row.Gold);
                    Assert.Equal(steals - 1, result.RemainSteal);

                    robin.Row.StealCount = 0;
                    Assert.Equal(ContentsErrorCode.StealCountExcess, Code(() => wire.Thief.Steal(john.Row.PlayerId, false, (int)EGamePlace.ArenaResult, "John")));
                    robin.Row.StealCount = 1;
                    robin.Row.Gold = cost - 1;
                    Assert.Equal(ContentsErrorCode.NotEnoughGold, Code(() => wire.Thief.Steal(john.Row.PlayerId, false, (int)EGamePlace.ArenaResult, "John")));
                }
            }
        }

        // A lone ranked request meets a bot; the room is played on the battle server named in
        // the match's start, and giving up loses the rank's points.
        [Fact]
        public void RankedMatchMeetsABotOnTheBattleServer()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR");
                s.BattleEnd(robin, true);
                using (var wire = s.SignIn(robin))
                {
                    wire.Match.PvPMatchRequest(new List<int>());
                    var complete = new PvPMatchNotiRpc.PvPMatchCompleteNoti_args();
                    complete.Read(wire.Noti("PvPMatchCompleteNoti"));
                    Assert.Equal(robin.Row.PlayerId, complete.UserList[0].player.PlayerId);
                    Assert.True(complete.UserList[1].player.PlayerId < 0);
                    var start = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    start.Read(wire.Noti("PvPMatchStartNoti"));
                    Assert.Equal(s.Server.Battle.Port, start.ConnectionInfo.Port);

                    using (var battle = new LobbyWire(start.ConnectionInfo.Port, true))
                    {
                        Assert.Equal(ContentsErrorCode.CantFindBattleRoom, Code(() => battle.Room.Join(robin.Row.PlayerId, start.ConnectionInfo.RoomNo + 1)));
                        BattleJoinResult joined = battle.Room.Join(robin.Row.PlayerId, start.ConnectionInfo.RoomNo);
                        Assert.Equal(2, joined.BattlePlayerList.Count);
                        // Each rider's weapon, mount, health and plain arrow; the bot carries Robin's bow.
                        Assert.Equal(2, joined.BattlePlayerVehicleList.Count);
                        Assert.Single(joined.BattlePlayerWeaponList.Select(w => w.WeaponId).Distinct());
                        Assert.All(joined.BattlePlayerAbilityList, a => Assert.True(a.CalcHealth > 0));
                        Assert.All(joined.BattlePlayerSkillList, k => Assert.Equal(0, k.slotId));
                        Assert.Equal(joined.BattlePlayerList.Select(p => p.playerId), joined.BattlePlayerStatusList.Select(p => p.playerId));
                        battle.Room.Ready(robin.Row.PlayerId);
                        battle.Noti("OnAllReady");
                        battle.Noti("OnStart");
                        battle.Revival.RequestGiveUp(robin.Row.PlayerId);
                        var end = new BattleRoomNotiRpc.OnBattleArenaResult_args();
                        end.Read(battle.Noti("OnBattleArenaResult"));
                        Assert.False(end.Result.IsWin);
                        Assert.True(end.Result.Bot);
                        Assert.Equal(20, end.Result.BeforeArenaPoint);
                        Assert.Equal(10, end.Result.CurrentArenaPoint);
                        Assert.Equal(10, robin.ArenaPoint);
                    }
                }
            }
        }

        // Two players asking meet each other; on time the side that hit more wins (and earns a golden arrow); a second request while matching is refused;
        // each one's statistics count its battle, win, shots and hits.
        [Fact]
        public void TwoPlayersMeetAndTheOneWhoHitMoreWinsOnTime()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), john = s.NewPlayer("John", "KR");
                s.Server.Lobby.BotMatchDelayMs = 60000;
                using (var robinWire = s.SignIn(robin))
                using (var johnWire = s.SignIn(john))
                {
                    robinWire.Match.PvPMatchRequest(new List<int>());
                    Assert.Equal(ContentsErrorCode.MatchAlreadyCompleted, Code(() => robinWire.Match.PvPMatchRequest(new List<int>())));
                    johnWire.Match.PvPMatchRequest(new List<int>());
                    var start = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    start.Read(robinWire.Noti("PvPMatchStartNoti"));
                    johnWire.Noti("PvPMatchStartNoti");
                    Assert.False(robinWire.Match.PvPMatchRequestCancel());

                    s.Server.Battle.Rooms.BattleTimeOverrideMs = 1000;
                    using (var robinBattle = new LobbyWire(start.ConnectionInfo.Port, true))
                    using (var johnBattle = new LobbyWire(start.ConnectionInfo.Port, true))
                    {
                        BattleJoinResult joined = robinBattle.Room.Join(robin.Row.PlayerId, start.ConnectionInfo.RoomNo);
                        johnBattle.Room.Join(john.Row.PlayerId, start.ConnectionInfo.RoomNo);
                        robinBattle.Room.Ready(robin.Row.PlayerId);
                        johnBattle.Room.Ready(john.Row.PlayerId);
                        robinBattle.Noti("OnStart");
                        johnBattle.Noti("OnStart");
                        Shoot(johnBattle, john, robin, HitPoint.Body);
                        // The hit as the server's rules make it, told to the one hit: its shield is down by the shot.
                        var hit = new BattleNotiRpc.OnFireSkillNonParts_args();
                        hit.Read(robinBattle.Noti("OnFireSkillNonParts"));
                        Assert.Equal(john.Row.PlayerId, hit.SourceId);
                        Assert.True(hit.PlayerStatus.shield < joined.BattlePlayerStatusList.Single(p => p.playerId == robin.Row.PlayerId).shield);
                        Shoot(johnBattle, john, robin, HitPoint.MissTopLeft);
                        var robinEnd = new BattleRoomNotiRpc.OnBattleArenaResult_args();
                        robinEnd.Read(robinBattle.Noti("OnBattleArenaResult"));
                        var johnEnd = new BattleRoomNotiRpc.OnBattleArenaResult_args();
                        johnEnd.Read(johnBattle.Noti("OnBattleArenaResult"));
                        Assert.True(johnEnd.Result.IsWin && johnEnd.Result.IsTimeOut && !johnEnd.Result.Bot);
                        Assert.False(robinEnd.Result.IsWin);
                        Assert.Equal(20, john.ArenaPoint);
                        // The winner earns a golden arrow (what survival and the raids take); the loser none.
                        Assert.Equal(1, johnEnd.Result.EarnedMoney.Single(m => m.MoneyCategory == ItemSubCategory.GoldenArrow).MoneyAmount);
                        Assert.Equal(1, johnEnd.Result.Me.GoldenArrow);
                        Assert.Empty(robinEnd.Result.EarnedMoney);
                        Assert.Equal(0, robin.Row.GoldenArrow);
                        // Each one's battles, wins, shots and hits under its bow, as any player's detail asks for them.
                        BattleStatisticsInfo johns = robinWire.Character.GetBattleStatisticsInfo(john.Row.PlayerId).Single(),
                            robins = robinWire.Character.GetBattleStatisticsInfo(robin.Row.PlayerId).Single();
                        Assert.Equal(ItemSubCategory.ShortBow, johns.WeaponType);
                        Assert.Equal(new[] { 1, 1, 2, 1 }, new[] { johns.BattleCount, johns.WinCount, johns.ShotCount, johns.HitCount });
                        Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { robins.BattleCount, robins.WinCount, robins.ShotCount, robins.HitCount });
                    }
                }
            }
        }

        // A practice match meets the recorded rival (played by a bot) and changes no points; a record without a rival is refused.
        [Fact]
        public void PracticeMatchMeetsTheRecordedRivalForNoPoints()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), john = s.NewPlayer("John", "KR");
                using (var wire = s.SignIn(robin))
                {
                    MatchUserInfo rival = s.Server.Lobby.MatchInfo(john);
                    Assert.Equal(ContentsErrorCode.PracticeCannotExe, Code(() => wire.Match.PvPMatchPracticeRequest(1, 0, rival)));
                    wire.Match.PvPMatchPracticeRequest(1, 1, rival);
                    var start = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    start.Read(wire.Noti("PvPMatchStartNoti"));
                    using (var battle = new LobbyWire(start.ConnectionInfo.Port, true))
                    {
                        Assert.Equal(ContentsErrorCode.CantFindBattleRoom, Code(() => battle.Room.Join(john.Row.PlayerId, start.ConnectionInfo.RoomNo)));
                        battle.Room.Join(robin.Row.PlayerId, start.ConnectionInfo.RoomNo);
                        battle.Room.Ready(robin.Row.PlayerId);
                        battle.Noti("OnStart");
                        battle.Revival.RequestGiveUp(robin.Row.PlayerId);
                        var end = new BattleRoomNotiRpc.OnPracticeBattleResult_args();
                        end.Read(battle.Noti("OnPracticeBattleResult"));
                        Assert.False(end.Result.IsWin);
                        Assert.Equal(0, robin.ArenaPoint);
                        Assert.Equal(0, robin.Arena.Losses);
                    }
                }
            }
        }

        // A friendly request reaches the friend, who accepts; both are told and meet in one room.
        // A player refusing friendly matches, or offline, cannot be asked; a refusal tells the requester.
        [Fact]
        public void FriendlyMatchIsAskedAcceptedAndPlayedTogether()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), john = s.NewPlayer("John", "KR"), tuck = s.NewPlayer("Tuck", "KR");
                using (var robinWire = s.SignIn(robin))
                using (var johnWire = s.SignIn(john))
                {
                    Assert.Equal(ContentsErrorCode.FriendlyMatchOffline, Code(() => robinWire.Friendly.FriendlyMatchRequest(new List<long> { tuck.Row.PlayerId }, new List<int>(), false)));
                    john.Row.RejectFriendlyMatch = true;
                    Assert.Equal(ContentsErrorCode.FriendlyMatchRequestRefuse, Code(() => robinWire.Friendly.FriendlyMatchRequest(new List<long> { john.Row.PlayerId }, new List<int>(), false)));
                    john.Row.RejectFriendlyMatch = false;

                    robinWire.Friendly.FriendlyMatchRequest(new List<long> { john.Row.PlayerId }, new List<int>(), false);
                    var asked = new FriendlyMatchNotiRpc.FriendlyMatchRequestNoti_args();
                    asked.Read(johnWire.Noti("FriendlyMatchRequestNoti"));
                    Assert.Equal(robin.Row.PlayerId, asked.AccountIdRequester.player.PlayerId);
                    johnWire.Friendly.FriendlyMatchReject(robin.Row.PlayerId);
                    var rejected = new FriendlyMatchNotiRpc.FriendlyMatchRejectNoti_args();
                    rejected.Read(robinWire.Noti("FriendlyMatchRejectNoti"));

                    robinWire.Friendly.FriendlyMatchRequest(new List<long> { john.Row.PlayerId }, new List<int>(), false);
                    johnWire.Noti("FriendlyMatchRequestNoti");
                    johnWire.Friendly.FriendlyMatchAccept(robin.Row.PlayerId, new List<int>());
                    robinWire.Noti("FriendlyMatchAcceptNoti");
                    johnWire.Noti("FriendlyMatchAcceptNoti");
                    var robinStart = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    robinStart.Read(robinWire.Noti("PvPMatchStartNoti"));
                    var johnStart = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                    johnStart.Read(johnWire.Noti("PvPMatchStartNoti"));
                    Assert.Equal(robinStart.ConnectionInfo.RoomNo, johnStart.ConnectionInfo.RoomNo);
                    Assert.True(s.Server.Lobby.FindRoom(robinStart.ConnectionInfo.RoomNo).Friendly);
                }
            }
        }

        // A replay ends with its recording: once its last record (the End tag) is played, nothing more is
        // read, though the reader's buffer still holds an earlier part of the recording.
        [Fact]
        public void ReplayReadsNothingPastTheRecordingsEnd()
        {
            string path = Path.GetTempFileName();
            var recording = new MemoryStream();
            var writer = new BinaryWriter(recording);
            // A reader's buffer full (51,200 bytes) of tags, then the last two: Ready and End.
            for (int i = 0; i < 51200 / 4; i++) ReplayTag(writer, Hwal2.Replay.ReplayManager.ERecordTag.FirstUpdateEnd);
            ReplayTag(writer, Hwal2.Replay.ReplayManager.ERecordTag.Ready);
            ReplayTag(writer, Hwal2.Replay.ReplayManager.ERecordTag.End);
            File.WriteAllBytes(path, recording.ToArray());
            Hwal2.Replay.ReplayManager replay = Singleton<Hwal2.Replay.ReplayManager>.I;
            try
            {
                replay.ReplayInit(path);
                Assert.Equal(Hwal2.Replay.ReplayManager.ERecordTag.End, PlayedTag(replay, Hwal2.Replay.ReplayManager.ERecordTag.End).tag);
                replay.EndExit("", "");
                Assert.Null(PlayedTag(replay, Hwal2.Replay.ReplayManager.ERecordTag.FirstUpdateEnd));
            }
            finally
            {
                replay.Reset();
                PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.isEmulMode = false;
                File.Delete(path);
            }
        }

        static void ReplayTag(BinaryWriter writer, Hwal2.Replay.ReplayManager.ERecordTag tag)
        {
            writer.Write((byte)Hwal2.Replay.ERecordKind.Tag);
            writer.Write((ushort)0);
            writer.Write((byte)tag);
        }

        /// <summary>The replay played on to the tag: the tag's record, or null when the replay ended first.</summary>
        static Hwal2.Replay.ReplayManager.cRecordTag PlayedTag(Hwal2.Replay.ReplayManager replay, Hwal2.Replay.ReplayManager.ERecordTag tag)
        {
            Hwal2.Replay.ReplayManager.cRecordEntity found = null;
            System.Collections.IEnumerator play = replay.ReplayTagTo(tag, re => { found = re; return true; });
            while (play.MoveNext()) { }
            return (Hwal2.Replay.ReplayManager.cRecordTag)found;
        }

        // Shots that take a player's health to nothing kill it: every player is told; in a ranked room the
        // killer's side wins at once (the result waits for the killing arrow); where the kill is revivable (a raid's
        // player) the room goes on and the killed player's revival brings it back with full health, once.
        [Fact]
        public void KilledPlayerEndsARankedRoomOrIsRevivedInARaid()
        {
            using (var s = new ServerOnly())
            {
                Lobby.Player robin = s.NewPlayer("Robin", "KR"), john = s.NewPlayer("John", "KR");
                s.Server.Lobby.BotMatchDelayMs = 60000;
                s.Server.Battle.Rooms.BattleTimeOverrideMs = 60000;
                foreach (bool raid in new[] { false, true })
                    using (var robinWire = s.SignIn(robin))
                    using (var johnWire = s.SignIn(john))
                    {
                        robinWire.Match.PvPMatchRequest(new List<int>());
                        johnWire.Match.PvPMatchRequest(new List<int>());
                        var start = new PvPMatchNotiRpc.PvPMatchStartNoti_args();
                        start.Read(robinWire.Noti("PvPMatchStartNoti"));
                        johnWire.Noti("PvPMatchStartNoti");
                        // A raid's room on the battle server: its kind, its players with their parts.
                        Lobby.MatchRoom room = s.Server.Lobby.FindRoom(start.ConnectionInfo.RoomNo);
                        if (raid)
                        {
                            room.Type = MatchType.PvERaidBoss;
                            s.Server.Battle.Rooms.JoinResult = (r, id) => BattleRoomService.PlayersJoinResult(s.Server.Lobby, r);
                        }
                        using (var robinBattle = new LobbyWire(start.ConnectionInfo.Port, true))
                        using (var johnBattle = new LobbyWire(start.ConnectionInfo.Port, true))
                        {
                            BattleJoinResult joined = robinBattle.Room.Join(robin.Row.PlayerId, start.ConnectionInfo.RoomNo);
                            johnBattle.Room.Join(john.Row.PlayerId, start.ConnectionInfo.RoomNo);
                            robinBattle.Room.Ready(robin.Row.PlayerId);
                            johnBattle.Room.Ready(john.Row.PlayerId);
                            robinBattle.Noti("OnStart");
                            johnBattle.Noti("OnStart");
                            c_BattlePlayerStatus full = joined.BattlePlayerStatusList.Single(p => p.playerId == robin.Row.PlayerId);
                            int shots = 0;
                            var hit = new BattleNotiRpc.OnFireSkillNonParts_args();
                            do
                            {
                                Shoot(johnBattle, john, robin, HitPoint.Body);
                                hit.Read(robinBattle.Noti("OnFireSkillNonParts"));
                            } while (hit.PlayerStatus.health > 0 && ++shots < 50);
                            var killed = new BattleNotiRpc.OnBattlePlayerKilled_args();
                            killed.Read(robinBattle.Noti("OnBattlePlayerKilled"));
                            Assert.Equal(new[] { hit.FiredSkill.skillInstanceId, john.Row.PlayerId, robin.Row.PlayerId }, new[] { killed.SkillInstanceId, killed.SourceId, killed.TargetId });
                            Assert.Equal(raid, killed.Revivable);
                            if (!raid)
                            {
                                var end = new BattleRoomNotiRpc.OnBattleArenaResult_args();
                                end.Read(robinBattle.Noti("OnBattleArenaResult"));
                                Assert.False(end.Result.IsWin || end.Result.IsTimeOut);
                                Assert.Equal(killed.SkillInstanceId, end.Result.SkillInstanceId);
                                Assert.Equal(john.Row.PlayerId, room.WinnerPlayerId);
                                continue;
                            }
                            long gold = robin.Row.Gold;
                            robinBattle.Revival.RequestRevival(robin.Row.PlayerId, RevivalType.Gold);
                            var revived = new BattleRevivalNotiRpc.OnPlayerRevival_args();
                            revived.Read(johnBattle.Noti("OnPlayerRevival"));
                            Assert.Equal(robin.Row.PlayerId, revived.Result.SourceId);
                            Assert.Equal(new[] { full.health, full.shield }, new[] { revived.Result.Status.health, revived.Result.Status.shield });
                            Assert.False(room.Ended);
                            Assert.Equal(gold - l_SystemVariable.GetData<int>("RevivleGoldCoinDefaultMoney"), robin.Row.Gold);
                            Assert.Equal(ContentsErrorCode.InvalidRequest, Code(() => robinBattle.Revival.RequestRevival(robin.Row.PlayerId, RevivalType.Gold)));
                        }
                    }
            }
        }

        /// <summary>A fully drawn shot of the plain arrow (cast a second before) from a player's battle connection at another, landing where given.</summary>
        static void Shoot(LobbyWire battle, Lobby.Player from, Lobby.Player at, HitPoint where)
        {
            DateTime now = DateTime.Now;
            battle.Battle.CastSkill(from.Row.PlayerId, at.Row.PlayerId, BattleRoom.DefaultArrowSkillId, now.AddSeconds(-1), 0);
            battle.Battle.FireSkill(from.Row.PlayerId, at.Row.PlayerId, BattleRoom.DefaultArrowSkillId, now, (int)where.ToHitType(), where, 0, 1, false);
        }

        static ContentsErrorCode Code(Action call)
        {
            return Assert.Throws<Hwal2Exception>(call).ErrorCode;
        }

        // ---- helpers

        /// <summary>The server stand-in alone, with players made by its own rules.</summary>
        sealed class ServerOnly : IDisposable
        {
            public readonly Server Server = Server.Start();
            int guests;

            public ServerOnly()
            {
                Server.Lobby.BotMatchDelayMs = 0;
                Server.Lobby.MatchStartDelayMs = 0;
            }

            public Lobby.Player NewPlayer(string name, string country)
            {
                lock (Server.Lobby)
                {
                    Lobby.Account account = Server.Lobby.SignIn("Guest", "pvp-" + name + "-" + (++guests), "EN", country);
                    account.Row.IsFinishedTutorial = true;
                    Lobby.Player player = Server.Lobby.CreatePlayer(account, BodyType.Normal, name);
                    Server.Lobby.Arena(player);
                    return player;
                }
            }

            public void BattleEnd(Lobby.Player player, bool win)
            {
                lock (Server.Lobby)
                    Server.Lobby.ArenaBattleEnd(player, win);
            }

            public LobbyWire SignIn(Lobby.Player player)
            {
                return PvpTests.SignIn(Server, player);
            }

            public void Dispose()
            {
                Server.Stop();
            }
        }

        /// <summary>A connection signed in as the player's account (a new certificate), joined, the player selected.</summary>
        static LobbyWire SignIn(Server server, Lobby.Player player)
        {
            {
                Lobby.Account account = server.Lobby.FindAccount(player.Row.AccountId);
                var wire = new LobbyWire(server.LobbyPort);
                vCertificate certificate = wire.Auth.GuestAuthenticate(account.PlatformId, "", "", "EN", OSType.Android, MarketType.Google, "", "", "");
                wire.Auth.Join(certificate.AccountId, "", certificate.Token, account.Row.Location, 0, "EN");
                wire.Auth.SelectPlayer(player.Row.PlayerId);
                return wire;
            }
        }
    }
}
