// Prefab content of the raid area's screens: skills, world raids, PvE rooms, survival.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterRaid()
        {
            // The lobby's ways in: the skill button of its menu (the HUD is a script of the main form's
            // prefab), the world raid and adventure buttons; the adventure form's survival button.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                Component hud = c.GetComponent<LobbyHud>() ?? EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                RaidParts.Button(hud, "lobbyMenu/SkillButton", "OnShowSkill");
                RaidParts.Button(c, "RaidBattleButton", "OnRaidBattle");
                RaidParts.Button(c, "AdventureButton", "ClickAdventure");
            });
            EngineLoop.RegisterPrefab(typeof(AdventureForm), c => RaidParts.Button(c, "SurvivalButton", "ClickSurvival"));

            // The survival form: its players list's row, the buttons to the gear, skills, rewards and the start.
            EngineLoop.RegisterPrefab(typeof(SurvivalForm), c =>
            {
                EngineLoop.PlaceholderComponent(((UIDraggablePanel2)RaidParts.Field(c, "scroll_Member")).TemplatePrefab, typeof(SurvivalMemberListItem));
                RaidParts.Button(c, "InventoryButton", "Click_Inventory");
                RaidParts.Button(c, "SkillButton", "Click_Skill");
                RaidParts.Button(c, "RewardButton", "Click_Reward");
                RaidParts.Button(c, "StartButton", "Click_Start");
            });

            // The survival rewards: a toggle for each kind (the first, points, on), the point rewards'
            // tab with its buy button for the other rewards, the rewards' list rows.
            EngineLoop.RegisterPrefab(typeof(SurvivalRewardPopup), c =>
            {
                EngineLoop.PlaceholderList(c, "arr_Toggle", 4);
                EngineLoop.PlaceholderList(c, "arr_ToggleLabel", 4);
                var toggles = (UIToggle[])RaidParts.Field(c, "arr_Toggle");
                toggles[0].startsActive = true;
                foreach (UIToggle toggle in toggles)
                {
                    toggle.group = 77;
                    EventDelegate.Add(toggle.onChange, new EventDelegate((MonoBehaviour)c, "OnChangeToggle"));
                }
                var points = EngineLoop.PlaceholderComponent((GameObject)RaidParts.Field(c, "obj_PointReward"), typeof(Survival_RewardPointTab));
                points.GetType().GetField("parentForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(points, c);
                RaidParts.Button(points, "BuyAlterButton", "OnBuyAlter");
                EngineLoop.PlaceholderComponent(((UIDraggablePanel2)RaidParts.Field(c, "scroll_View1")).TemplatePrefab, typeof(SurvivalRewardListItem));
                EngineLoop.PlaceholderComponent(((UIDraggablePanel2)RaidParts.Field(c, "scroll_View2")).TemplatePrefab, typeof(SurvivalRewardRenewalListItem));
                RaidParts.Button(c, "CloseButton", "OnClose");
            });

            // The survival match's scene view (as the PvP match's).
            EngineLoop.RegisterPrefab("SurvivalMatch", typeof(MatchSceneView));
            // The survival part of the inventory form (which the items area makes it belong to): its list
            // of gear sets (the own gear, then each set to rent), each row with its buy and equip buttons.
            EngineLoop.RegisterPrefab(typeof(InventoryForm), c =>
            {
                var survival = (Component)RaidParts.Field(c, "_survivalInven");
                if (survival == null) return;
                var row = EngineLoop.PlaceholderComponent(((UIDraggablePanel2)RaidParts.Field(survival, "_scroll")).TemplatePrefab, typeof(SurvivalInventoryListItem));
                RaidParts.Button(row, "obj_BuyButton", "Click_Buy");
                RaidParts.Button(row, "obj_OffButton", "Click_Equip");
            });

            // The skill form: two tabs and three page buttons (clicks go to their listeners), the two
            // equipped skill slots, the reset button; its list's row holds three places for skills,
            // each skill a list item that opens the skill's detail.
            EngineLoop.RegisterPrefab(typeof(SkillStatForm), c =>
            {
                EngineLoop.PlaceholderList(c, "TabInfoList", 2);
                RaidParts.StructList(c, "PageInfoList", 3);
                RaidParts.StructList(c, "SkillInfoList", 2);
                int n = 0;
                foreach (object tab in (IList)RaidParts.Field(c, "TabInfoList"))
                {
                    // Each tab's parts under its own object (Tab0, Tab1).
                    Transform holder = EngineLoop.PlaceholderChild(c.transform, "Tab" + n++);
                    foreach (string part in new[] { "Title", "Count", "TabObj", "OnObj", "OffObj" })
                    {
                        object o = RaidParts.Field(tab, part);
                        (o is GameObject ? ((GameObject)o).transform : ((Component)o).transform).SetParent(holder, false);
                    }
                    RaidParts.Listener((GameObject)RaidParts.Field(tab, "TabObj"));
                }
                foreach (object page in (IList)RaidParts.Field(c, "PageInfoList")) RaidParts.Listener((GameObject)RaidParts.Field(page, "Button"));
                GameObject row = ((UIDraggablePanel2)RaidParts.Field(c, "Scrollview")).TemplatePrefab;
                var places = (SkillDisplayListItem)EngineLoop.PlaceholderComponent(row, typeof(SkillDisplayListItem));
                EngineLoop.PlaceholderList(places, "TransList", 3);
                var item = (PassiveSkillListItem)EngineLoop.PlaceholderComponent((GameObject)RaidParts.Field(places, "Prefabs"), typeof(PassiveSkillListItem));
                foreach (string part in new[] { "EquipInfo", "UnEquipInfo", "SkillTree_On", "SkillTree_Off" }) RaidParts.Struct(item, part);
                RaidParts.Button(item, "EnchantButton", "OnEnchant");
                RaidParts.Button(c, "ResetButton", "OnReset");
                RaidParts.Button(c, "Skill01", "OnClickSkill01");
                RaidParts.Button(c, "Skill02", "OnClickSkill02");
            });
            // An equipped skill's slot: its number is shown on its icon (hidden with it when the slot is empty).
            EngineLoop.RegisterPrefab(typeof(SkillStatForm), c =>
            {
                foreach (object slot in (IList)RaidParts.Field(c, "SkillInfoList"))
                    ((UILabel)RaidParts.Field(slot, "Num")).transform.SetParent(((UITexture)RaidParts.Field(slot, "Texture")).transform, false);
            });
            // The equip popup: its two places (the skill form's, the battle ready's); a block per skill tab of
            // the skills that can be equipped, three a line, each skill tapped to equip it.
            EngineLoop.RegisterPrefab(typeof(BattleReadySettingPopup), c =>
            {
                EngineLoop.PlaceholderList(c, "PosList", 2);
                var group = (BattleSkillGroupListItem)EngineLoop.PlaceholderComponent((GameObject)RaidParts.Field(c, "Prefabs"), typeof(BattleSkillGroupListItem));
                ((UIGrid)RaidParts.Field(group, "Grid")).maxPerLine = 3;
                var skill = EngineLoop.PlaceholderComponent((GameObject)RaidParts.Field(group, "Prefabs"), typeof(BattleSkillSettingListItem));
                RaidParts.Button(skill, "EquipButton", "OnEquip");
                RaidParts.Button(c, "CloseButton", "OnClose");
            });
            // The skill's detail: the equip and plain icon layouts, the three level rows (before, now, next), the buttons.
            EngineLoop.RegisterPrefab(typeof(SkillDetailPopup), c =>
            {
                RaidParts.Struct(c, "EquipInfo");
                RaidParts.Struct(c, "UnEquipInfo");
                RaidParts.StructList(c, "SkillValueInfoList", 3);
                EngineLoop.PlaceholderList(c, "ActionObjList", 3);
                RaidParts.Button(c, "UpButton", "LevelUp");
                RaidParts.Button(c, "DownButton", "LevelDown");
                RaidParts.Button(c, "SaveButton", "Save");
                RaidParts.Button(c, "CloseButton", "OnClose");
            });
            // The world raid form: its lists' rows (a raid, a reward), the recommended and own attack and
            // life labels (recommended, own, difference), the start, code raid and mode buttons.
            EngineLoop.RegisterPrefab(typeof(WorldRaidReadyForm), c =>
            {
                RaidParts.Button(EngineLoop.PlaceholderComponent(((UIDraggablePanel2)RaidParts.Field(c, "_RaidScrollView")).TemplatePrefab, typeof(WorldRaidListItem2)), "EnterButton", "ClickEnter");
                EngineLoop.PlaceholderComponent(((UIDraggablePanel2)RaidParts.Field(c, "_RewardScrollView")).TemplatePrefab, typeof(ArenaChest));
                EngineLoop.PlaceholderList(c, "_atk", 3);
                EngineLoop.PlaceholderList(c, "_live", 3);
                RaidParts.Button(c, "_BattleStart", "OnReady");
                RaidParts.Button(c, "CodeRaidButton", "ClickCodeRaid");
                RaidParts.Button(c, "NormalButton", "ClickMode1");
                RaidParts.Button(c, "HeroicButton", "ClickMode2");
            });
            EngineLoop.RegisterPrefab(typeof(RaidSearchPopup), c =>
            {
                if (c is RaidSearchPopup2)
                {
                    EngineLoop.PlaceholderList(c, "PartyUserInfos", 4);
                    RaidParts.Button(c, "ContainerJustCancel/CancelButton", "ClickCancelCode");
                    RaidParts.Button(c, "ContainerCancelOrStart/CancelButton", "ClickCancelCode");
                    RaidParts.Button(c, "ContainerCancelOrStart/StartButton", "OnClickStart");
                }
                else
                    RaidParts.Button(c, "CancelButton", "ClickCancel");
            });
            // The code raid: make a code or enter one; the code's popup closes back to it.
            EngineLoop.RegisterPrefab(typeof(CodeGenPopup), c => { RaidParts.Button(c, "GenerateButton", "GenerateCode"); RaidParts.Button(c, "InputButton", "InputCode"); });
            EngineLoop.RegisterPrefab(typeof(CodeRequestPopup), c => RaidParts.Button(c, "CloseButton", "OnClose"));
            EngineLoop.RegisterPrefab(typeof(Popup_LabelMessageInput), c => RaidParts.Button(c, "OkButton", "OnOk"));
            // The label popup's price button (the yes/no row is the lobby area's).
            EngineLoop.RegisterPrefab(typeof(Popup_LabelOnlyPopup), c => RaidParts.Button(c, ((GameObject)RaidParts.Field(c, "PriceButton")).name, "Click_ButtonPrice"));

            // The party popup: a toggle for each kind of party (random, friends, guild, alone), the enter button.
            EngineLoop.RegisterPrefab(typeof(PVEPartyPopUp), c =>
            {
                var kinds = new[] { ("RandomToggle", "OnRandomParty"), ("FriendToggle", "OnFriend"), ("GuildToggle", "OnGuildFriend"), ("SingleToggle", "OnSingle") };
                var toggles = new UIToggle[kinds.Length];
                for (int i = 0; i < kinds.Length; i++)
                {
                    toggles[i] = EngineLoop.PlaceholderChild(c.transform, kinds[i].Item1).gameObject.AddComponent<UIToggle>();
                    EventDelegate.Add(toggles[i].onChange, new EventDelegate((MonoBehaviour)c, kinds[i].Item2));
                }
                ((PVEPartyPopUp)c).CheckToggle = toggles;
                RaidParts.Button(c, "EnterButton", "OnEnter");
                RaidParts.Button(c, "CloseButton", "OnNextPlay");
            });
            // The party room: four players' name and level labels, the keeper's start button, the leave button.
            EngineLoop.RegisterPrefab(typeof(PVEMatchingRoom), c =>
            {
                EngineLoop.PlaceholderList(c, "PlayerName", 4);
                EngineLoop.PlaceholderList(c, "PlayerLv", 4);
                RaidParts.Button(c, "StartButton", "EntryBattle");
                RaidParts.Button(c, "CancleButton", "Exit");
            });
            // The raids' bosses (l_Monster of l_Raid): monsters as the stage's (Scenes.Battle.cs).
            foreach (string boss in new[] { "goblin_king", "stone_giant", "fire_drake" })
                EngineLoop.RegisterPrefab(boss, typeof(TheMonster));
            // The raid's field (BattleField_PvE_D): the boss stands (no mover); the players ride in four slots before it, side
            // by side at a rider's head height, each facing the boss's body.
            EngineLoop.RegisterPrefab(typeof(BattleField), c =>
            {
                if (c.name != "BattleField_PvE_D") return;
                var field = (BattleField)c;
                foreach (EnemyMove mover in field.EnemyAgent.GetComponents<EnemyMove>())
                    UnityEngine.Object.DestroyImmediate(mover, true);
                field.MultiSlotHolder = EngineLoop.PlaceholderChild(c.transform, "MultiSlotHolder").gameObject;
                field.DefaultSlotPosition = Enumerable.Range(0, 4).Select(i => new Vector3((i - 1.5f) * 0.6f, 1.7f, -12f)).ToArray();
            });
            // The raid's bar of the other players: three places (AllyPlayer01-03), each with its position.
            EngineLoop.RegisterPrefab(typeof(UIAllyPlayerHPBarContainer), c =>
            {
                for (int i = 1; i <= 3; i++) EngineLoop.PlaceholderChild(c.transform, "AllyPlayer0" + i);
                EngineLoop.PlaceholderList(c, "allyPlayerPos", 3);
            });
            // The raid's opening (character.assetbundle PvE_Boss_BattleStart): a cut scene without animations of its own.
            EngineLoop.RegisterPrefab("PvE_Boss_BattleStart", typeof(CutSceneSystem));
            // The raid's result: a row for each of the four players, the lobby and replay buttons; its won and lost tabs.
            EngineLoop.RegisterPrefab(typeof(PVEBossResultForm), c =>
            {
                EngineLoop.PlaceholderList(c, "playerList", 4);
                // The list's entrance animation (art not shipped: a blank clip).
                GameObject list = ((PVEBossResultForm)c).listAnimation.gameObject;
                (list.GetComponent<Animation>() ?? (Animation)EngineLoop.PlaceholderComponent(list, typeof(Animation))).clip = new AnimationClip { name = list.name };
                RaidParts.Button(c, "LobbyButton", "OnBattleLobbyButton");
                RaidParts.Button(c, "ReplayButton", "OnReplayButton");
                // The won raid's reward box: its cut scene is an effect prefab (the box and its name) whose animation
                // plays on its own and ends by closing it (its event, OnClose).
                ((PVEBossResultForm)c).FxPrefabs = CutScene("Fx_GetArenaBoxCutScene", typeof(GetArenaBoxCutSceen), 1f, "OnClose");
            });
            EngineLoop.RegisterPrefab("RaidWin2", typeof(WinResultInfoTabForRaid));
            EngineLoop.RegisterPrefab("RaidLose2", typeof(UserResultInfoTab));
            // The survival match's room: each side's panel (its labels, two skill slots, health and shield).
            EngineLoop.RegisterPrefab(typeof(SurvivalMatchingRoomForm), c =>
            {
                foreach (string side in new[] { "myInfo", "enemyInfo" })
                    RaidParts.Struct(c, side, 2);
            });
            // The survival loading screen shows the match's room too (its own copy).
            EngineLoop.RegisterPrefab(typeof(LoadingViewer), c =>
            {
                var room = ((LoadingViewer)c).matchingRoomForm;
                if (room == null) return;
                foreach (string side in new[] { "myInfo", "enemyInfo" })
                    RaidParts.Struct(room, side, 2);
            });
            // The survival battle's result: the player's panels, the end tab (its three medals), the exit, next and
            // ranking buttons in its bottom; each kind of result's tab (won, lost, escaped, the rival escaped, time out,
            // the match's time out) with its three choice places.
            EngineLoop.RegisterPrefab(typeof(SurvivalResultForm), c =>
            {
                var form = (SurvivalResultForm)c;
                RaidParts.Struct(c, "myInfo");
                RaidParts.Struct(c, "mySurvivalInfo");
                EngineLoop.PlaceholderList(form.survivalEndTab, "sprite_Medal", 3);
                RaidParts.Button(c, "bottomObj/ExitButton", "OnExitButton");
                RaidParts.Button(c, "bottomObj/NextButton", "OnNextButton");
                RaidParts.Button(c, "bottomObj/RankingButton", "OnRankingPopupButton");
            });
            foreach (var tab in new[] { ("SurvivalPVPWin2", typeof(SurvivalWinResultInfoTab)), ("SurvivalPVPLose2", typeof(SurvivalLoseResultInfoTab)),
                ("SurvivalPVPMyEscapeSuccess", typeof(SurvivalRunawayResultInfoTab)), ("SurvivalPVPEnemyEscape", typeof(SurvivalEnemyRunwayInfoTab)),
                ("SurvivalPVPTimeOut", typeof(SurvivalTimeOutResultInfoTab)), ("SurvivalPVPMatchTimeOut", typeof(SurvivalMatchTimeoutInfoTab)) })
                EngineLoop.RegisterPrefab(tab.Item1, tab.Item2);
            EngineLoop.RegisterPrefab(typeof(SurvivalResultUserInfoTab), c => EngineLoop.PlaceholderList(c, "tran_Buttons", 3));
            // The match's places (shown after a final result) close with their close button.
            EngineLoop.RegisterPrefab(typeof(SurvivalRankPopup), c => RaidParts.Button(c, "CloseButton", "OnClose"));
            // The survival battle scene's camera, as the arena's (the main camera with its letter box for the battle's end).
            EngineLoop.RegisterPrefab(typeof(SurvivalSceneManager), c =>
            {
                Transform root = EngineLoop.PlaceholderChild(c.transform, "MainCameraRoot");
                EngineLoop.PlaceholderComponent(root.gameObject, typeof(MainCameraRoot));
                GameObject camera = EngineLoop.PlaceholderChild(root, "MainCamera").gameObject;
                camera.tag = "MainCamera";
                foreach (Type part in new[] { typeof(Camera), typeof(MainCamera), typeof(CutSceneCameraController) })
                    EngineLoop.PlaceholderComponent(camera, part);
            });
            // A skeleton's animator states carry the game's MecanimBehaviour, which tells its AnimationSystem of each
            // state's enter and end (the survival's matched view waits for the rider's "Ride" to end).
            EngineLoop.RegisterPrefab(typeof(PlayerCostume), c =>
            {
                var animator = c.GetComponent<Animator>();
                if (animator != null && animator.runtimeAnimatorController != null)
                    EngineLoop.PlaceholderStateBehaviour(animator.runtimeAnimatorController, typeof(MecanimBehaviour));
            });
            // The battle clock's last-minute label pulses (its alpha and scale tweens); a raid's clock starts in its last minute.
            EngineLoop.RegisterPrefab(typeof(BattleSceneUI), c =>
            {
                GameObject caution = ((BattleSceneUI)c).BattleTimer.m_CautionTimerText.gameObject;
                foreach (Type tween in new[] { typeof(TweenAlpha), typeof(TweenScale) })
                    if (caution.GetComponent(tween) == null) caution.AddComponent(tween);
            });
            EngineLoop.RegisterPrefab(typeof(SkillPointBuyPopup), c => { RaidParts.Button(c, "BuyButton", "OnBuy"); RaidParts.Button(c, "CloseButton", "OnClose"); });
            EngineLoop.RegisterPrefab(typeof(SkillPointResetPopup), c => { RaidParts.Button(c, "ResetButton", "OnReset"); RaidParts.Button(c, "CloseButton", "OnClose"); });
            RegisterRaidFight();
        }

        /// <summary>The helpers of this file's prefab content (in their own class, apart from the other areas').</summary>
        static class RaidParts
        {
            internal static object Field(object owner, string name)
            {
                return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
            }

            /// <summary>Clicks on the object reach its UIEventListener (the form binds its handler and parameter).</summary>
            internal static void Listener(GameObject go)
            {
                if (go.GetComponent<UIEventListener>() == null) go.AddComponent<UIEventListener>();
            }

            /// <summary>A serialised struct field of a prefab's component, its object references blank children named after them.</summary>
            internal static void Struct(Component c, string field)
            {
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                f.SetValue(c, BlankStruct(c, f.FieldType, field));
            }

            /// <summary>A serialised struct whose arrays of objects hold `count` blank children each.</summary>
            internal static void Struct(Component c, string field, int count)
            {
                Struct(c, field);
                object value = Field(c, field);
                Transform holder = c.transform.Find(field);
                foreach (FieldInfo part in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(p => p.FieldType.IsArray))
                {
                    Type element = part.FieldType.GetElementType();
                    Array items = Array.CreateInstance(element, count);
                    for (int i = 0; i < count; i++)
                    {
                        GameObject child = EngineLoop.PlaceholderChild(holder, part.Name + i).gameObject;
                        items.SetValue(element == typeof(GameObject) ? (object)child : EngineLoop.PlaceholderComponent(child, element), i);
                    }
                    part.SetValue(value, items);
                }
            }

            /// <summary>A list of serialised structs of a prefab's component, count elements.</summary>
            internal static void StructList(Component c, string field, int count)
            {
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var list = (IList)Activator.CreateInstance(f.FieldType);
                for (int i = 0; i < count; i++)
                    list.Add(BlankStruct(c, f.FieldType.GetGenericArguments()[0], field + i));
                f.SetValue(c, list);
            }

            internal static object BlankStruct(Component c, Type type, string name)
            {
                object value = Activator.CreateInstance(type);
                Transform holder = EngineLoop.PlaceholderChild(c.transform, name);
                foreach (FieldInfo part in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (part.FieldType == typeof(GameObject))
                        part.SetValue(value, EngineLoop.PlaceholderChild(holder, part.Name).gameObject);
                    else if (typeof(Component).IsAssignableFrom(part.FieldType))
                        part.SetValue(value, EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(holder, part.Name).gameObject, part.FieldType));
                }
                return value;
            }

            /// <summary>A button made as a child of the prefab (its parents too, where missing), calling the handler of the prefab's component.</summary>
            internal static GameObject Button(Component c, string path, string handler)
            {
                Transform t = c.transform;
                foreach (string part in path.Split('/'))
                    t = t.Find(part) ?? EngineLoop.PlaceholderChild(t, part);
                GameObject button = t.gameObject;
                UIButton ui = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
                // Once: another area may wire the same shared prefab's button.
                if (!ui.onClick.Any(d => d.target == c && d.methodName == handler))
                    EventDelegate.Add(ui.onClick, new EventDelegate((MonoBehaviour)c, handler));
                return button;
            }
        }
    }
}
