// The arena's prefab content: the lobby's arena buttons, the arena info form, the season reward popup, the ranking forms, the rival ranking popup and the lobby's rival display, the matching and battle record lists, the arena's loading screen, a skeleton's animator controller.
using System;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterPvp()
        {
            // The lobby's main form: the arena's battle button, and the hud's arena and ranking buttons.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                var hud = c.GetComponent<LobbyHud>() ?? (LobbyHud)EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                PvpButton(c, "ArenaButton", (MonoBehaviour)c, "OnMultiBattle");
                PvpButton(c, "ArenaInfoButton", hud, "OnShowArenaInfo");
                PvpButton(c, "RankingButton", hud, "OnShowRanking");
                PvpButton(c, "SeasonRewardButton", hud, "OnShowSeasonReward");
                PvpButton(c, "NationalRankingButton", hud, "OnShowNationalRanking");
                PvpButton(c, "RivalRankingButton", hud, "OnShowRivalRanking");
            });

            // The battle setting popup: its start button, and the info panel of each kind of battle (PvP, PvE, raid).
            EngineLoop.RegisterPrefab(typeof(BattleSettingPopup), c => EngineLoop.PlaceholderChild(c.transform, "StartButton"));
            Buttons(typeof(BattleSettingPopup), "StartButton", "OnStart");
            EngineLoop.RegisterPrefab(typeof(BattleSettingPopup), c =>
            {
                EngineLoop.PlaceholderList(c, "InfoList", 3);
                PvpStructList(c, "SkillInfos", 2);
                PvpStructList(c, "PageInfos", 3);
                EngineLoop.PlaceholderList(c, "SkillLabelList", 3);
            });

            // The matching room form: both sides' info panels, the cancel button.
            EngineLoop.RegisterPrefab(typeof(PVPMatchingRoomForm), c =>
            {
                var form = (PVPMatchingRoomForm)c;
                form.myInfo = PvpFilled(c, new PVPMatchingRoomForm.UserInfo(), "MyInfo");
                form.enemyInfo = PvpFilled(c, new PVPMatchingRoomForm.UserInfo(), "EnemyInfo");
            });

            // A character's skeleton carries its colliders (switched off while it sits in the matching scene).
            EngineLoop.RegisterPrefab(typeof(PlayerCostume), c =>
            {
                if (c.GetComponent<PlayerCollider>() == null) EngineLoop.PlaceholderComponent(c.gameObject, typeof(PlayerCollider));
            });

            // The matching scene (modelui "Match"): the two sides, each animated and seen by its camera; a backdrop material for each arena rank.
            EngineLoop.RegisterPrefab("Match", typeof(MatchSceneView));
            EngineLoop.RegisterPrefab(typeof(MatchSceneView), c =>
            {
                var view = (MatchSceneView)c;
                foreach (Transform side in new[] { view.MatchLeft, view.MatchRight })
                {
                    if (side.GetComponent<Animation>() == null) EngineLoop.PlaceholderComponent(side.gameObject, typeof(Animation));
                    EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(side, "Camera").gameObject, typeof(Camera));
                }
                EngineLoop.PlaceholderList(c, "ArenaMat", 10);
            });

            // The arena's 3D loading screen (loading3D): its backdrop and fading plane are drawn meshes, the glow too.
            EngineLoop.RegisterPrefab(typeof(ArenaLoading), c =>
            {
                var view = (ArenaLoading)c;
                foreach (Transform part in new[] { view.BackGround, view.alphaAnimPlane.transform, view.glow.transform })
                    if (part.GetComponent<Renderer>() == null) part.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
                view.glow = view.glow.GetComponent<Renderer>();
                view.alphaAnimPlane = view.alphaAnimPlane.GetComponent<Renderer>();
            });

            // A skeleton's animator runs a (blank) controller: the reload's speed is read from its clips.
            EngineLoop.RegisterPrefab(typeof(PlayerCostume), c =>
            {
                var animator = c.GetComponent<Animator>();
                if (animator != null && animator.runtimeAnimatorController == null)
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)Activator.CreateInstance(typeof(RuntimeAnimatorController), true);
            });

            // A friendly match asked for: the top bar's mark opens the question, whose buttons accept or refuse it.
            Buttons(typeof(LobbyTopHud), "_friendlyMatchObject", "ClickFriendlyMatch");
            EngineLoop.RegisterPrefab(typeof(FriendlymatchSettingPopup), c =>
            {
                EngineLoop.PlaceholderChild(c.transform, "AcceptButton");
                EngineLoop.PlaceholderChild(c.transform, "RejectButton");
            });
            Buttons(typeof(FriendlymatchSettingPopup), "AcceptButton", "OnAccept", "RejectButton", "OnReject");
            // The asker's wait popup: its cancel button takes the request back.
            EngineLoop.RegisterPrefab(typeof(FriendlyMatchWaitPopup), c => EngineLoop.PlaceholderChild(c.transform, "CancelButton"));
            Buttons(typeof(FriendlyMatchWaitPopup), "CancelButton", "ClickCancel");

            // A character's battle record lists its recent battles; a row shows the rival with its weapon's card (the
            // simple card prefab), and its steal button (under which the mark shows while no steal is allowed),
            // replay and practice buttons.
            EngineLoop.RegisterPrefab(typeof(CharDetailInfo), c =>
            {
                UIDraggablePanel2 list = ((CharDetailInfo)c)._CharacterBattleRecord.ScrollContent;
                if (list.TemplatePrefab != null) UnityEngine.Object.DestroyImmediate(list.TemplatePrefab, true);
                list.TemplatePrefab = EngineLoop.Placeholder(typeof(BattleRecordListItem).Name, typeof(BattleRecordListItem));
            });
            EngineLoop.RegisterPrefab(typeof(BattleRecordListItem), c =>
            {
                var row = (BattleRecordListItem)c;
                row.ItemCardPrefabName = typeof(ItemCardSimple).Name;
                row.StealPrevent.transform.SetParent(EngineLoop.PlaceholderChild(c.transform, "StealButton"), false);
                row.BtnPractice.gameObject.name = "PracticeButton";
            });
            EngineLoop.RegisterPrefab(typeof(ItemCardSimple), c => { if (c.GetComponent<UIWidget>() == null) c.gameObject.AddComponent<UIWidget>(); });
            Buttons(typeof(BattleRecordListItem), "StealButton", "OnClick_Steal", "BtnReplay", "OnClick_Replay", "PracticeButton", "OnClick_Practice");

            // The arena's full forms show the top bar (with their title).
            foreach (Type form in new[] { typeof(ArenaInfoForm), typeof(RankingForm), typeof(NationalRankingForm), typeof(PVPBattleReadyForm) })
                EngineLoop.RegisterPrefab(form, c => ((BaseForm)c).showTopBar = true);

            // The arena info form pages through the ranks; its reward rows are sized by their collider and widget.
            Buttons(typeof(ArenaInfoForm), "PrevButtonObj", "PrevButton", "NextButtonObj", "NextButton");
            EngineLoop.RegisterPrefab(typeof(ArenaInfoRightItem), c =>
            {
                c.gameObject.AddComponent<UIWidget>();
                c.gameObject.AddComponent<BoxCollider>();
            });

            // The season reward popup: a tab each for ranks, streaks and wins (toggles on its tab bar), and rows of four rewards.
            EngineLoop.RegisterPrefab(typeof(PVPSeasonRewardPopup), c =>
            {
                var popup = (PVPSeasonRewardPopup)c;
                popup.TabPrefabs = new[] { "PVPSeasonRewardRankTab", "PVPSeasonRewardStreakTab", "PVPSeasonRewardAccureTab" };
                popup.TabRoot = EngineLoop.PlaceholderChild(c.transform, "TabRoot");
                popup.toggles = PvpToggles(c, "Tab", 3, popup, "OnChangeToggle");
                PvpRewardRow(EngineLoop.PlaceholderChild(popup.rewardScroll.transform, "RewardRow").gameObject);
                popup.rewardScroll.TemplatePrefab = popup.rewardScroll.transform.Find("RewardRow").gameObject;
            });

            // The ranking form: a left tab per ranking (national team, local, world, last season, accumulated, guild,
            // survival) and a top tab per weapon (all, then the six bows); its rows.
            EngineLoop.RegisterPrefab(typeof(RankingForm), c =>
            {
                PvpSetField(c, "LeftGlobalTabList", PvpToggles(c, "LeftTab", 7, (MonoBehaviour)c, "ChangeLeftTabToggle").PvpList());
                PvpSetField(c, "TopTabList", PvpToggles(c, "TopTab", 7, (MonoBehaviour)c, "ChangeTobTabToggle").PvpList());
                PvpTemplate<PVPRankingListItem>(PvpField<UIDraggablePanel2>(c, "RankingScroll"), "RankingRow");
                PvpTemplate<GuildRankingListItem_Big>(PvpField<UIDraggablePanel2>(c, "RankingGuildScroll"), "GuildRankingRow");
            });
            // Its tabs choose when clicked, after the toggle has changed (the form turns its top tab back on
            // itself, unnotified); a row's detail button shows that player.
            EngineLoop.RegisterPrefab(typeof(RankingForm), c =>
            {
                foreach (string tabs in new[] { "LeftGlobalTabList", "TopTabList" })
                    foreach (UIToggle tab in PvpField<System.Collections.Generic.List<UIToggle>>(c, tabs))
                    {
                        tab.gameObject.AddComponent<UIButton>().onClick.AddRange(tab.onChange);
                        tab.onChange.Clear();
                    }
                var row = PvpField<UIDraggablePanel2>(c, "RankingScroll").TemplatePrefab.GetComponent<PVPRankingListItem>();
                Wire(row, row.DetailButtonObj.transform, "OnDetailView");
            });

            // The national ranking form: the ranking and reward tabs, its rows.
            EngineLoop.RegisterPrefab(typeof(NationalRankingForm), c =>
            {
                PvpSetField(c, "TopTabList", PvpToggles(c, "TopTab", 2, (MonoBehaviour)c, "ChangeTabToggle").PvpList());
                PvpTemplate<NationalRankingListItem>(PvpField<UIDraggablePanel2>(c, "RankingScroll"), "NationRow");
                // A row's gold, silver and bronze medals (ranks 1 to 3).
                EngineLoop.PlaceholderList(PvpField<UIDraggablePanel2>(c, "RankingScroll").TemplatePrefab.GetComponent<NationalRankingListItem>(), "Sprite_Medals", 3);
                PvpRewardRow(EngineLoop.PlaceholderChild(PvpField<UIDraggablePanel2>(c, "BuffScroll").transform, "RewardRow").gameObject);
                PvpField<UIDraggablePanel2>(c, "BuffScroll").TemplatePrefab = PvpField<UIDraggablePanel2>(c, "BuffScroll").transform.Find("RewardRow").gameObject;
            });

            // The rival ranking popup: its opening tween, when done, asks for the ranking; its rows.
            EngineLoop.RegisterPrefab(typeof(RivalRankingViewPopup), c =>
            {
                var popup = (RivalRankingViewPopup)c;
                EventDelegate.Add(popup.TweenAnimObj.AddComponent<TweenScale>().onFinished, new EventDelegate(popup, "OnFinishTweenPopup"));
                PvpTemplate<PVPRankingListItem>(popup.RankingScroll, "RankingRow");
            });

            // The lobby's rival ranking display: each message on a display item (its art not shipped) whose animation
            // plays the message for a few seconds, by the locale's side.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c => PvpSetField(PvpField<ElectronicDisplayContoller>(c, "_RivalRankingDisplayCtl"),
                "DisplayItem", EngineLoop.Placeholder("ElectronicDisplayItem", typeof(ElectronicDisplayHud))));
            EngineLoop.RegisterPrefab(typeof(ElectronicDisplayHud), c =>
            {
                foreach (string name in new[] { "Animation_ElectronicDisPlay1", "Animation_ElectronicDisPlay2" })
                    ShopAnimation(PvpField<Animation>(c, "Anim").gameObject, name, 4f);
            });

            // The damage root's health panel: its numbers play a clip; the gain-over-time numbers are pooled copies of the panel's labels.
            foreach (string dot in new[] { "TxtMyDotHp", "TxtMyDotShield", "TxtEnemyDotHp", "TxtEnemyDotShield" })
                EngineLoop.RegisterPrefab(dot, typeof(UnityEngine.UI.Text));
            EngineLoop.RegisterPrefab(typeof(HPPanel), c =>
            {
                foreach (UnityEngine.UI.Text label in new[] { ((HPPanel)c).TxtMyHp, ((HPPanel)c).TxtMyDotHp })
                    (label.GetComponent<Animation>() ?? (Animation)EngineLoop.PlaceholderComponent(label.gameObject, typeof(Animation))).clip = new AnimationClip { name = label.name };
            });

            // The arena result form: both sides' panels, its groups of parts, its lobby button.
            EngineLoop.RegisterPrefab(typeof(PVPResultForm), c =>
            {
                var form = (PVPResultForm)c;
                form.myInfo = PvpFilled(c, new BaseResultForm.UserInfo(), "MyInfo");
                form.enemyInfo = PvpFilled(c, new BaseResultForm.UserInfo(), "EnemyInfo");
                form.StarObjs = PvpFilled(c, new PVPResultForm.StarObjColl(), "StarObjs");
                form.NationObjs = PvpFilled(c, new PVPResultForm.NationObjColl(), "NationObjs");
                form.GuildObjs = PvpFilled(c, new PVPResultForm.GuildObjColl(), "GuildObjs");
                form.WinLoseObjs = PvpFilled(c, new PVPResultForm.WinLoseObjColl(), "WinLoseObjs");
                form.BottomObjs = PvpFilled(c, new PVPResultForm.BottomColl(), "BottomObjs");
                EngineLoop.PlaceholderChild(c.transform, "LobbyButton");
                // A won match's cut scenes, the arena box won and the golden arrows earned: each plays on its own and
                // ends by closing itself (its event, OnClose).
                form.FxArenaChestPrefabs = CutScene("Fx_GetArenaBoxCutScene", typeof(GetArenaBoxCutSceen), 1f, "OnClose");
                form.FxGoldenArrowPrefabs = CutScene("Fx_GetGoldenArrowCutScene", typeof(PVPResultForm).Assembly.GetType("GetGoldenArrowCutScene"), 1f, "OnClose");
            });
            // The result's tab for a won or lost arena battle; its animation wrapper plays the tab's animation.
            EngineLoop.RegisterPrefab("PVPWin2", typeof(WinResultInfoTabForPVP));
            EngineLoop.RegisterPrefab("PVPLose2", typeof(LoseResultInfoTabForPVP));
            // The won tab's streak and buff bonuses: each a shown object with its labels.
            EngineLoop.RegisterPrefab(typeof(WinResultInfoTabForPVP), c =>
            {
                var tab = (WinResultInfoTabForPVP)c;
                tab.StreakPiont = PvpFilled(c, new WinResultInfoTab.AniMessageLabel(), "StreakPiont");
                tab.PointBuff = PvpFilled(c, new WinResultInfoTab.AniMessageLabel(), "PointBuff");
                tab.GoldBuff = PvpFilled(c, new WinResultInfoTab.AniMessageLabel(), "GoldBuff");
                tab.ExpBuff = PvpFilled(c, new WinResultInfoTab.AniMessageLabel(), "ExpBuff");
            });
            EngineLoop.RegisterPrefab(typeof(UserResultInfoTab), c =>
            {
                GameObject wrapper = ((UserResultInfoTab)c).animWrapper.gameObject;
                (wrapper.GetComponent<Animation>() ?? (Animation)EngineLoop.PlaceholderComponent(wrapper, typeof(Animation))).clip = new AnimationClip { name = c.name };
            });
            Buttons(typeof(PVPResultForm), "LobbyButton", "OnLobbyButton");
            // The result's steal button (shown when the battle did not end on time) steals from the rival.
            Buttons(typeof(PVPResultForm), "WinLoseObjs/StealButtonObj", "OnSteal");

            // The arena scene's camera (the main camera, with its letter box for the battle's end), under its root.
            EngineLoop.RegisterPrefab(typeof(PvpSceneManager), c =>
            {
                Transform root = EngineLoop.PlaceholderChild(c.transform, "MainCameraRoot");
                EngineLoop.PlaceholderComponent(root.gameObject, typeof(MainCameraRoot));
                GameObject camera = EngineLoop.PlaceholderChild(root, "MainCamera").gameObject;
                camera.tag = "MainCamera";
                foreach (Type part in new[] { typeof(Camera), typeof(MainCamera), typeof(CutSceneCameraController) })
                    EngineLoop.PlaceholderComponent(camera, part);
            });
            // A stage's aim, as the arena's (Scenes.Tutorial.cs): the main camera turns with the device's tilt (its
            // transform modifier takes the tilt camera's turn), and the cross hairs cast on the enemy's layer.
            EngineLoop.RegisterPrefab(typeof(PveSceneManager), c =>
            {
                Transform camera = c.transform.Find("MainCameraRoot/MainCamera");
                if (camera == null || camera.GetComponent<CooperativeTransformModifier>() != null) return;
                Component tilt = EngineLoop.PlaceholderComponent(camera.gameObject, typeof(AccelerometerCamera));
                ((CooperativeTransformModifier)EngineLoop.PlaceholderComponent(camera.gameObject, typeof(CooperativeTransformModifier))).Modifiers.Add((MonoBehaviour)tilt);
                ((CrosshairsPosition)EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(c.transform, "CrosshairsPosition").gameObject, typeof(CrosshairsPosition))).EnemyLayerMask = 1 << (int)Layers.Enemy;
            });
        }

        static System.Collections.Generic.List<T> PvpList<T>(this T[] items)
        {
            return new System.Collections.Generic.List<T>(items);
        }

        /// <summary>A button child of a prefab that calls a handler of the given component when clicked.</summary>
        static void PvpButton(Component owner, string child, MonoBehaviour target, string handler)
        {
            GameObject button = EngineLoop.PlaceholderChild(owner.transform, child).gameObject;
            EventDelegate.Add((button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>()).onClick, new EventDelegate(target, handler));
        }

        /// <summary>Toggles of one group (the first on), each calling the handler when it changes.</summary>
        static UIToggle[] PvpToggles(Component owner, string name, int count, MonoBehaviour target, string handler)
        {
            var toggles = new UIToggle[count];
            for (int i = 0; i < count; i++)
            {
                toggles[i] = EngineLoop.PlaceholderChild(owner.transform, name + i).gameObject.AddComponent<UIToggle>();
                toggles[i].group = (owner.GetType().Name + "/" + name).GetHashCode() | 1;
                toggles[i].startsActive = i == 0;
                EventDelegate.Add(toggles[i].onChange, new EventDelegate(target, handler));
            }
            return toggles;
        }

        /// <summary>A season/rank reward row: four slots, each holding its text, its item card (the small card prefab) and its complete mark.</summary>
        static void PvpRewardRow(GameObject row)
        {
            var item = row.GetComponent<PVPSeasonRewardItem>() ?? row.AddComponent<PVPSeasonRewardItem>();
            var slots = new GameObject[4];
            var labels = new UILabel[4];
            var cards = new ItemCard[4];
            var marks = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                slots[i] = EngineLoop.PlaceholderChild(row.transform, "Slot" + i).gameObject;
                labels[i] = EngineLoop.PlaceholderChild(slots[i].transform, "Desc").gameObject.AddComponent<UILabel>();
                GameObject card = EngineLoop.Placeholder("ItemCardSmall", typeof(ItemCard));
                card.transform.SetParent(slots[i].transform, false);
                cards[i] = card.GetComponent<ItemCard>();
                marks[i] = EngineLoop.PlaceholderChild(slots[i].transform, "Complete").gameObject;
            }
            PvpSetField(item, "slots", slots);
            PvpSetField(item, "descLabels", labels);
            PvpSetField(item, "rewardCards", cards);
            PvpSetField(item, "completeMarks", marks);
        }

        /// <summary>A serialisable class's object and widget fields (and arrays of them, as long as they are made) as blank children of the owner.</summary>
        static T PvpFilled<T>(Component owner, T target, string prefix)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            Transform root = EngineLoop.PlaceholderChild(owner.transform, prefix);
            foreach (System.Reflection.FieldInfo part in typeof(T).GetFields(flags))
            {
                Type type = part.FieldType.IsArray ? part.FieldType.GetElementType() : part.FieldType;
                if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                    continue;
                int count = part.FieldType.IsArray ? (part.GetValue(target) is Array a && a.Length > 0 ? a.Length : 3) : 1;
                Array made = Array.CreateInstance(type, count);
                for (int i = 0; i < count; i++)
                {
                    Transform child = EngineLoop.PlaceholderChild(root, part.Name + (part.FieldType.IsArray ? i.ToString() : ""));
                    made.SetValue(type == typeof(GameObject) ? (object)child.gameObject : EngineLoop.PlaceholderComponent(child.gameObject, type), i);
                }
                part.SetValue(target, part.FieldType.IsArray ? made : made.GetValue(0));
            }
            return target;
        }

        /// <summary>A list field of serialisable structs: each element's object and widget fields are blank children of the owner.</summary>
        static void PvpStructList(Component owner, string field, int count)
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            System.Reflection.FieldInfo f = owner.GetType().GetField(field, flags);
            Type element = f.FieldType.GetGenericArguments()[0];
            var list = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
            for (int i = 0; i < count; i++)
            {
                object item = Activator.CreateInstance(element);
                foreach (System.Reflection.FieldInfo part in element.GetFields(flags))
                {
                    Transform child = EngineLoop.PlaceholderChild(owner.transform, field + i + "_" + part.Name);
                    if (part.FieldType == typeof(GameObject)) part.SetValue(item, child.gameObject);
                    else if (typeof(Component).IsAssignableFrom(part.FieldType)) part.SetValue(item, EngineLoop.PlaceholderComponent(child.gameObject, part.FieldType));
                }
                list.Add(item);
            }
            f.SetValue(owner, list);
        }

        /// <summary>A list's row pattern: a child of the list carrying the row's script.</summary>
        static void PvpTemplate<T>(UIDraggablePanel2 list, string name) where T : Component
        {
            Transform row = EngineLoop.PlaceholderChild(list.transform, name);
            if (row.GetComponent<T>() == null)
                EngineLoop.PlaceholderComponent(row.gameObject, typeof(T));
            list.TemplatePrefab = row.gameObject;
        }

        static T PvpField<T>(Component owner, string field)
        {
            return (T)owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
        }

        static void PvpSetField(Component owner, string field, object value)
        {
            owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(owner, value);
        }
    }
}
