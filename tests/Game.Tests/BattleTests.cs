using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        /// <summary>A new guest from scene Main: signed in, then a new character (standard body) named name.</summary>
        static LobbyFixture NewCharacter(string name)
        {
            LobbyFixture game = LobbyFixture.Boot();
            game.ToSignIn();
            if (game.SignInButtons()) game.SignInAsGuest();
            game.TapToStart();
            game.RunUntil(() => game.Open<CharSelectForm>() != null, 30000, "the character select");
            game.RunUntil(() =>
            {
                if (game.Find(game.Open<CharSelectForm>(), "manNotMake") != null) game.Click(game.Open<CharSelectForm>(), "manNotMake");
                return game.Open<CharacterNameInputPopup>() != null;
            }, 30000, "the name popup");
            CharacterNameInputPopup popup = game.Open<CharacterNameInputPopup>();
            game.Click(popup, "_ManProfile");
            game.Type(popup, "_ManMake/_createManName", name);
            game.Click(popup, "_ManMake/CreateButton");
            return game;
        }

        // The new character goes from character creation into the battle tutorial (scene Pvp, in-process battle) and
        // plays every lesson as a user does (taps, the device's tilt, draws of the bow) to the lobby; the server holds the
        // account's tutorial finished.
        [Fact]
        public void NewCharacterPlaysTheBattleTutorial()
        {
            using (LobbyFixture game = NewCharacter("Tutee"))
            {
                game.RunUntil(() => game.Scene == "Arena00" || game.Scene == "Pvp", 30000, "the tutorial's battle scene");
                game.RunUntil(() => UnityEngine.Object.FindObjectOfType<BattleTutorialPanel>() != null, 30000, "the tutorial panel");
                Assert.True(Singleton<BattleTutorial>.I.TutorialStart);
                BattleTutorialPanel panel = UnityEngine.Object.FindObjectOfType<BattleTutorialPanel>();
                Input.Tilt(Level);

                // Aiming: the crosshair put on each of the three targets in turn by tilting the device.
                Speech(game, BattleTutorial.BattleTutorialPhase.MoveText);
                game.RunUntil(() => game.Find(panel, "MovePopup") != null, 30000, "the lesson Move");
                game.Click(panel, "MovePopup");
                Assert.Equal(BattleTutorial.BattleTutorialPhase.UserMove, Singleton<BattleTutorial>.I.TutorialPhase);
                var targets = UnitySingleton<BattleField>.Instance.TutorialTarget;
                Vector3[] aims = { new Vector3(-0.540f, -0.458f, 0.707f), new Vector3(0.462f, -0.536f, 0.707f), new Vector3(-0.047f, -0.776f, -0.629f) };
                for (int i = 0; i < aims.Length; i++)
                {
                    Input.Tilt(aims[i]);
                    game.RunUntil(() => targets[i].layer != 31, 300, "target " + i + " hit");
                }

                // The bow: a full draw, then three shots.
                Speech(game, BattleTutorial.BattleTutorialPhase.FullShotText);
                game.RunUntil(() => game.Find(panel, "BowFullShotPopup") != null, 30000, "the lesson FullShot");
                game.Click(panel, "BowFullShotPopup");
                Draw(game);
                Speech(game, BattleTutorial.BattleTutorialPhase.ThreeShotText);
                for (int i = 0; i < 3; i++) Draw(game);

                // The head: aimed at by tilting, then shot with a full draw.
                Speech(game, BattleTutorial.BattleTutorialPhase.HeadShotMoveText);
                Assert.False(Singleton<BattleTutorial>.I.DidTargetHead);
                Input.Tilt(Level);
                game.RunUntil(() => Singleton<BattleTutorial>.I.DidTargetHead, 300, "the head aimed at");
                Speech(game, BattleTutorial.BattleTutorialPhase.HeadShotPullText);
                Draw(game);
                Speech(game, BattleTutorial.BattleTutorialPhase.HeadShotSecondText);

                // The last tips, then the lobby.
                game.RunUntil(() => game.Find(panel, "PartsDamagePopup") != null, 30000, "the lesson TargetExplain");
                game.Click(panel, "PartsDamagePopup");
                game.RunUntil(() => game.Find(panel, "BattleEnd") != null, 30000, "the lesson FirstTutoLastTip");
                game.Click(panel, "BattleEnd");
                game.RunUntil(() => game.Scene == "LobbyNew", 30000, "scene LobbyNew");
                game.ToLobby();
                Assert.False(Singleton<BattleTutorial>.I.TutorialStart);
                GameServer.Lobby.Account account = game.Server.Lobby.FindAccount(Cache.Me.Account.AccountId);
                game.RunUntil(() => account.Row.IsFinishedTutorial, 30000, "the tutorial finished on the server");
            }
        }

        /// <summary>The device held as for level aim (the game's aim balance): the crosshair rests straight ahead.</summary>
        static readonly Vector3 Level = new Vector3(-0.047f, -0.706f, 0.707f);

        /// <summary>The tutorial's speech of the phase: each line tapped on once it is written out, until it closes.</summary>
        static void Speech(LobbyFixture game, BattleTutorial.BattleTutorialPhase phase)
        {
            game.RunUntil(() => Singleton<BattleTutorial>.I.TutorialPhase == phase && game.Open<Tutorial_Popup_Dialogue>() != null, 30000, "the speech of " + phase);
            while (game.Open<Tutorial_Popup_Dialogue>() != null)
            {
                Tutorial_Popup_Dialogue speech = game.Open<Tutorial_Popup_Dialogue>();
                game.RunUntil(() => game.Find(speech, "Cursor") != null || game.Open<Tutorial_Popup_Dialogue>() == null, 30000, "a line written out");
                if (game.Open<Tutorial_Popup_Dialogue>() != null) game.Click(speech.gameObject);
            }
            Assert.NotEqual(phase, Singleton<BattleTutorial>.I.TutorialPhase);
        }

        /// <summary>
        /// The bow drawn all the way (a drag on its loader's slider, held past the draw's time) and let go: the shot's
        /// release is heard and the loader goes down until the bow is loaded again.
        /// </summary>
        static void Draw(LobbyFixture game)
        {
            int released = 0;
            Action onRelease = () => released++;
            game.RunUntil(() => game.Open<UIArrowLoaderBow>() != null, 30000, "the bow's loader");
            Singleton<BattleUIManager>.I.OnReleaseBowTrigger += onRelease;
            try
            {
                game.Drag(game.Open<UIArrowLoaderBow>().frameSlider.gameObject, 300, 0, 40);
                game.RunUntil(() => released > 0, 300, "the bow let go");
            }
            finally { Singleton<BattleUIManager>.I.OnReleaseBowTrigger -= onRelease; }
            game.RunUntil(() => game.Open<UIArrowLoaderBow>() == null, 300, "the shot");
        }

        // From the lobby's adventure to the campaign's chapter 1, its first stage chosen and started: the server
        // starts the stage's battle (the player and the stage's monster) and the game goes to scene Pve. The bow's shots
        // that hit take the monster's health down through the game's own hit code until it falls; the stage is won, the
        // result shows the win and the server counts the clear.
        [Fact]
        public void StageChosenOnTheChapterMapIsWonByShotsThatHit()
        {
            using (var game = new LobbyFixture())
            {
                StartStageOne(game);
                game.RunUntil(() => game.Scene == "Pve", 30000, "scene Pve");

                GameServer.Lobby.Player player = game.Account.Players.Last();
                Assert.Equal(1, player.Battle.StageId);
                Assert.Equal(player.Battle.BattleId, Cache.Me.PVESingleStartInfo.BattleId);
                Assert.Equal(new[] { false, true }, Cache.Me.PVESingleStartInfo.BattlePlayerList.Select(p => p.isMonster));

                // The stage's map loads, the opening plays and the fight starts.
                // The game tells the server it is ready as the fight starts (an asynchronous call): both are waited for.
                game.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE && player.Battle.Ready, 30000, "the battle state");
                Assert.Equal("Chapter01_Normal", game.Scene);

                Func<c_BattlePlayerStatus> monster = () => Cache.Room.BattlePlayerStatusList.Single(s => s.playerId != Cache.Room.MyPlayerId);
                int shots = 0;
                for (; shots < 200 && monster().health > 0; shots++)
                    Archer.Shoot(game);
                // Its health fell to nothing, hit by hit (the game's fired skills), the last one killing it.
                Assert.Equal(0, monster().health);
                List<c_BattleFiredSkill> hits = Cache.Room.BattleFiredSkillList.Where(f => f.sourceId == Cache.Room.MyPlayerId && f.damage > 0).ToList();
                Assert.True(hits.Count > 1);
                Assert.Equal(hits.Select(f => f.targetHealth).OrderByDescending(h => h), hits.Select(f => f.targetHealth));
                Assert.True(hits.Last().isDead);
                Assert.Equal(0, hits.Last().targetHealth);

                game.RunUntil(() => game.Open<PVEResultForm>() != null, 30000, "the stage's result");
                Assert.True(Cache.Room.isWin);
                Assert.NotNull(game.Open<WinResultInfoTabForPVE>());
                Assert.Null(player.Battle);
                Assert.Equal(1, player.Stages[1].ClearCount);

                // Back to the lobby, on the chapter map.
                game.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 30000, "the result state");
                game.Click(game.Open<PVEResultForm>(), "LobbyButton");
                game.RunUntil(() => game.Scene == "LobbyNew" && game.Open<PVEChapterForm>() != null, 30000, "the chapter map again");
            }
        }

        // A stage's rules at the battle's end (BattlePVESingleRPCHelper.BattlePVESingleEnd, as the battle controller calls it):
        // a won stage is recorded with the rank its time earns and pays its gold and experience; the battle ends once; the
        // next stage opens only after it, a stage not yet open is refused.
        [Fact]
        public void WonStageIsRankedByTimePaysAndOpensTheNext()
        {
            using (var game = new LobbyFixture())
            {
                GameServer.Lobby.Player player = game.Account.Players.Last();
                Exception error;
                Answer<BattlePVESingleStartData>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleStart(1, 2, new List<int>(), new List<int>(), cb), out error);
                Assert.Equal(ContentsErrorCode.PvEWorldUnOpened, ((Hwal2Exception)error).ErrorCode);

                BattlePVESingleStartData start = Answer<BattlePVESingleStartData>(game,
                    cb => BattlePVESingleRPCHelper.BattlePVESingleStart(1, 1, new List<int>(), new List<int>(), cb), out error);
                long gold = player.Row.Gold;
                bool ready = false;
                BattlePVESingleRPCHelper.BattlePVESingleReady(start.BattleId, e => ready = e == null);
                game.RunUntil(() => ready, 30000, "ready");
                // 100 seconds: within rank 2's 120 (l_ClearRank: 60 for rank 3, 120 for rank 2).
                BattlePVESingleResult end = Answer<BattlePVESingleResult>(game,
                    cb => BattlePVESingleRPCHelper.BattlePVESingleEnd(start.BattleId, true, 50, 80, new List<c_BattlePlayerParts>(), new List<int>(), 100000, cb), out error);
                Assert.Null(error);
                Assert.Equal(2, end.Rank);
                Assert.Equal(gold + 50, end.Goldbar);
                Assert.Equal(30, end.Experience);
                Assert.Equal(new[] { 2, 1 }, new[] { player.Stages[1].ClearRank, player.Stages[1].ClearCount });

                Answer<BattlePVESingleResult>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleEnd(start.BattleId, true, 50, 80,
                    new List<c_BattlePlayerParts>(), new List<int>(), 100000, cb), out error);
                Assert.Equal(ContentsErrorCode.CantFindBattleRoom, ((Hwal2Exception)error).ErrorCode);
                BattlePVESingleStartData next = Answer<BattlePVESingleStartData>(game,
                    cb => BattlePVESingleRPCHelper.BattlePVESingleStart(1, 2, new List<int>(), new List<int>(), cb), out error);
                Assert.Null(error);
                Assert.Equal(2, next.StageId);
                BattlePVESingleStage last = Answer<BattlePVESingleStage>(game, cb => BattlePVESingleRPCHelper.GetLastClearStage(cb), out error);
                Assert.Equal(1, last.StageId);
            }
        }

        /// <summary>In the stage's battle: pause, give up, yes; the result form shown.</summary>
        static void GiveUp(LobbyFixture game)
        {
            GamePause pause = UnitySingleton<GamePause>.Instance;
            game.Click(pause, "PauseButton");
            game.Click(pause.GiveupPopup.transform, "GiveupButton");
            game.RunUntil(() => game.Open<Popup_LabelOnlyPopup>() != null, 30000, "the give-up question");
            game.Click(game.Open<Popup_LabelOnlyPopup>(), "OkButton");
            game.RunUntil(() => game.Open<PVEResultForm>() != null, 30000, "the stage's result");
        }

        // Given up, the stage is lost; the result's replay goes back through the lobby's chapter
        // map straight into the same stage's battle.
        [Fact]
        public void ReplayFromTheStageResultPlaysTheStageAgain()
        {
            using (var game = new LobbyFixture())
            {
                StartStageOne(game);
                game.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 30000, "the battle state");
                long first = Cache.Me.PVESingleStartInfo.BattleId;
                GiveUp(game);
                // Given up, the stage ends as lost.
                Assert.Null(game.Account.Players.Last().Battle);
                Assert.False(Cache.Room.isWin);
                game.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 30000, "the result state");
                game.Click(game.Open<PVEResultForm>(), "ReplayButton");
                game.RunUntil(() => game.Scene == "LobbyNew", 30000, "the lobby");
                game.RunUntil(() => game.Scene == "Pve", 30000, "the stage again");
                game.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE, 30000, "the battle state again");
                GameServer.Lobby.Player player = game.Account.Players.Last();
                Assert.Equal(1, player.Battle.StageId);
                Assert.Equal(player.Battle.BattleId, Cache.Me.PVESingleStartInfo.BattleId);
                Assert.Equal(first + 1, player.Battle.BattleId);
            }
        }

        /// <summary>From the lobby: the adventure, the campaign's chapter map, stage 1's flag, ready, and start.</summary>
        static void StartStageOne(LobbyFixture game)
        {
            game.Lobby.ClickAdventure();
            game.RunUntil(() => game.Open<AdventureForm>() != null && game.Open<AdventureForm>().Root != null, 30000, "the adventure");
            game.Click(game.Open<AdventureForm>(), "CampaignButton");
            game.RunUntil(() => game.Open<PVEChapterForm>() != null && game.Open<PVEChapterForm>().Root != null && game.Open<StageFlagItem>() != null, 30000, "the chapter map");
            game.Click(UnityEngine.Object.FindObjectsOfType<StageFlagItem>().Single(f => f.StageData.Id == 1), "Flag");
            game.Click(game.Open<PVEChapterForm>(), "ReadyButton");
            game.RunUntil(() => game.Open<BattleSettingPopup>() != null, 30000, "the battle setting");
            game.Click(game.Open<BattleSettingPopup>(), "StartButton");
        }

        // The battle's entry checks the game's tables: a table changed in memory since it was loaded (here a stage's gold)
        // is found and reported as tampering (cflSecureMem.HackDetected). The flag is cleared first: the start already
        // sets it (its emulator check reports the stand-in device).
        [Fact]
        public void BattleEntryFindsATableChangedInMemory()
        {
            using (var game = new LobbyFixture())
            {
                bool before = Zenrobex.cflSecureMem.Instance.HackDetected;
                l_Stage stage = l_Stage.List.First(st => st.Id == 1);
                try
                {
                    Zenrobex.cflSecureMem.Instance.HackDetected = false;
                    stage.GoldBar += 1000;
                    StartStageOne(game);
                    game.RunUntil(() => Zenrobex.cflSecureMem.Instance.HackDetected, 30000, "the tampering found");
                }
                finally
                {
                    stage.GoldBar -= 1000;
                    Zenrobex.cflSecureMem.Instance.HackDetected = before;
                }
            }
        }

        /// <summary>The lobby's own character (the fixture's), its stage 1 of chapter 1 cleared with the given rank and, if any, crystals held.</summary>
        static GameServer.Lobby.Player ClearedStageOne(LobbyFixture game, int rank, int crystals)
        {
            GameServer.Lobby lobby = game.Server.Lobby;
            lock (lobby)
            {
                GameServer.Lobby.Player player = game.Account.Players.Last();
                player.Stages[1] = new GameServer.Lobby.StageRecord { ChapterId = 1, StageId = 1, ClearRank = rank, ClearCount = 1 };
                if (crystals > 0) lobby.GiveItem(player, 14, crystals);
                return player;
            }
        }

        /// <summary>Waits for an Rpc helper's callback (it runs on the frames that take the answer in).</summary>
        static T Answer<T>(LobbyFixture game, Action<Action<T, Exception>> call, out Exception error)
        {
            bool done = false;
            T answer = default(T);
            Exception failed = null;
            call((r, e) => { answer = r; failed = e; done = true; });
            game.RunUntil(() => done, 30000, "the server's answer");
            error = failed;
            return answer;
        }

        // A sweep of a stage cleared with the top rank (BattlePVESingleRPCHelper.BattlePVESingleImmediateEnd, no UI calls it):
        // two runs cost two crystals and pay the stage's gold and experience twice; the chapter's star reward is then due once.
        [Fact]
        public void SweepOfAClearedStagePaysEachRunAndTheChapterRewardIsDueOnce()
        {
            using (var game = new LobbyFixture())
            {
                GameServer.Lobby.Player player = ClearedStageOne(game, 3, 3);
                long gold = Cache.Me.SelectedPlayer.Gold;
                Exception error;
                BattlePVESingleImmediateResult sweep = Answer<BattlePVESingleImmediateResult>(game,
                    cb => BattlePVESingleRPCHelper.BattlePVESingleImmediateEnd(1, 1, new List<int>(), 2, cb), out error);

                Assert.Null(error);
                Assert.Equal(2, sweep.ResultList.Count);
                Assert.Equal(gold + 2 * 50, sweep.Gold);
                Assert.Equal(sweep.Gold, Cache.Me.SelectedPlayer.Gold);
                Assert.Equal(1, player.Items.Single(i => i.ItemId == 14).Count);
                Assert.Equal(2, sweep.ResultList.Count(r => r.Rewards.Single().ItemId == 31002));
                Assert.Equal(3, player.Stages[1].ClearCount);

                // Three stars reach the first reward (two crystals); asked again, nothing more is due.
                List<vt_PlayerItem> reward = Answer<List<vt_PlayerItem>>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleGetRewardChapter(1, cb), out error);
                Assert.Equal(14, reward.Single().ItemId);
                Assert.Equal(2, reward.Single().Count);
                Assert.Equal(3, player.Items.Where(i => i.ItemId == 14).Sum(i => i.Count));
                BattlePVESingleRPCHelper.BattlePVESingleGetRewardChapter(1, (r, e) => { });
                game.RunUntil(() => game.Open<Popup_LabelOnlyPopup>() != null, 30000, "the error popup");
                Assert.True(player.Chapters[1].FirstReward);
                Assert.False(player.Chapters[1].LastReward);
            }
        }

        // Refusals: a sweep of a stage cleared below the top rank, or without the crystals it costs, is refused and
        // changes nothing; the play reward is due only after the chapter's number of wins.
        [Fact]
        public void SweepNeedsTheTopRankAndTheCrystalsAndThePlayRewardItsWins()
        {
            using (var game = new LobbyFixture())
            {
                GameServer.Lobby.Player player = ClearedStageOne(game, 2, 0);
                Exception error;
                Answer<BattlePVESingleImmediateResult>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleImmediateEnd(1, 1, new List<int>(), 1, cb), out error);
                Assert.Equal(ContentsErrorCode.NotEnoughClearRank, ((Hwal2Exception)error).ErrorCode);

                player.Stages[1].ClearRank = 3;
                Answer<BattlePVESingleImmediateResult>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleImmediateEnd(1, 1, new List<int>(), 1, cb), out error);
                Assert.Equal(ContentsErrorCode.NotEnoughMysteryCrystal, ((Hwal2Exception)error).ErrorCode);
                Assert.Equal(1, player.Stages[1].ClearCount);

                long gold = player.Row.Gold;
                BattlePVESingleRPCHelper.BattlePVESingleGetRewardPlayStage(1, (r, e) => { });
                game.RunUntil(() => game.Open<Popup_LabelOnlyPopup>() != null, 30000, "the error popup");
                lock (game.Server.Lobby) { game.Server.Lobby.GiveItem(player, 14, 3); }
                Answer<BattlePVESingleImmediateResult>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleImmediateEnd(1, 1, new List<int>(), 3, cb), out error);
                Assert.Null(error);
                vt_PlayerItem coin = Answer<vt_PlayerItem>(game, cb => BattlePVESingleRPCHelper.BattlePVESingleGetRewardPlayStage(1, cb), out error);
                Assert.Equal(100, coin.Count);
                Assert.Equal(gold + 3 * 50 + 100, player.Row.Gold);
            }
        }

        // The drawn bow's zoom let go: the zoom-out's curve ends just short of 1. The accelerometer's zoom ratio falls from
        // 1 as the view widens, and once the zoom-out's time is over the view is back at its widest, the ratio 0.
        [Fact]
        public void ZoomOutLowersTheZoomRatioAndEndsOnTime()
        {
            EngineLoop.Reset();
            try
            {
                var zoom = new GameObject("ZoomCamera").AddComponent<CameraZoomController>();
                zoom.Camera = zoom.gameObject.AddComponent<Camera>();
                zoom.MinZoomFOV = 50f;
                zoom.MaxZoomFOV = 20f;
                zoom.ZoomInTime = zoom.ZoomOutTime = 0.2f;
                zoom.ZoomInCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
                zoom.ZoomOutCurve = AnimationCurve.Linear(0f, 0f, 1f, 0.99f);
                zoom.ZoomIn();
                for (int i = 0; i < 30; i++) EngineLoop.Frame();
                Assert.Equal(CameraZoomState.ZOOMINED, zoom.GetCurrState);

                zoom.ZoomOut();
                EngineLoop.Frame();
                Assert.InRange(zoom.CurrentZoomRatio, 0.5f, 0.99f);
                for (int i = 0; i < 30; i++) EngineLoop.Frame();
                Assert.Equal(CameraZoomState.INIT, zoom.GetCurrState);
                Assert.Equal(new[] { 50f, 0f }, new[] { zoom.Camera.fieldOfView, zoom.CurrentZoomRatio });
            }
            finally { EngineLoop.Reset(); }
        }

        // A shot's recoil kicks the aim up (up to 4 degrees); with RecoverPercent 50 the recovery takes it back half way.
        [Fact]
        public void RecoilRecoversByItsPercent()
        {
            EngineLoop.Reset();
            try
            {
                var recoil = new GameObject("Recoil").AddComponent<RecoilWeapon>();
                recoil.EnableRecoil = true;
                recoil.RecoilDirection = RecoilWeapon.Direction.Up;
                recoil.RecoilAngle = 4f;
                recoil.RecoilTime = recoil.RecoverTime = 0.1f;
                recoil.RecoilAngleLimit = new Vector2(10f, 10f);
                recoil.RecoilGraph = AnimationCurve.Linear(0f, 0f, 1f, 1f);
                recoil.RecoverGraph = AnimationCurve.Linear(0f, 1f, 1f, 0f);
                recoil.RecoverPercent = 50f;
                recoil.StartRecoilAndRecover();
                float kick = 0f;
                for (int i = 0; i < 30; i++)
                {
                    EngineLoop.Frame();
                    kick = Math.Min(kick, ((CooperativeTransformModifier.IModifier)recoil).LocalRotation1.x);
                }
                Assert.True(kick < -2f);
                Assert.Equal(kick / 2, ((CooperativeTransformModifier.IModifier)recoil).LocalRotation1.x, 3);
            }
            finally { EngineLoop.Reset(); }
        }

        /// <summary>Puts a prefab named name, with one particle system, in the battle effects' pool (scenebattle).</summary>
        static void PooledEffect(string name)
        {
            var prefab = new GameObject(name);
            new GameObject("Particle", typeof(ParticleSystem)).transform.SetParent(prefab.transform, false);
            PathologicalGames.SpawnPool pool = Pools.I.GetPool("scenebattle.assetbundle");
            if (pool == null) pool = Pools.I.CreatePool("scenebattle.assetbundle", false);
            ResourceLoader.AddLoadedPrefab(prefab, pool, false);
        }

        // A playing one-shot effect is ended on demand by EndEffectOne with the unique id it was given (the first is 1).
        [Fact]
        public void OneShotEffectEndsByItsUniqueId()
        {
            EngineLoop.Reset();
            try
            {
                PooledEffect("Fx_Hit");
                Transform effect = EffectPlayer.I.StartEffect("Fx_Hit", new GameObject("Target").transform);
                EngineLoop.Frame();
                GameObject particle = effect.GetComponentInChildren<ParticleSystem>(true).gameObject;
                Assert.True(particle.activeSelf);
                EffectPlayer.I.EndEffectOne("Fx_Hit", "", 1);
                Assert.False(particle.activeSelf);
            }
            finally { EngineLoop.Reset(); }
        }

        // Two different special-option effects for one player, option and skill instance both show, and one stop of the
        // option hides both.
        [Fact]
        public void SpecialOptionShowsEachOfItsEffects()
        {
            EngineLoop.Reset();
            try
            {
                PooledEffect("Fx_Shot");
                PooledEffect("Fx_UseSkill");
                Transform root = new GameObject("Target").transform;
                SpOptEffectUtility.I.ClearEffect();
                SpOptEffectUtility.I.PlayEffect("Fx_Shot", 5, 7, root, root, 3);
                SpOptEffectUtility.I.PlayEffect("Fx_UseSkill", 5, 7, root, root, 3);
                Assert.Equal(new[] { "Fx_Shot", "Fx_UseSkill" }, root.GetComponentsInChildren<SpOptEffectItem>().Select(e => e.EffectName));
                SpOptEffectUtility.I.StopEffect(5, 7);
                Assert.Empty(root.GetComponentsInChildren<SpOptEffectItem>());
            }
            finally { SpOptEffectUtility.I.ClearEffect(); EngineLoop.Reset(); }
        }
    }
}
