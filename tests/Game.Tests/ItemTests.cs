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

        [Fact]
        public void InventoryRefusesALockedSaleAndTheServerAWrongBodysArmor()
        {
            using (var f = new LobbyFixture())
            {
                vt_PlayerItem bow = Give(f, 21001).Single();
                vt_PlayerItem smallHelmet = Give(f, 31001).Single();
                lock (f.Server.Lobby) f.Server.Lobby.SetLock(Me(f), bow.ItemUiid, true);
                long wornHelmet = Me(f).Costume.Helmet;
                InventoryForm inventory = OpenInventory(f);

                // A locked bow: the game says so and sells nothing.
                Tap(f, Cards(inventory, "_BigScrollView").Single());
                ItemDetailInfoPopup detail = f.Open<ItemDetailInfoPopup>();
                f.Click(detail.GetComponentsInChildren<ItemDetailInfoPopup_RightItem>().First(r => r.PlayerItem.ItemUiid == bow.ItemUiid), "SellButton");
                Assert.Null(f.Open<Popup_SellBigPopup>());
                Assert.NotNull(f.Open<Popup_LabelOnlyPopup>());
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");
                Assert.NotNull(ServerItem(f, bow.ItemUiid));
                f.Click(detail, "CloseButton");

                // A helmet of another body: the server refuses it and the game shows its error.
                f.Click(inventory, "_tabs1");
                Wait(f, () => Cards(inventory, "_BigScrollView").Any(c => c.PlayerItem.ItemUiid == smallHelmet.ItemUiid), "the armor tab");
                Tap(f, Cards(inventory, "_BigScrollView").First(c => c.PlayerItem.ItemUiid == smallHelmet.ItemUiid));
                detail = f.Open<ItemDetailInfoPopup>();
                f.Click(detail.GetComponentsInChildren<ItemDetailInfoPopup_RightItem>().First(r => r.PlayerItem.ItemUiid == smallHelmet.ItemUiid), "_btnEquipOn");
                Wait(f, () => PopupText(f) != null, "the error");
                Assert.Contains(ContentsErrorCode.BodyTypesDoNotMach.ToString(), PopupText(f));
                Assert.Equal(wornHelmet, Me(f).Costume.Helmet);
                Assert.Equal(wornHelmet, Cache.Me.SelectedPlayerCostume.Helmet);
            }
        }

        // ---- job 8: more inventory slots

        [Fact]
        public void InventoryBuysMoreSlotsForGoldBars()
        {
            using (var f = new LobbyFixture())
            {
                int slots = Me(f).Row.Inventory;
                long cash = f.Account.Row.Cash;
                InventoryForm inventory = OpenInventory(f);
                f.Click(inventory, "_InvenLimitBtn");
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "PriceButton");
                Wait(f, () => Me(f).Row.Inventory == slots + 10, "the new slots");
                Assert.Equal(cash - 10, f.Account.Row.Cash);
                Wait(f, () => Field<UILabel>(inventory, "_InvenLimt").text == "0/" + (slots + 10), "the slot count shown");
            }
        }

        [Fact]
        public void ServerRefusesSlotsThePlayerCannotPayFor()
        {
            using (var f = new LobbyFixture())
            {
                int slots = Me(f).Row.Inventory;
                InventoryForm inventory = OpenInventory(f);
                // The gold bars were spent elsewhere since the game last heard of them.
                lock (f.Server.Lobby) f.Account.Row.Cash = 5;
                f.Click(inventory, "_InvenLimitBtn");
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "PriceButton");
                Wait(f, () => PopupText(f) != null && PopupText(f).Contains(ContentsErrorCode.NotEnoughCash.ToString()), "the error");
                Assert.Equal(slots, Me(f).Row.Inventory);
                Assert.Equal(5, f.Account.Row.Cash);
            }
        }

        // ---- job 9: the costume look

        [Fact]
        public void InventoryHidesAndShowsACostumePiece()
        {
            using (var f = new LobbyFixture())
            {
                InventoryForm inventory = OpenInventory(f);
                Assert.True(Me(f).Row.ShowHelmetCostume);
                f.Click(inventory, "CosInvenSwitch");
                f.Click(inventory, "_CosBtns0");
                Wait(f, () => !Me(f).Row.ShowHelmetCostume, "the hidden helmet costume");
                Assert.True(Me(f).Row.ShowChestCostume && Me(f).Row.ShowArmsCostume && Me(f).Row.ShowBootsCostume);
                Wait(f, () => !Cache.Me.SelectedPlayer.ShowHelmetCostume && !Field<GameObject[]>(inventory, "_CosView")[0].activeSelf, "the look in the game");
                f.Click(inventory, "_CosBtns0");
                Wait(f, () => Me(f).Row.ShowHelmetCostume, "the helmet costume shown again");
            }
        }
    }
}
