// The arena's prefab content: the lobby's arena buttons, the arena info form, the season reward popup, the ranking forms, the matching and battle record lists.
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

            // The national ranking form: the ranking and reward tabs, its rows.
            EngineLoop.RegisterPrefab(typeof(NationalRankingForm), c =>
            {
                PvpSetField(c, "TopTabList", PvpToggles(c, "TopTab", 2, (MonoBehaviour)c, "ChangeTabToggle").PvpList());
                PvpTemplate<NationalRankingListItem>(PvpField<UIDraggablePanel2>(c, "RankingScroll"), "NationRow");
                PvpRewardRow(EngineLoop.PlaceholderChild(PvpField<UIDraggablePanel2>(c, "BuffScroll").transform, "RewardRow").gameObject);
                PvpField<UIDraggablePanel2>(c, "BuffScroll").TemplatePrefab = PvpField<UIDraggablePanel2>(c, "BuffScroll").transform.Find("RewardRow").gameObject;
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
