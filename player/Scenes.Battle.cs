// The battle area's prefab content: the battle tutorial's data asset, the battle UI's parts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // The tutorial's own characters (they are not the player's): account and player ids of the trainee and the trainer bot.
        const long TutorialAccountId = 1, TutorialPlayerId = 1, TrainerAccountId = -5, TrainerPlayerId = -1;

        // The battle UI's prefabs (Resources Prefab/Battle) and the script each one carries.
        static readonly (string prefab, System.Type script)[] battlePrefabs =
        {
            ("WaitPlayerNotice", typeof(UIReadyFight)), ("MissionBar2", typeof(UIInGameMission)), ("MissionBar2_Left", typeof(UIInGameMission)),
            ("Battle_SkillCancel", typeof(UISkillCancle)), ("Battle_TargetDir", typeof(UITargetDir)), ("Battle_TargetDir_Weak", typeof(UITargetDir)),
            ("Battle_TargetDir_SkillCancle", typeof(UITargetDir)), ("Battle_TargetDir_SmartPing", typeof(UITargetDir)),
            ("BattlePlayerInfo2", typeof(UIPlayerHPBar)), ("BattlePlayerInfo2_Left", typeof(UIPlayerHPBar)),
            ("Survival_BattlePlayerInfo", typeof(UIPlayerHPBar)), ("Survival_BattlePlayerInfo_Left", typeof(UIEnemyPlayerHPBar)),
            ("Battle_PVPInfo2", typeof(UIEnemyPlayerHPBar)), ("Battle_PVPInfo2_Left", typeof(UIEnemyPlayerHPBar)),
            ("Battle_PVEInfo2", typeof(UIMonsterHPBar)), ("Battle_PVEInfo2_Left", typeof(UIMonsterHPBar)),
            ("Battle_BossRaidPlayerBG", typeof(UIAllyPlayerHPBarContainer)), ("BattleClickTrigger", typeof(BattleClickTrigger)),
            ("BattlePartBreakGroup", typeof(BattlePartBreakGroup)), ("BattlePartBreakGroup_Left", typeof(BattlePartBreakGroup)),
            ("Battle_RaidPlayer2", typeof(UIAllyPlayerHPBar)), ("Battle_RaidPlayer2_Left", typeof(UIAllyPlayerHPBar)),
        };

        static partial void RegisterBattle()
        {
            foreach (var p in battlePrefabs) EngineLoop.RegisterPrefab(p.prefab, p.script);
            RegisterStages();
            // The battle UI's aim reticles: each centre dot is a widget, the four cross hairs move by tweens.
            EngineLoop.RegisterPrefab(typeof(BattleSceneUI), c =>
            {
                var ui = (BattleSceneUI)c;
                // The player's bow and crossbow loaders (pressed and held to draw, released to shoot).
                EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(c.transform, "ArrowLoader").gameObject, typeof(UIArrowLoaderBow));
                Transform crossbow = EngineLoop.PlaceholderChild(c.transform, "ArrowLoaderCrossBow");
                // The crossbow loader's bolts move together on each shot.
                EngineLoop.PlaceholderChild(EngineLoop.PlaceholderChild(crossbow, "Crossbow"), "ArrowGroup").gameObject.AddComponent<TweenPosition>();
                EngineLoop.PlaceholderComponent(crossbow.gameObject, typeof(UIArrowLoaderCrossBow));
                foreach (UIAimZoom aim in new[] { ui.AimZoom, ui.BowAim, ui.CrossBowAim })
                {
                    Transform focus = aim.transform.Find("centerFocus");
                    if (focus != null && focus.GetComponent<UIWidget>() == null) focus.gameObject.AddComponent<UIWidget>();
                    aim.crossHairs = new UISprite[4];
                    for (int i = 0; i < 4; i++)
                    {
                        aim.crossHairs[i] = Child<UISprite>(aim, "crossHair" + i);
                        aim.crossHairs[i].gameObject.AddComponent<TweenPosition>();
                    }
                }
            });
            // A stage's camera, as the arena's: the main camera under its root (the bow's shot is aimed through it).
            EngineLoop.RegisterPrefab(typeof(PveSceneManager), c =>
            {
                if (c.transform.Find("MainCameraRoot") != null) return;
                Transform root = EngineLoop.PlaceholderChild(c.transform, "MainCameraRoot");
                EngineLoop.PlaceholderComponent(root.gameObject, typeof(MainCameraRoot));
                GameObject camera = EngineLoop.PlaceholderChild(root, "MainCamera").gameObject;
                camera.tag = "MainCamera";
                foreach (System.Type part in new[] { typeof(Camera), typeof(MainCamera), typeof(CutSceneCameraController) })
                    EngineLoop.PlaceholderComponent(camera, part);
            });
            // The battle maps (scenes loaded from their bundles beside the battle scene): the map engine and its map.
            var maps = new List<string> { "Arena00" };
            for (int i = 1; i < 9; i++) maps.AddRange(new[] { string.Format("Chapter{0:00}_Normal", i), string.Format("Chapter{0:00}_Boss", i), string.Format("Arena{0:00}", i) });
            foreach (string map in maps)
                EngineLoop.RegisterScene(map, () => { Root("MapEngine", typeof(MapEngine)); Root("DamageUIRoot", typeof(DamageUIRoot)); Root("BattleChatSingleton", typeof(BattleChatSingleton)); Root("ArrowSettings", typeof(ArrowSettings));
                    Root("CameraEffect", typeof(CameraEffect)); Root("GamePause", typeof(GamePause));
                    // The aiming view: a camera turned within its holder toward the target (and the enemy once dead).
                    GameObject aim = EngineLoop.PlaceholderChild(new GameObject("AimRoot").transform, "AimSpace").gameObject;
                    aim.AddComponent<Camera>(); aim.AddComponent<AimSpace>(); });
            // The pause button of a single battle: the button, its give-up panel (give up, resume) and both hands' layouts.
            EngineLoop.RegisterPrefab(typeof(GamePause), c =>
            {
                var pause = (GamePause)c;
                if (c.transform.Find("PauseButton") != null) return;
                EventDelegate.Add(Child<UIButton>(c, "PauseButton").onClick, new EventDelegate(pause, "OnPauseButton"));
                if (pause.GiveupPopup == null) pause.GiveupPopup = EngineLoop.PlaceholderChild(c.transform, "GiveupPopup").gameObject;
                EventDelegate.Add(Child<UIButton>(pause.GiveupPopup.transform, "GiveupButton").onClick, new EventDelegate(pause, "OnPopupButton"));
                EventDelegate.Add(Child<UIButton>(pause.GiveupPopup.transform, "ResumeButton").onClick, new EventDelegate(pause, "OnResumeButton"));
                if (pause.LeftMode == null) pause.LeftMode = EngineLoop.PlaceholderChild(c.transform, "LeftMode").gameObject;
                if (pause.RightMode == null) pause.RightMode = EngineLoop.PlaceholderChild(c.transform, "RightMode").gameObject;
            });
            // The stage's monster (l_Monster wolf_boss): its body is rider and mount at once, with its weak points, colliders and animations.
            EngineLoop.RegisterPrefab("wolf_boss", typeof(TheMonster));
            EngineLoop.RegisterPrefab(typeof(TheMonster), c =>
            {
                var monster = (TheMonster)c;
                foreach (System.Type part in new[] { typeof(PlayerPveSkillCancelPoint), typeof(PlayerPveWeakPoint), typeof(PlayerTargetSpine), typeof(PlayerViewPoint),
                    typeof(PlayerAnimationBattle), typeof(PlayerAnimationWeapon), typeof(PlayerCollider), typeof(Animator), typeof(AnimationSystem), typeof(PlayerAudio) })
                    if (monster.Boss.GetComponent(part) == null) EngineLoop.PlaceholderComponent(monster.Boss, part);
                UnityEngine.Object.DestroyImmediate(monster.Rider.gameObject, true);
                UnityEngine.Object.DestroyImmediate(monster.Vehicle.gameObject, true);
                monster.Rider = monster.Vehicle = monster.Boss.transform;
            });
            // The arrows' flight: a homing path with the speeds of each kind of shooter.
            EngineLoop.RegisterPrefab(typeof(ArrowSettings), c =>
                EngineLoop.PlaceholderList(EngineLoop.PlaceholderComponent(c.gameObject, typeof(ArrowFlyingPathHoming)), "flyingPathInfo", 8));
            // A map's boss start point is a marker mesh (hidden when the map wakes).
            EngineLoop.RegisterPrefab(typeof(MapEngine), c =>
            {
                var map = (MapEngine)c;
                if (map.StartBossPoint != null) EngineLoop.PlaceholderComponent(map.StartBossPoint.gameObject, typeof(MeshRenderer));
                // One light setting (day), for every environment index a battle may name.
                EngineLoop.PlaceholderList(c, "EnvSettings", 4);
                if (map.SkyBoxObject != null) EngineLoop.PlaceholderComponent(map.SkyBoxObject, typeof(MeshRenderer));
            });
            // The hit points bars: the health gauge is a part of the bar, with its heal and damage layers; ten buff views.
            EngineLoop.RegisterPrefab(typeof(UIHPBar), c =>
            {
                EngineLoop.PlaceholderList(c, "BuffViewList", UIHPBar.c_nBuffCount);
                foreach (string name in new[] { "hpGauge", "shieldGauge" })
                {
                    var gauge = c.GetType().GetField(name)?.GetValue(c) as GaugeControl;
                    if (gauge == null) continue;
                    gauge.curSlider = Child<UISlider>(c, name);
                    var hp = gauge as HPGaugeControl;
                    if (hp != null)
                    {
                        hp.healSlider = Child<UISlider>(gauge.curSlider, "heal");
                        hp.damageSlider = Child<UISlider>(gauge.curSlider, "damage");
                    }
                    // A monster's bar: the same layers, with its colour sprites and bar count.
                    var multi = gauge as MultiHPGaugeControl;
                    if (multi == null) continue;
                    multi.healSlider = Child<UISlider>(gauge.curSlider, "heal");
                    multi.damageSlider = Child<UISlider>(gauge.curSlider, "damage");
                    multi.curGaugeSprite = Child<UISprite>(gauge.curSlider, "fore");
                    multi.backGaugeSprite = Child<UISprite>(gauge.curSlider, "back");
                    multi.gaugeCountLabel = Child<UILabel>(c, "count");
                }
                var monster = c as UIMonsterHPBar;
                if (monster != null)
                {
                    monster.monsterNameLabel = Child<UILabel>(c, "name");
                    monster.aggroUserLabel = Child<UILabel>(c, "aggro");
                    monster.monsterTexture = Child<UITexture>(c, "face");
                }
            });
            // The battle fields (scenebattle.assetbundle): the camera's path agent, the enemy's mover and flock, the
            // path, and the tutorial's three targets.
            foreach (string field in new[] { "BattleField_Tutorial", "BattleField_PvP", "BattleField_PvE_A", "BattleField_PvE_B", "BattleField_PvE_C", "BattleField_PvE_D" })
                EngineLoop.RegisterPrefab(field, typeof(BattleField));
            EngineLoop.RegisterPrefab(typeof(BattleField), c =>
            {
                var field = (BattleField)c;
                EngineLoop.PlaceholderComponent(field.Agent, typeof(PathAgent));
                foreach (System.Type part in new[] { c.name.Contains("PvE") ? typeof(EnemyMove_PvE) : typeof(EnemyMove_PvP), typeof(FlockingGroup), typeof(EnemyApproach) })
                    EngineLoop.PlaceholderComponent(field.EnemyAgent, part);
                // The camera's path: a loop of four nodes around the field.
                field.pathController = Child<SplineController>(c, "Path");
                field.pathController.SplineRoot = EngineLoop.PlaceholderChild(field.pathController.transform, "Nodes").gameObject;
                for (int i = 0; i < 4; i++)
                    EngineLoop.PlaceholderChild(field.pathController.SplineRoot.transform, "Node" + i).localPosition =
                        new Vector3(Mathf.Cos(i * Mathf.PI / 2) * 20f, 0f, Mathf.Sin(i * Mathf.PI / 2) * 20f);
                EngineLoop.PlaceholderList(c, "TutorialTarget", 3);
                foreach (GameObject target in field.TutorialTarget) target.AddComponent<BoxCollider>();
            });
            // A mount in battle (its skeleton as the lobby's content makes it): animated and with a voice; a horse's skin is a horse's.
            EngineLoop.RegisterPrefab(typeof(VehicleCostume), c =>
            {
                foreach (System.Type part in new[] { typeof(AnimationSystem), typeof(PlayerAudio) })
                    if (c.GetComponent(part) == null) EngineLoop.PlaceholderComponent(c.gameObject, part);
            });
            // The character shell (scenebattle TheCharacter): its rider and mount are the models it is given.
            EngineLoop.RegisterPrefab(typeof(TheCharacter), c =>
            {
                var shell = (TheCharacter)c;
                UnityEngine.Object.DestroyImmediate(shell.Rider.gameObject, true);
                UnityEngine.Object.DestroyImmediate(shell.Vehicle.gameObject, true);
                shell.Rider = shell.Vehicle = null;
            });
            // The player's own arms before the camera (scenebattle HUD_HN_Arms): animated, with the bow, a body and arms to dress.
            EngineLoop.RegisterPrefab("HUD_HN_Arms", typeof(CharacterHUD));
            EngineLoop.RegisterPrefab(typeof(CharacterHUD), c =>
            {
                if (c.name != "HUD_HN_Arms") return;
                foreach (System.Type part in new[] { typeof(AnimationSystem), typeof(PlayerAnimationBow), typeof(PlayerAudio), typeof(Animator) })
                    EngineLoop.PlaceholderComponent(c.gameObject, part);
                Child<PartsAttachment>(c, "HUD_Body").PartsType = CharacterPartsType.BODY;
                Child<PartsAttachment>(c, "HUD_Arms").PartsType = CharacterPartsType.ARMS;
            });
            // The tutorial's panel: its start and success effects are animations (art not shipped: blank clips).
            EngineLoop.RegisterPrefab(typeof(BattleTutorialPanel), c =>
            {
                var panel = (BattleTutorialPanel)c;
                foreach (Animation effect in new[] { panel.TutorialStart, panel.Success })
                    if (effect != null && effect.clip == null) effect.clip = new AnimationClip { name = effect.name };
            });
            // The damage root's health numbers panel: its shown and over-time numbers play a clip (art not shipped: blank clips); the
            // over-time numbers are pooled copies of its labels (scenebattle.assetbundle).
            EngineLoop.RegisterPrefab(typeof(DamageUIRoot), c =>
            {
                HPPanel panel = ((DamageUIRoot)c).HpPanel;
                if (panel == null) return;
                foreach (UnityEngine.UI.Text text in new[] { panel.TxtMyHp, panel.TxtMyDotHp })
                {
                    if (text == null) continue;
                    Animation shown = text.GetComponent<Animation>() ?? text.gameObject.AddComponent<Animation>();
                    if (shown.clip == null) shown.clip = new AnimationClip { name = text.name };
                }
            });
            foreach (string label in new[] { "TxtMyDotHp", "TxtMyDotShield", "TxtEnemyDotHp", "TxtEnemyDotShield" })
                EngineLoop.RegisterPrefab(label, typeof(UnityEngine.UI.Text));
            // A stage's result: back to the chapter map, play again, the next stage.
            EngineLoop.RegisterPrefab(typeof(PVEResultForm), c =>
            {
                if (c.transform.Find("LobbyButton") != null) return;
                foreach (var button in new[] { ("LobbyButton", "OnBattleLobbyButton"), ("ReplayButton", "OnReplayButton"), ("NextButton", "OnNextStageButton") })
                    EventDelegate.Add(Child<UIButton>(c, button.Item1).onClick, new EventDelegate((MonoBehaviour)c, button.Item2));
            });
            // A stage's result tabs (commonui.assetbundle): the won one with its rank, the lost one.
            EngineLoop.RegisterPrefab("PVEWin2", typeof(WinResultInfoTabForPVE));
            EngineLoop.RegisterPrefab("PVELose2", typeof(UserResultInfoTab));
            // A damage panel that follows a target in the world.
            EngineLoop.RegisterPrefab("DamagePanel", typeof(Tracking3DPanel));
            // Its numbers and tags are placed by their parent's rectangle (a UI object's RectTransform).
            EngineLoop.RegisterPrefab(typeof(Tracking3DPanel), c => c.gameObject.AddComponent<RectTransform>());
            // The banners of a fired special option (the player's, left-handed, the enemy's): each plays its clip (art not shipped: blank clips).
            foreach (string banner in new[] { "Battle_SpecialBuff", "Battle_SpecialBuff_Left", "Battle_SpecialBuff_Enemy" })
                EngineLoop.RegisterPrefab(banner, typeof(BattleUISpecialBuff));
            EngineLoop.RegisterPrefab(typeof(BattleUISpecialBuff), c =>
            {
                Animation shown = c.GetComponent<Animation>() ?? c.gameObject.AddComponent<Animation>();
                if (shown.clip == null) shown.clip = new AnimationClip { name = c.name };
            });
            // A rider in battle: its weak point, its colliders, its voice.
            EngineLoop.RegisterPrefab(typeof(PlayerCostume), c =>
            {
                foreach (System.Type part in new[] { typeof(PlayerPvpWeakPoint), typeof(PlayerCollider), typeof(PlayerAudio) })
                    if (c.GetComponent(part) == null) EngineLoop.PlaceholderComponent(c.gameObject, part);
            });
            EngineLoop.RegisterPrefab(typeof(VehiclePartsData), c =>
            {
                if (c.name.StartsWith("horse_")) ((VehiclePartsData)c).ModelType = VehicleBodyType.Horse;
            });
            // Prefab/OfflineProxy/TutorialData: the trainee (a standard body with the starting items of its
            // body type, l_Equip), the trainer (the same, a PvP bot) and the room of their battle.
            EngineLoop.RegisterPrefab(typeof(Tutorial.TutorialData), c =>
            {
                var data = (Tutorial.TutorialData)c;
                var room = new GameServer.BattleRoom();
                data.Me = TutorialUser(TutorialAccountId, TutorialPlayerId, "Trainee", 0, room);
                data.Enemy = TutorialUser(TrainerAccountId, TrainerPlayerId, "Trainer", 1, room);
                data.Room = new ClientRoomCache
                {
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
                    BattlePvpWeakPointList = room.PvpWeakPoints,
                    BattleSystemVariable = room.SystemVariable,
                    BattlePlayerAccuracyList = new List<vv_Accuracy>(),
                };
            });
            RegisterTargets();
            RegisterBattleChat();
        }

        // What a shot can hit (the aim casts on the enemy layer, which the game puts its enemies on): the monster's body and
        // head, its skill cancel point (hidden until it casts) and the parts the aim asks about (none breakable); a mount's
        // body and head, below its rider (the rider's bones are the tutorial's, Scenes.Tutorial.cs).
        static void RegisterTargets()
        {
            EngineLoop.RegisterPrefab(typeof(TheMonster), c =>
            {
                GameObject boss = ((TheMonster)c).Boss;
                var body = boss.GetComponent<PlayerCollider>();
                if (body == null || body.colliders.Length > 0) return;
                body.colliders = new[]
                {
                    HitBox(boss.transform, "Collider_Body", HitPoint.Body, new Vector3(0f, 1.5f, 0f), new Vector3(2.5f, 2.5f, 4f)),
                    HitBox(boss.transform, "Collider_Head", HitPoint.Head, new Vector3(0f, 2.2f, 2.6f), new Vector3(1.2f, 1.2f, 1.2f)),
                };
                Transform cancel = EngineLoop.PlaceholderChild(EngineLoop.PlaceholderChild(boss.transform, "SkillCancel"), "SkillCancelPoint");
                boss.GetComponent<PlayerPveSkillCancelPoint>().SkillCancelPointData = HitBox(cancel, "Collider_SkillCancel", HitPoint.SkillCancelPoint, Vector3.zero, Vector3.one);
                foreach (System.Type part in new[] { typeof(MonsterFragileSystem), typeof(PlayerShaderEffect) })
                    if (boss.GetComponent(part) == null) EngineLoop.PlaceholderComponent(boss, part);
            });
            EngineLoop.RegisterPrefab(typeof(VehicleCostume), c =>
            {
                var body = c.GetComponent<PlayerCollider>();
                if (body == null || body.colliders.Length > 0) return;
                body.colliders = new[]
                {
                    HitBox(c.transform, "Collider_Body", HitPoint.HorseBody, new Vector3(0f, 0.5f, 0f), new Vector3(0.8f, 0.9f, 2.2f)),
                    HitBox(c.transform, "Collider_Head", HitPoint.HorseHead, new Vector3(0f, 0.9f, 1.3f), new Vector3(0.4f, 0.5f, 0.6f)),
                };
            });
            // The arrow and the bolt a player shoots (l_ArrowResource): flown by their arrow script, with the collider that is
            // off while nocked and the trail drawn behind them.
            foreach (string arrow in new[] { "Arrow_Normal", "Bolt_Normal" }) EngineLoop.RegisterPrefab(arrow, typeof(CommonArrow));
            EngineLoop.RegisterPrefab(typeof(CommonArrow), c =>
            {
                if (c.GetComponent<Collider>() == null) c.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 1f);
                ArrowTrail trail = ((CommonArrow)c).trailControl;
                if (trail == null || trail.GetComponent<LineRenderer>() != null) return;
                trail.gameObject.AddComponent<LineRenderer>();
                trail.arrowObj = c.transform;
                trail.MaxTrailPointCount = 20;
            });
            // The arrows' flight for each kind of shooter (BattleAttackerType): a flat path reaching the target at time 1,
            // at the map's speed (l_BattleField) all the way.
            EngineLoop.RegisterPrefab(typeof(ArrowSettings), c =>
            {
                foreach (FlyingPathInfo path in c.GetComponent<ArrowFlyingPathHoming>().flyingPathInfo)
                {
                    if (path.CvFlyingPath.length > 0) continue;
                    path.CvFlyingPath = AnimationCurve.Linear(0f, 0f, 1f, 0f);
                    path.CvFlyingSpeed = AnimationCurve.Linear(0f, 1f, 1f, 1f);
                }
            });
            // The stages' and the arena's fields, as the tutorial's (Scenes.Tutorial.cs): the camera's agent rides at a rider's
            // head height, turned toward the middle of the side its enemy circles on (l_BattleField, l_VehiclePattern: 60
            // to 120 degrees).
            EngineLoop.RegisterPrefab(typeof(BattleField), c =>
            {
                if (c.name != "BattleField_PvP" && c.name != "BattleField_PvE_A" && c.name != "BattleField_PvE_B" && c.name != "BattleField_PvE_C") return;
                Transform agent = ((BattleField)c).Agent.transform;
                agent.localPosition = new Vector3(0f, 1.7f, 0f);
                agent.localRotation = Quaternion.Euler(0f, 90f, 0f);
            });
            // A stage flag on the chapter map: its open mark, stars, number, light effect and touch area.
            EngineLoop.RegisterPrefab(typeof(StageFlagItem), c =>
            {
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                object info = typeof(StageFlagItem).GetField("StageInfo", flags).GetValue(c);
                System.Type element = info.GetType();
                element.GetField("StageEnable").SetValue(info, EngineLoop.PlaceholderChild(c.transform, "StageEnable").gameObject);
                element.GetField("Stars").SetValue(info, Enumerable.Range(0, 3).Select(i => EngineLoop.PlaceholderChild(c.transform, "Star" + i).gameObject).ToList());
                element.GetField("StageNum").SetValue(info, Child<UILabel>(c, "StageNum"));
                element.GetField("StageFxTrans").SetValue(info, EngineLoop.PlaceholderChild(c.transform, "StageFx"));
                element.GetField("Collider").SetValue(info, EngineLoop.PlaceholderChild(c.transform, "Touch").gameObject.AddComponent<BoxCollider>());
            });
        }

        // The battle's chat (a panel on each hand's side): its button opens the panel of emoticons and lines to send (each
        // button sends its slot's number); the players' emoticon slots (the chat's own during cut scenes, each hit points
        // bar's during the battle); the mission bar's line.
        static void RegisterBattleChat()
        {
            EngineLoop.RegisterPrefab(typeof(BattleChatSingleton), c =>
            {
                var holder = (BattleChatSingleton)c;
                foreach (BattleChat chat in new[] { holder.RightSight, holder.LeftSight })
                {
                    if (chat == null || chat.ChatButton.GetComponent<UIButton>() != null) continue;
                    EventDelegate.Add(chat.ChatButton.AddComponent<UIButton>().onClick, new EventDelegate(chat, "OnChatButton"));
                    for (int i = 0; i < chat.emoticonSprite.Length; i++)
                    {
                        Transform button = EngineLoop.PlaceholderChild(chat.ChatPanel.transform, "Emoticon" + i);
                        chat.emoticonSprite[i] = button.gameObject.AddComponent<UISprite>();
                        chat.emoticonNotify[i] = SlotButton(button, chat, "OnEmoticonButton");
                    }
                    for (int i = 0; i < chat.messageLabel.Length; i++)
                    {
                        Transform button = EngineLoop.PlaceholderChild(chat.ChatPanel.transform, "Message" + i);
                        chat.messageLabel[i] = button.gameObject.AddComponent<UILabel>();
                        chat.messageNotify[i] = SlotButton(button, chat, "OnMessageButton");
                    }
                    EmoticonSlot(chat.MyChat, chat.transform, "MyChat");
                    EmoticonSlot(chat.EnemyChat, chat.transform, "EnemyChat");
                }
            });
            EngineLoop.RegisterPrefab(typeof(UIHPBar), c => EmoticonSlot(((UIHPBar)c).EmoChat, c.transform, "EmoChat"));
            EngineLoop.RegisterPrefab(typeof(UIInGameMission), c =>
            {
                var bar = (UIInGameMission)c;
                if (bar.missionItem.Count > 0) return;
                Transform panel = EngineLoop.PlaceholderChild(c.transform, "MissionPanel");
                bar.missionItem.Add(new IngameMissionItem
                {
                    MissionPanel = panel.gameObject,
                    MissionGoal = Child<UILabel>(panel, "MissionGoal"),
                    MissionCount = Child<UILabel>(panel, "MissionCount"),
                    MissionCompleteAni = Child<Animation>(panel, "MissionComplete"),
                });
            });
        }

        /// <summary>A slot's button: it calls the chat's handler with the slot's number (its NotifyNum).</summary>
        static NotifyNum SlotButton(Transform button, BattleChat chat, string handler)
        {
            var number = button.gameObject.AddComponent<NotifyNum>();
            var send = new EventDelegate(chat, handler);
            send.parameters[0] = new EventDelegate.Parameter(number, "Number");
            EventDelegate.Add(button.gameObject.AddComponent<UIButton>().onClick, send);
            return number;
        }

        /// <summary>Where an emoticon or a line shows: its sprite and its label, each in its own part.</summary>
        static void EmoticonSlot(EmoticonChat slot, Transform owner, string name)
        {
            if (slot == null || slot.Emoticon != null) return;
            Transform root = EngineLoop.PlaceholderChild(owner, name);
            slot.EmoticonSprite = Child<UISprite>(root, "Emoticon");
            slot.Emoticon = slot.EmoticonSprite.gameObject;
            slot.MessageLabel = Child<UILabel>(root, "Message");
            slot.Message = slot.MessageLabel.gameObject;
        }

        /// <summary>A hit collider of a body: a box about `center` (its own child), and the part it is.</summary>
        static MonsterColliderData HitBox(Transform body, string name, HitPoint part, Vector3 center, Vector3 size)
        {
            var box = EngineLoop.PlaceholderChild(body, name).gameObject.AddComponent<BoxCollider>();
            box.center = center;
            box.size = size;
            return new MonsterColliderData { Collider = box, PartType = part, HitState = "" };
        }

        // The single-player stages' screens: the adventure's campaign button; the chapter map (each chapter's flag
        // positions, one per stage of l_Stage), its ready button; a stage's flag (l_Stage FlagAssetName); the battle
        // setting's start button.
        static void RegisterStages()
        {
            Parts(typeof(AdventureForm), "CampaignButton", "RaidButton", "SurvivalButton");
            Buttons(typeof(AdventureForm), "CampaignButton", "ClickCampaign", "RaidButton", "ClickRaid", "SurvivalButton", "ClickSurvival");
            EngineLoop.RegisterPrefab(typeof(PVEChapterForm), c =>
            {
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
                Component controller = (Component)typeof(PVEChapterForm).GetField("ChapterController", flags).GetValue(c);
                var blank = (Component)typeof(ChapterController).GetField("ChapterForm", flags).GetValue(controller);
                if (blank != null && blank != c) UnityEngine.Object.DestroyImmediate(blank.gameObject, true);
                typeof(ChapterController).GetField("ChapterForm", flags).SetValue(controller, c);
                // The recommended and own stats: attack, health, vigour.
                object recommend = typeof(PVEChapterForm).GetField("Recommendvalue", flags).GetValue(c);
                foreach (string list in new[] { "RecommendArry", "MyStatArry" })
                    recommend.GetType().GetField(list).SetValue(recommend, Enumerable.Range(0, 3).Select(i => Child<UILabel>(c, list + i)).ToArray());
                EngineLoop.PlaceholderList(controller, "ChapterPosArry", 8);
                var positions = (System.Array)typeof(ChapterController).GetField("ChapterPosArry", flags).GetValue(controller);
                for (int i = 0; i < positions.Length; i++)
                {
                    object position = positions.GetValue(i);
                    var parent = (GameObject)position.GetType().GetField("Parent").GetValue(position);
                    var pos = new List<Transform>();
                    int stages = l_Stage.List == null ? 0 : l_Stage.List.Count(st => st.ChapterId == i + 1);
                    for (int n = 0; n < stages; n++) pos.Add(EngineLoop.PlaceholderChild(parent.transform, "Pos" + n));
                    position.GetType().GetField("Pos").SetValue(position, pos);
                }
            });
            Parts(typeof(PVEChapterForm), "ReadyButton", "PrevButton", "NextButton");
            Buttons(typeof(PVEChapterForm), "ReadyButton", "OnReady", "PrevButton", "OnPrevChapter", "NextButton", "OnNextChapter");
            foreach (string flag in new[] { "stage_flag_1", "stage_flag_2" }) EngineLoop.RegisterPrefab(flag, typeof(StageFlagItem));
            Parts(typeof(StageFlagItem), "Flag");
            Buttons(typeof(StageFlagItem), "Flag", "OnStageClick");
            Parts(typeof(BattleSettingPopup), "StartButton");
            Buttons(typeof(BattleSettingPopup), "StartButton", "OnStart");
        }

        /// <summary>Blank parts of a prefab (its buttons), where it has none of that name yet.</summary>
        static void Parts(System.Type type, params string[] names)
        {
            EngineLoop.RegisterPrefab(type, c =>
            {
                foreach (string name in names)
                    if (c.transform.Find(name) == null) EngineLoop.PlaceholderChild(c.transform, name);
            });
        }

        static UserCache TutorialUser(long accountId, long playerId, string name, int teamId, GameServer.BattleRoom room)
        {
            var player = new vt_Player { PlayerId = playerId, AccountId = accountId, PlayerName = name, BodyType = BodyType.Normal, Level = 1 };
            var items = new List<vt_PlayerItem>();
            foreach (l_Equip start in l_Equip.List.Where(e => e.BodyType == player.BodyType))
                items.Add(new vt_PlayerItem { ItemUiid = playerId * 100 + items.Count + 1, ItemId = start.ItemId, PlayerId = playerId, Count = start.ItemStack, Elv = 1, Quality = 1 });
            var costume = vt_PlayerCostume.CreatePlayerCostume(playerId, player.BodyType, null,
                items.Where(i => l_Item.GetEquipSlotType(l_Item.List.Find(e => e.Id == i.ItemId)) != EquipSlotType.None).ToList());
            var user = new UserCache();
            user.Account.AccountId = accountId;
            user.Account.LastPlayerId = playerId;
            user.ListPlayer.Add(player);
            user.ListPlayerCostume.Add(costume);
            user.ListPlayerItem.AddRange(items);
            room.AddHuman(accountId, player, costume, items, teamId);
            return user;
        }
    }
}
