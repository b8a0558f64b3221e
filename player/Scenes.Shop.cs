// The shop area's prefab content: the shop form (tabs, product lists and their rows), the buy, charge and gacha popups, attendance, quests, achievements and events.
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterShop()
        {
            // The shop form: its lists belong to it; four tab buttons (each clicked through its
            // listener), the rows of the lists are the row prefabs.
            EngineLoop.RegisterPrefab(typeof(ShopForm2), c =>
            {
                var form = (ShopForm2)c;
                ShopListTab2 normal = ShopField<ShopListTab2>(form, "ShopListTab");
                ShopListDaily daily = ShopField<ShopListDaily>(form, "DailyTab");
                ShopOwnedBy(normal, "Parent", form);
                ShopOwnedBy(daily, "Parent", form);
                EngineLoop.PlaceholderList(form, "TabList", 4);
                int index = 0;
                foreach (ShopForm2.TabInfo tab in ShopField<System.Collections.Generic.List<ShopForm2.TabInfo>>(form, "TabList"))
                {
                    tab.TabObj.name = "Tab" + index++;
                    tab.TabObj.AddComponent<UIEventListener>();
                    tab.SelectObj.transform.SetParent(tab.TabObj.transform, false);
                    tab.NewObj.transform.SetParent(tab.TabObj.transform, false);
                    tab.Title.transform.SetParent(tab.TabObj.transform, false);
                }
                ShopRows(ShopField<UIDraggablePanel2>(normal, "NormalScroll"), typeof(ShopListItem));
                ShopRows(ShopField<UIDraggablePanel2>(daily, "_dailyScrollView"), typeof(ShopDailyItem));
            });
            // The lobby's menu (LobbyHud on the lobby's main form): the shop, attendance, quest, achievement and event buttons.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                LobbyHud hud = c.GetComponent<LobbyHud>() ?? (LobbyHud)EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                ShopButtons(hud, "StoreButton", "OnShowStore", "AttendanceButton", "OnShowAttendance_Daily", "QuestButton", "OnShowQuest",
                    "AchievementButton", "OnShowAchievement", "EventButton", "OnEventPopup");
            });
            // The top bar's goods: the gold and goldbar "+" buttons open their shop tabs.
            EngineLoop.RegisterPrefab(typeof(LobbyTopHud), c => ShopButtons(c, "GoldShopButton", "GoldCoinShopOpen", "GoldbarShopButton", "GoldBarShopOpen"));
            // A row's parts kept in structs (price, sale and label buttons, event ribbon, time): an object each, with its parts.
            EngineLoop.RegisterPrefab(typeof(BaseShopListItem), c =>
            {
                foreach (string part in new[] { "EventInfo", "PriceBtnInfo", "LabelBtnInfo", "SaleBtnInfo", "TimeInfo" })
                    ShopStructParts(c, part);
            });
            // A row's buy button (and the bought-out one does nothing).
            Buttons(typeof(ShopListItem), "ButtonPossible", "OnBuy");
            EngineLoop.RegisterPrefab(typeof(ShopDailyItem), c => ShopButtons(c, "BuyButton", "OnBuy"));
            // The buy popup: price, free and store buttons buy; the close button closes.
            EngineLoop.RegisterPrefab(typeof(ShopItemBuyPopup), c => EngineLoop.PlaceholderChild(c.transform, "CloseButton"));
            Buttons(typeof(ShopItemBuyPopup), "PriceButton", "OnBuy", "FreeButton", "OnBuy", "IapButton", "OnBuy", "CloseButton", "OnCloseButton");
            // The charge popup ("not enough"): its goods icon has an alpha map (a GameUITexture); OK, go to the shop, close.
            EngineLoop.RegisterPrefab(typeof(Popup_IconLabelPopup), c =>
            {
                var f = typeof(Popup_IconLabelPopup).GetField("_IconTexture", ShopFlags);
                var blank = (UITexture)f.GetValue(c);
                GameObject icon = blank.gameObject;
                UnityEngine.Object.DestroyImmediate(blank, true);
                f.SetValue(c, EngineLoop.PlaceholderComponent(icon, typeof(GameUITexture)));
            });
            Buttons(typeof(Popup_IconLabelPopup), "_OkButton", "OnOkFunc", "_ChargeButton", "OnOkFunc", "_CloseButton", "OnClose");
            // The gacha result: its cut scene is an effect prefab with the box and its animation.
            EngineLoop.RegisterPrefab(typeof(ShopGatchyaPopup), c =>
            {
                typeof(ShopGatchyaPopup).GetField("FxPrefabs", ShopFlags).SetValue(c, CutScene("Fx_GachaCutScene", typeof(ShopGachaCutSceen), 1f));
            });
            Buttons(typeof(ShopGatchyaPopup), "OkButtonObj", "OnCustomClose", "RetryButtonObj", "OnReBuy", "SkipBtnObj", "OnSkip");
            // Its card reveal (a tap on it shows the next card: the card's place, the red and white
            // effects, the "next" label; the card itself is made from the pool) and its two result
            // layouts (up to 5 cards in one row, more in two rows), whose rows are prize cards.
            EngineLoop.RegisterPrefab(typeof(ShopGatchyaPopup), c =>
            {
                var effectField = typeof(ShopGatchyaPopup).GetField("CardEffect", ShopFlags);
                object effect = effectField.GetValue(c);
                Transform reveal = EngineLoop.PlaceholderChild(c.transform, "CardEffect");
                ShopAnimation(reveal.gameObject, "Fx_GachaCard", 0.5f);
                effect.GetType().GetField("animation").SetValue(effect, reveal.GetComponent<Animation>());
                foreach (string part in new[] { "pos", "redFx", "whiteFx" })
                {
                    Transform t = EngineLoop.PlaceholderChild(reveal, part);
                    effect.GetType().GetField(part).SetValue(effect, part == "pos" ? (object)t : t.gameObject);
                }
                effect.GetType().GetField("nextLabel").SetValue(effect, Child<UILabel>(reveal, "nextLabel"));
                effectField.SetValue(c, effect);
                // The retry button's goods icon has an alpha map (a GameUITexture).
                var iconField = typeof(ShopGatchyaPopup).GetField("RetryIconTexture", ShopFlags);
                GameObject icon = ((UITexture)iconField.GetValue(c)).gameObject;
                UnityEngine.Object.DestroyImmediate(icon.GetComponent<UITexture>(), true);
                iconField.SetValue(c, EngineLoop.PlaceholderComponent(icon, typeof(GameUITexture)));
                EventDelegate.Add(reveal.gameObject.AddComponent<UIButton>().onClick, new EventDelegate((MonoBehaviour)c, "OnNext"));
                foreach (var layout in new[] { ("SingleResult", 1), ("ManyResult", 2) })
                {
                    object contents = ShopField<object>(c, layout.Item1);
                    Transform parent = EngineLoop.PlaceholderChild(c.transform, layout.Item1);
                    contents.GetType().GetField("Parent").SetValue(contents, parent.gameObject);
                    for (int row = 1; row <= layout.Item2; row++)
                    {
                        var list = (UIDraggablePanel2)EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(parent, "CardScroll0" + row).gameObject, typeof(UIDraggablePanel2));
                        ShopRows(list, typeof(ShopGatchyaListItem));
                        contents.GetType().GetField("CardScroll0" + row).SetValue(contents, list);
                    }
                }
            });

            // The month attendance board: 28 day cells (a place and a day label each), its day card
            // prefab (its stamp animations), its close button.
            EngineLoop.RegisterPrefab(typeof(AttendancePopup_Month), c =>
            {
                var days = typeof(AttendancePopup_Month).GetField("DayInfoList", ShopFlags);
                Type day = days.FieldType.GetGenericArguments()[0];
                var list = (System.Collections.IList)Activator.CreateInstance(days.FieldType);
                for (int i = 0; i < 28; i++)
                {
                    object cell = Activator.CreateInstance(day);
                    Transform pos = EngineLoop.PlaceholderChild(c.transform, "Day" + (i + 1));
                    day.GetField("pos").SetValue(cell, pos);
                    day.GetField("dayLabel").SetValue(cell, EngineLoop.PlaceholderChild(pos, "DayLabel").gameObject.AddComponent<UILabel>());
                    list.Add(cell);
                }
                days.SetValue(c, list);
                typeof(AttendancePopup_Month).GetField("DayPrefab", ShopFlags).SetValue(c, EngineLoop.Placeholder("AttendanceMonthItem", typeof(AttendanceMonthItem)));
                ShopButtons(c, "CloseButton", "OnClose");
            });
            EngineLoop.RegisterPrefab(typeof(AttendanceMonthItem), c =>
            {
                ShopStructParts(c, "AttenItemInfo");
                foreach (string stamp in new[] { "AttenItemInfo/CompleteAni", "AttenItemInfo/CompleteAniBig" })
                    ShopAnimation(c.transform.Find(stamp).gameObject, "Fx_AttendanceStamp", 0.5f);
            });

            // The quest popup: group rows on the left, quest rows on the right (each selects on a
            // click), the done stamp's animation, the link and close buttons.
            EngineLoop.RegisterPrefab(typeof(QuestPopup), c =>
            {
                ShopRows(ShopField<UIDraggablePanel2>(c, "LeftScrollView"), typeof(QuestListItem_Left));
                ShopRows(ShopField<UIDraggablePanel2>(c, "RightScrollView"), typeof(QuestListItem_Right));
                ShopAnimation(ShopField<AnimationWrapper>(c, "StampAni").gameObject, "Fx_QuestStamp", 0.5f);
                ShopButtons(c, "LinkButton_On", "OnLinkButton", "CloseButton", "OnClose");
            });
            EngineLoop.RegisterPrefab(typeof(QuestListItem_Left), c => ShopButtons(c, "Button", "ClickItem"));
            EngineLoop.RegisterPrefab(typeof(QuestListItem_Right), c => ShopButtons(c, "Button", "ClickItem"));

            // The challenge form: the daily and the accrued achievements' tabs (made from their
            // prefabs), chosen by their toggles; each tab lists its rows, each row's receive button
            // claims the reward.
            EngineLoop.RegisterPrefab(typeof(ChallengeForm), c =>
            {
                var form = (ChallengeForm)c;
                form.TabPrefabs = new[] { "ChallengeDailyTab", "ChallengeAchievementTab" };
                form.toggles = new[] { "DailyToggle", "AchievementToggle" }.Select(name =>
                {
                    var toggle = EngineLoop.PlaceholderChild(c.transform, name).gameObject.AddComponent<UIToggle>();
                    toggle.group = 41;
                    EventDelegate.Add(toggle.onChange, new EventDelegate(form, "OnChangeToggle"));
                    return toggle;
                }).ToArray();
                form.toggles[0].startsActive = true;
            });
            EngineLoop.RegisterPrefab(typeof(ChallengeAchievementTab), c => ShopRows(((ChallengeAchievementTab)c).scrollContent, typeof(AchievementItem)));
            EngineLoop.RegisterPrefab(typeof(ChallengeDailyTab), c => ShopRows(((ChallengeDailyTab)c).scrollContent, typeof(DailyListItem)));
            Buttons(typeof(AchievementItem), "receiveButton", "ReceiveReward");
            Buttons(typeof(DailyListItem), "receiveButton", "ReceiveReward");

            // The event popup: its tabs (one row each, clicked through its listener), the event
            // module under the module place; the attendance module's day rows, each with its
            // receive button.
            EngineLoop.RegisterPrefab(typeof(EventModulePopup), c =>
            {
                ShopRows(ShopField<UIDraggablePanel2>(c, "_scroll"), typeof(EventTabItem));
                ShopButtons(c, "CloseButton", "OnClose");
            });
            EngineLoop.RegisterPrefab(typeof(EventModule_Attendance), c =>
                ShopRows(ShopField<UIDraggablePanel2>(c, "scroll_RewardItem"), typeof(EventChestItem)));
            Buttons(typeof(EventChestItem), "obj_OnBtn", "Click_Receive");
            // The event gacha module: three draw buttons in each of its states' panels (to draw, drawn, ended).
            EngineLoop.RegisterPrefab(typeof(EventModule_Gacha), c =>
            {
                foreach (var state in new[] { ("list_OffItem", "obj_OffGacha"), ("list_OnItem", "obj_OnGacha"), ("list_EndItem", "obj_EndGacha") })
                {
                    EngineLoop.PlaceholderList(c, state.Item1, 3);
                    Transform panel = ShopField<GameObject>(c, state.Item2).transform;
                    foreach (Event_GachaItem item in ShopField<System.Collections.Generic.List<Event_GachaItem>>(c, state.Item1))
                    {
                        item.transform.SetParent(panel, false);
                        ShopButtons(item, "Button", "Click_EventRequest");
                    }
                }
            });
            // The lobby's hot-time button (shown while buffs run) opens the hot-time popup, which lists them.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                LobbyHud hud = c.GetComponent<LobbyHud>() ?? (LobbyHud)EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                var button = ShopField<GameObject>(c, "_hotBuffButton");
                EventDelegate.Add((button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>()).onClick, new EventDelegate(hud, "OnShowHotTimeBuffPopup"));
            });
            EngineLoop.RegisterPrefab(typeof(HotTimePopup), c =>
            {
                ShopRows(ShopField<UIDraggablePanel2>(c, "_scroll"), typeof(HotTimeListItem));
                ShopButtons(c, "CloseButton", "OnClose");
            });
        }

        /// <summary>An effect's animation: one clip of the given length, played when asked (not on its own).</summary>
        static void ShopAnimation(GameObject g, string clipName, float seconds)
        {
            var clip = new AnimationClip { name = clipName };
            clip.SetCurve("", typeof(Transform), "localScale.x", new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(seconds, 1f)));
            Animation animation = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
            animation.AddClip(clip, clipName);
            animation.clip = clip;
            animation.playAutomatically = false;
        }

        /// <summary>Buttons (new children of the component's object) that call the component's handlers.</summary>
        static void ShopButtons(Component target, params string[] childAndHandler)
        {
            for (int i = 0; i < childAndHandler.Length; i += 2)
            {
                Transform t = target.transform.Find(childAndHandler[i]) ?? EngineLoop.PlaceholderChild(target.transform, childAndHandler[i]);
                EventDelegate.Add((t.GetComponent<UIButton>() ?? t.gameObject.AddComponent<UIButton>()).onClick, new EventDelegate((MonoBehaviour)target, childAndHandler[i + 1]));
            }
        }

        /// <summary>
        /// A struct field of a prefab's script whose parts are objects: an object named like the
        /// field (its GameObject part, if any, is that object), the other parts its children.
        /// </summary>
        static void ShopStructParts(Component owner, string field)
        {
            System.Reflection.FieldInfo f = null;
            for (Type t = owner.GetType(); t != null && f == null; t = t.BaseType)
                f = t.GetField(field, ShopFlags | System.Reflection.BindingFlags.DeclaredOnly);
            if (f == null) return;
            object value = f.GetValue(owner);
            Transform holder = owner.transform.Find(field) ?? EngineLoop.PlaceholderChild(owner.transform, field);
            bool objectTaken = false;
            foreach (var part in f.FieldType.GetFields(ShopFlags))
            {
                if (part.FieldType == typeof(GameObject) && !objectTaken) { part.SetValue(value, holder.gameObject); objectTaken = true; }
                else if (part.FieldType == typeof(GameObject)) part.SetValue(value, EngineLoop.PlaceholderChild(holder, part.Name).gameObject);
                else if (part.FieldType == typeof(Transform)) part.SetValue(value, EngineLoop.PlaceholderChild(holder, part.Name));
                else if (typeof(Component).IsAssignableFrom(part.FieldType) && !part.FieldType.IsAbstract)
                    part.SetValue(value, EngineLoop.PlaceholderComponent(EngineLoop.PlaceholderChild(holder, part.Name).gameObject, part.FieldType));
            }
            f.SetValue(owner, value);
        }

        const System.Reflection.BindingFlags ShopFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;

        static T ShopField<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, ShopFlags | System.Reflection.BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A scroll list's rows are made from the row prefab of the type.</summary>
        static void ShopRows(UIDraggablePanel2 list, Type row)
        {
            if (list.TemplatePrefab != null && list.TemplatePrefab.transform.IsChildOf(list.transform))
                UnityEngine.Object.DestroyImmediate(list.TemplatePrefab, true);
            list.TemplatePrefab = EngineLoop.Placeholder(row.Name, row);
        }

        /// <summary>A part's reference to the form it belongs to is that form (not a blank one of its own).</summary>
        static void ShopOwnedBy(Component part, string field, Component owner)
        {
            var f = part.GetType().GetField(field, ShopFlags);
            var blank = f.GetValue(part) as Component;
            if (blank != null && blank != owner) UnityEngine.Object.DestroyImmediate(blank.gameObject, true);
            f.SetValue(part, owner);
        }
    }
}
