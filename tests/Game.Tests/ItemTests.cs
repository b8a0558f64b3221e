using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The items' jobs from the lobby: inventory, slots, costume look, enchant, evolve, materials, item book, arena chests.</summary>
    public class ItemTests
    {
        // ---- helpers

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        static Lobby.Player Me(LobbyFixture f)
        {
            return f.Server.Lobby.FindPlayer(f.Account, f.Account.Row.LastPlayerId);
        }

        static List<vt_PlayerItem> Give(LobbyFixture f, int itemId, int count = 1)
        {
            lock (f.Server.Lobby)
                return Enumerable.Range(0, count).Select(_ => f.Server.Lobby.GiveItem(Me(f), itemId, 1)).ToList();
        }

        static vt_PlayerItem ServerItem(LobbyFixture f, long uiid)
        {
            return Me(f).Items.FirstOrDefault(i => i.ItemUiid == uiid);
        }

        /// <summary>The lobby menu's bag button; the inventory open with its list fetched.</summary>
        static InventoryForm OpenInventory(LobbyFixture f)
        {
            CloseNotices(f);
            f.Click(f.Lobby, "lobbyMenu/BagButton");
            Wait(f, () => f.Open<InventoryForm>() != null && f.Open<InventoryForm>()._listItems != null && !UIManager.BaseScene.IsDialog(), "the inventory");
            return f.Open<InventoryForm>();
        }

        /// <summary>The item cards a list shows.</summary>
        static List<ItemCard> Cards(Component form, string list)
        {
            return Field<UIDraggablePanel2>(form, list).ItemList.Where(r => r.Index >= 0 && r.Target.activeInHierarchy)
                .Select(r => r.Target.GetComponent<ItemCard>()).ToList();
        }

        /// <summary>A finger's tap on a card: press, release, click.</summary>
        static void Tap(LobbyFixture f, Component card)
        {
            card.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            card.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            f.Click(card.gameObject);
        }

        static void Wait(LobbyFixture f, Func<bool> condition, string what)
        {
            f.RunUntil(condition, 300, what);
            f.Frames(2);
        }

        /// <summary>
        /// The lobby settled: its requests answered (no loading view) and its notices (e.g. the
        /// store's own) answered OK, as a user does before going on.
        /// </summary>
        static void CloseNotices(LobbyFixture f)
        {
            int quiet = 0;
            f.RunUntil(() =>
            {
                Popup_LabelOnlyPopup notice = f.Open<Popup_LabelOnlyPopup>();
                if (notice != null && f.Find(notice, "OkButton") != null) f.Click(notice, "OkButton");
                quiet = UIManager.BaseScene.IsDialog() ? 0 : quiet + 1;
                return quiet >= 100;
            }, 3000, "the lobby without popups");
        }

        /// <summary>The text of the open label popup (an error or a notice), or null.</summary>
        static string PopupText(LobbyFixture f)
        {
            Popup_LabelOnlyPopup popup = f.Open<Popup_LabelOnlyPopup>();
            return popup == null ? null : string.Join(" | ", popup.GetComponentsInChildren<UILabel>().Select(l => l.text).Where(t => !string.IsNullOrEmpty(t)));
        }

        // ---- job 7: the inventory: view, equip, lock, sell

        [Fact]
        public void InventoryShowsItemsAndEquipsLocksAndSellsThem()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 2);
                long gold = Me(f).Row.Gold;
                InventoryForm inventory = OpenInventory(f);
                List<ItemCard> cards = Cards(inventory, "_BigScrollView");
                Assert.Equal(bows.Select(b => b.ItemUiid).OrderBy(u => u), cards.Select(c => c.PlayerItem.ItemUiid).OrderBy(u => u));

                // The first bow: its detail, locked.
                Tap(f, cards.First(c => c.PlayerItem.ItemUiid == bows[0].ItemUiid));
                ItemDetailInfoPopup detail = f.Open<ItemDetailInfoPopup>();
                Assert.NotNull(detail);
                Func<long, ItemDetailInfoPopup_RightItem> row = uiid => detail.GetComponentsInChildren<ItemDetailInfoPopup_RightItem>().First(r => r.PlayerItem.ItemUiid == uiid);
                f.Click(row(bows[0].ItemUiid), "_LockOff");
                Wait(f, () => ServerItem(f, bows[0].ItemUiid).IsLocked, "the lock");
                Assert.True(Cache.Me.ListPlayerItem.First(i => i.ItemUiid == bows[0].ItemUiid).IsLocked);

                // The second bow sold for its price.
                f.Click(row(bows[1].ItemUiid), "SellButton");
                Popup_SellBigPopup sell = f.Open<Popup_SellBigPopup>();
                Assert.NotNull(sell);
                f.Click(sell, "ConfirmButton");
                Wait(f, () => ServerItem(f, bows[1].ItemUiid) == null, "the sale");
                Assert.Equal(gold + 10, Me(f).Row.Gold);
                Wait(f, () => f.Open<ItemDetailInfoPopup>() == null && Cards(inventory, "_BigScrollView").Count == 1, "the list without the sold bow");

                // The locked bow worn instead of the first one.
                Tap(f, Cards(inventory, "_BigScrollView").Single());
                detail = f.Open<ItemDetailInfoPopup>();
                f.Click(row(bows[0].ItemUiid), "_btnEquipOn");
                Wait(f, () => Me(f).Costume.Weapon == bows[0].ItemUiid, "the bow worn");
                Wait(f, () => Cache.Me.SelectedPlayerCostume.Weapon == bows[0].ItemUiid, "the worn bow in the client");
            }
        }
    }
}
