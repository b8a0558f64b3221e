using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The items' features from the lobby: inventory, slots, costume look, enchant, evolve, materials, item book, arena chests.</summary>
    public class ItemTests
    {
        // ---- helpers

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        static Lobby.Player Me(LobbyFixture f)
        {
            return f.Server.Lobby.FindPlayer(f.Account, f.Account.Row.LastPlayerId);
        }

        /// <summary>One stack of a stackable item.</summary>
        static vt_PlayerItem GiveStack(LobbyFixture f, int itemId, int count)
        {
            lock (f.Server.Lobby)
                return f.Server.Lobby.GiveItem(Me(f), itemId, count);
        }

        static List<vt_PlayerItem> Give(LobbyFixture f, int itemId, int count = 1)
        {
            lock (f.Server.Lobby)
                return Enumerable.Range(0, count).Select(_ => f.Server.Lobby.GiveItem(Me(f), itemId, 1)).ToList();
        }

        static int Held(LobbyFixture f, int itemId)
        {
            lock (f.Server.Lobby)
                return Me(f).Items.Where(i => i.ItemId == itemId).Sum(i => i.Count);
        }

        /// <summary>How many of an item the game knows the player holds.</summary>
        static int CacheHeld(int itemId)
        {
            return Cache.Me.ListPlayerItem.Where(i => i.ItemId == itemId).Sum(i => i.Count);
        }

        static vt_PlayerItem ServerItem(LobbyFixture f, long uiid)
        {
            lock (f.Server.Lobby)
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

        // ---- the inventory: view, equip, lock, sell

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
                // Each card names its item (l_ItemMessageEn).
                Assert.All(cards, c => Assert.Equal("Short Bow", c.transform.Find("Big/NameLabel").GetComponent<UILabel>().text));

                // A bow held still for two seconds and let go: a long press (no tooltip in the bag), not a tap, so no detail opens.
                f.Drag(cards[0].gameObject, 0, 0, 60);
                Assert.Null(f.Open<ItemDetailInfoPopup>());

                // The first bow: its detail, locked.
                Tap(f, cards.First(c => c.PlayerItem.ItemUiid == bows[0].ItemUiid));
                ItemDetailInfoPopup detail = f.Open<ItemDetailInfoPopup>();
                Assert.NotNull(detail);
                Func<long, ItemDetailInfoPopup_RightItem> row = uiid => detail.GetComponentsInChildren<ItemDetailInfoPopup_RightItem>().First(r => r.PlayerItem.ItemUiid == uiid);
                f.Click(row(bows[0].ItemUiid), "_LockOff");
                Wait(f, () => ServerItem(f, bows[0].ItemUiid).IsLocked, "the lock");
                Wait(f, () => Cache.Me.ListPlayerItem.First(i => i.ItemUiid == bows[0].ItemUiid).IsLocked, "the lock in the game");

                // The second bow sold for its price.
                f.Click(row(bows[1].ItemUiid), "SellButton");
                Popup_SellBigPopup sell = f.Open<Popup_SellBigPopup>();
                Assert.NotNull(sell);
                f.Click(sell, "ConfirmButton");
                Wait(f, () => ServerItem(f, bows[1].ItemUiid) == null, "the sale");
                Assert.Equal(gold + 10, Me(f).Row.Gold);
                Wait(f, () => f.Open<ItemDetailInfoPopup>() == null && Cards(inventory, "_BigScrollView").Count == 1 && f.Open<SimpleToastPopup>() == null, "the list without the sold bow (its toast gone)");

                // The locked bow worn in place of the starting one.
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

        [Fact]
        public void InventoryWearsAndTakesOffACostume()
        {
            using (var f = new LobbyFixture())
            {
                vt_PlayerItem hair = Give(f, 42002).Single();
                InventoryForm inventory = OpenInventory(f);
                f.Click(inventory, "_tabs2");
                Wait(f, () => Cards(inventory, "_BigScrollView").Any(c => c.PlayerItem.ItemUiid == hair.ItemUiid), "the costume tab");
                f.Click(DetailRow(f, inventory, hair.ItemUiid), "_btnEquipOn");
                Wait(f, () => Me(f).Costume.CostumeHelmet == hair.ItemUiid, "the hair worn");

                // The worn hair's slot (the costume view's first), its detail, taken off.
                ItemCard slot = null;
                Wait(f, () => (slot = Field<GameObject>(inventory, "_Helmet").GetComponentsInChildren<ItemCard>().FirstOrDefault(c => c.PlayerItem != null && c.PlayerItem.ItemUiid == hair.ItemUiid)) != null, "the hair in its slot");
                Tap(f, slot);
                f.Click(f.Open<ItemDetailInfoPopup>(), "_CompareVsUnequip/Button");
                Wait(f, () => Me(f).Costume.CostumeHelmet == 0, "the hair taken off");
                Wait(f, () => Cache.Me.SelectedPlayerCostume.CostumeHelmet == 0, "the hair taken off in the game");
            }
        }

        // ---- more inventory slots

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

        // ---- the costume look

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

        /// <summary>A bow's detail from the inventory, and the row of that bow in it.</summary>
        static ItemDetailInfoPopup_RightItem DetailRow(LobbyFixture f, InventoryForm inventory, long uiid)
        {
            Tap(f, Cards(inventory, "_BigScrollView").First(c => c.PlayerItem.ItemUiid == uiid));
            return f.Open<ItemDetailInfoPopup>().GetComponentsInChildren<ItemDetailInfoPopup_RightItem>().First(r => r.PlayerItem.ItemUiid == uiid);
        }

        /// <summary>The enchant form for a bow: the detail's enchant button; its animations done.</summary>
        static ItemEnchantForm OpenEnchant(LobbyFixture f, InventoryForm inventory, long uiid)
        {
            f.Click(DetailRow(f, inventory, uiid), "_BuildupOn");
            ItemEnchantForm form = f.Open<ItemEnchantForm>();
            Assert.NotNull(form);
            Settle(f, form);
            return form;
        }

        static void Settle(LobbyFixture f, ItemEnchantForm form)
        {
            Wait(f, () => Field<int>(form, "_moveFlagCount") == 0, "the enchant form's animations");
        }

        // ---- enchanting

        [Fact]
        public void EnchantFeedsTwoBowsToAThird()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 3);
                long gold = Me(f).Row.Gold;
                InventoryForm inventory = OpenInventory(f);
                ItemEnchantForm enchant = OpenEnchant(f, inventory, bows[0].ItemUiid);
                List<ItemCard> candidates = Cards(enchant, "_bigScrollView");
                Assert.Equal(new[] { bows[1].ItemUiid, bows[2].ItemUiid }, candidates.Select(c => c.PlayerItem.ItemUiid).OrderBy(u => u));
                foreach (ItemCard card in candidates)
                {
                    Tap(f, card);
                    Settle(f, enchant);
                }
                Assert.Equal("2/10", Field<UILabel>(enchant, "_meterialCount").text);
                f.Click(enchant, "_EnchantBtn");
                Wait(f, () => ServerItem(f, bows[0].ItemUiid).Elv == 2, "the enchanted bow");
                vt_PlayerItem bow = ServerItem(f, bows[0].ItemUiid);
                Assert.Equal(20, bow.Exp);
                Assert.Equal(11, bow.BaseStatValue);
                Assert.Null(ServerItem(f, bows[1].ItemUiid));
                Assert.Null(ServerItem(f, bows[2].ItemUiid));
                Assert.Equal(gold - 100, Me(f).Row.Gold);
                Wait(f, () => enchant._enchantItem.Elv == 2 && Cards(enchant, "_bigScrollView").Count == 0, "the form showing the enchanted bow");
            }
        }

        [Fact]
        public void EnchantRefusals()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 2);
                InventoryForm inventory = OpenInventory(f);
                ItemEnchantForm enchant = OpenEnchant(f, inventory, bows[0].ItemUiid);

                // At once: not past the player's level (1); nothing is asked, nothing sent; a toast says why.
                f.Click(enchant, "_ImmediatelyEnchantBtn");
                Assert.Null(f.Open<Popup_LabelOnlyPopup>());
                Assert.Equal(LocalSwitch.GetLocalUIString(1681), Field<UILabel>(f.Open<SimpleToastPopup>(), "MessageLabel").text);
                Assert.Equal(1, ServerItem(f, bows[0].ItemUiid).Elv);

                // The gold was spent elsewhere: the server refuses and the game shows its error.
                lock (f.Server.Lobby) Me(f).Row.Gold = 10;
                Tap(f, Cards(enchant, "_bigScrollView").Single());
                Settle(f, enchant);
                f.Click(enchant, "_EnchantBtn");
                Wait(f, () => PopupText(f) != null && PopupText(f).Contains(ContentsErrorCode.NotEnoughGold.ToString()), "the error");
                Assert.Equal(1, ServerItem(f, bows[0].ItemUiid).Elv);
                Assert.NotNull(ServerItem(f, bows[1].ItemUiid));
                Assert.Equal(10, Me(f).Row.Gold);
            }
        }

        // ---- evolving

        /// <summary>A short bow bought in the shop's items tab (a shop good, l_Product 2005); back in the lobby.</summary>
        static vt_PlayerItem BuyBow(LobbyFixture f)
        {
            CloseNotices(f);
            List<long> held;
            lock (f.Server.Lobby) held = Me(f).Items.Select(i => i.ItemUiid).ToList();
            ShopTests.OpenShop(f);
            f.Click(ShopTests.BuyPopup(f, 1, 2005), "PriceButton");
            f.RunUntil(() => f.Open<SimpleToastPopup>() != null, 2000, "the bought toast");
            f.RunUntil(() => f.Open<FadeView>() == null && f.Open<LoadingView>() == null && f.Open<SimpleToastPopup>() == null, 1000, "the shop still");
            Input.PressKey(KeyCode.Escape);
            f.RunUntil(() => f.Lobby != null && UIManager.BaseScene.currentForm == f.Lobby, 3000, "the lobby again");
            lock (f.Server.Lobby) return Me(f).Items.Single(i => i.ItemId == 21001 && !held.Contains(i.ItemUiid));
        }

        [Fact]
        public void EvolveTurnsTheBowIntoItsNextStage()
        {
            using (var f = new LobbyFixture())
            {
                // The bow to evolve, and a second one bought in the shop to spend on it.
                List<vt_PlayerItem> bows = Give(f, 21001, 1);
                bows.Add(BuyBow(f));
                Assert.Equal(1000 - 300, Me(f).Row.Gold);
                vt_PlayerItem stones = GiveStack(f, 61001, 3);
                long gold = Me(f).Row.Gold;
                InventoryForm inventory = OpenInventory(f);
                f.Click(DetailRow(f, inventory, bows[0].ItemUiid), "_advancementOn");
                ItemAdvancementForm advance = f.Open<ItemAdvancementForm>();
                Assert.NotNull(advance);
                Tap(f, Cards(advance, "_bigScrollView").Single(c => c.PlayerItem.ItemUiid == bows[1].ItemUiid));
                f.Click(advance, "AdvanceButton");
                Wait(f, () => ServerItem(f, bows[0].ItemUiid).ItemId == 21101, "the next stage");
                vt_PlayerItem bow = ServerItem(f, bows[0].ItemUiid);
                Assert.Equal(2, bow.Rank);
                Assert.Equal(20, bow.BaseStatValue);
                Assert.Null(ServerItem(f, bows[1].ItemUiid));
                Assert.Equal(1, ServerItem(f, stones.ItemUiid).Count);
                Assert.Equal(gold - 300, Me(f).Row.Gold);
                Wait(f, () => f.Open<ItemAdvanceResultForm>() != null, "the result");
                Assert.Equal(21101, Cache.Me.ListPlayerItem.Single(i => i.ItemUiid == bows[0].ItemUiid).ItemId);
                // The result's card moves from the old stage to the new one.
                GameObject after = Field<GameObject[]>(f.Open<ItemAdvanceResultForm>(), "_ItemPos")[1];
                Wait(f, () => after.GetComponentInChildren<ItemCard>() != null, "the new stage shown");
                Assert.Equal(21101, after.GetComponentInChildren<ItemCard>().PlayerItem.ItemId);
            }
        }

        // The forms given a second item: the advancement list holds the new target's spares (an evolved bow
        // has none), and the result's first slot shows the new item's old stage, not the last result.
        [Fact]
        public void EvolveFormsShowASecondItemsOwnData()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 4);
                long evolved = Give(f, 21101)[0].ItemUiid;
                GiveStack(f, 61001, 2);
                InventoryForm inventory = OpenInventory(f);
                f.Click(DetailRow(f, inventory, bows[0].ItemUiid), "_advancementOn");
                ItemAdvancementForm advance = f.Open<ItemAdvancementForm>();
                vt_PlayerItem target = advance._targetItem;
                advance.SetTargetItem(Cache.Me.ListPlayerItem.Single(i => i.ItemUiid == evolved));
                Assert.Empty(Cards(advance, "_bigScrollView"));

                advance.SetTargetItem(target);
                Tap(f, Cards(advance, "_bigScrollView").Single(c => c.PlayerItem.ItemUiid == bows[1].ItemUiid));
                f.Click(advance, "AdvanceButton");
                Wait(f, () => f.Open<ItemAdvanceResultForm>() != null, "the result");
                ItemAdvanceResultForm result = f.Open<ItemAdvanceResultForm>();
                GameObject[] slots = Field<GameObject[]>(result, "_ItemPos");
                Wait(f, () => slots[1].GetComponentInChildren<ItemCard>() != null, "the new stage shown");
                result.SetAdvanceItem(Cache.Me.ListPlayerItem.Single(i => i.ItemUiid == evolved), 21001);
                Assert.Equal(21001, slots[0].GetComponentInChildren<ItemCard>().PlayerItem.ItemId);
            }
        }

        // Materials chosen for one item are not kept when the form is given another: here the new item itself.
        [Fact]
        public void EvolveFormDropsTheLastItemsMaterials()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 3);
                GiveStack(f, 61001, 2);
                InventoryForm inventory = OpenInventory(f);
                f.Click(DetailRow(f, inventory, bows[0].ItemUiid), "_advancementOn");
                ItemAdvancementForm advance = f.Open<ItemAdvancementForm>();
                Tap(f, Cards(advance, "_bigScrollView").Single(c => c.PlayerItem.ItemUiid == bows[1].ItemUiid));
                advance.SetTargetItem(Cache.Me.ListPlayerItem.Single(i => i.ItemUiid == bows[1].ItemUiid));
                Tap(f, Cards(advance, "_bigScrollView").Single(c => c.PlayerItem.ItemUiid == bows[2].ItemUiid));
                f.Click(advance, "AdvanceButton");
                Wait(f, () => ServerItem(f, bows[1].ItemUiid).ItemId == 21101, "the second bow's next stage");
                Assert.Null(ServerItem(f, bows[2].ItemUiid));
            }
        }

        [Fact]
        public void EvolveRefusals()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 2);
                vt_PlayerItem stones = GiveStack(f, 61001, 3);
                InventoryForm inventory = OpenInventory(f);
                f.Click(DetailRow(f, inventory, bows[0].ItemUiid), "_advancementOn");
                ItemAdvancementForm advance = f.Open<ItemAdvancementForm>();

                // No bow to spend chosen: the game refuses before asking the server.
                f.Click(advance, "AdvanceButton");
                Assert.Contains(ContentsErrorCode.NotEnoughMaterialItem.ToString(), PopupText(f));
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");

                // The stones were used elsewhere: the server refuses and the game shows its error.
                lock (f.Server.Lobby) ServerItem(f, stones.ItemUiid).Count = 1;
                Tap(f, Cards(advance, "_bigScrollView").Single());
                f.Click(advance, "AdvanceButton");
                Wait(f, () => PopupText(f) != null, "the error");
                Assert.Contains(ContentsErrorCode.NotEnoughMaterialItem.ToString(), PopupText(f));
                Assert.Equal(21001, ServerItem(f, bows[0].ItemUiid).ItemId);
                Assert.NotNull(ServerItem(f, bows[1].ItemUiid));
            }
        }

        // ---- materials: mix, break, sell

        static MaterialEditForm OpenMaterials(LobbyFixture f)
        {
            InventoryForm inventory = OpenInventory(f);
            f.Click(inventory, "MaterialButton");
            MaterialEditForm form = f.Open<MaterialEditForm>();
            Assert.NotNull(form);
            return form;
        }

        /// <summary>The material's stack chosen in the list and its mix/break popup opened.</summary>
        static MaterialEditPopup EditStack(LobbyFixture f, MaterialEditForm form, int itemId)
        {
            Wait(f, () => Cards(form, "_bigScrollView").Any(c => c.PlayerItem.ItemId == itemId), "the stack of " + itemId);
            Tap(f, Cards(form, "_bigScrollView").First(c => c.PlayerItem.ItemId == itemId));
            f.Click(form, "_leftItemInfo/EditButton");
            MaterialEditPopup popup = f.Open<MaterialEditPopup>();
            Assert.NotNull(popup);
            return popup;
        }

        [Fact]
        public void MaterialsAreMixedBrokenAndSold()
        {
            using (var f = new LobbyFixture())
            {
                GiveStack(f, 61001, 7);
                long gold = Me(f).Row.Gold;
                MaterialEditForm form = OpenMaterials(f);
                // Nothing chosen: the edit and sell buttons show greyed.
                Assert.NotNull(f.Find(form, "_leftItemInfoNotShow/_UI_Basic_Button_Off"));
                Assert.NotNull(f.Find(form, "_leftItemInfoNotShow/_UI_Basic_Button_Sell_Off"));
                Assert.Null(f.Find(form, "_leftItemInfo/EditButton"));

                // Two of the next rank from six (three each), 10 gold each.
                MaterialEditPopup popup = EditStack(f, form, 61001);
                Assert.Equal("7", Field<UILabel>(form, "_itemCount").text);
                f.Click(popup, "PlusButton");
                f.Click(popup, "PlusButton");
                f.Click(popup, "_Fusion_ButtonOn");
                Wait(f, () => Held(f, 61002) == 2 && CacheHeld(61002) == 2, "the mixed stones");
                Assert.Equal(1, Held(f, 61001));
                Assert.Equal(gold - 20, Me(f).Row.Gold);
                f.Click(popup, "CloseButton");

                // One broken back into two, for 5 gold.
                popup = EditStack(f, form, 61002);
                f.Click(popup, "BreakTab");
                f.Click(popup, "PlusButton");
                f.Click(popup, "_Break_ButtonOn");
                Wait(f, () => Held(f, 61002) == 1 && CacheHeld(61001) == 3, "the broken stone");
                Assert.Equal(3, Held(f, 61001));
                Assert.Equal(gold - 25, Me(f).Row.Gold);
                f.Click(popup, "CloseButton");

                // The lower stones sold, the whole stack, 5 gold each.
                Wait(f, () => Cards(form, "_bigScrollView").Any(c => c.PlayerItem.ItemId == 61001 && c.PlayerItem.Count == 3), "the stones' stack");
                Tap(f, Cards(form, "_bigScrollView").First(c => c.PlayerItem.ItemId == 61001));
                f.Click(form, "_leftItemInfo/SellButton");
                f.Click(f.Open<Popup_SellBigPopup>(), "ConfirmButton");
                Wait(f, () => Held(f, 61001) == 0, "the sale");
                Assert.Equal(gold - 25 + 15, Me(f).Row.Gold);
            }
        }

        [Fact]
        public void ServerRefusesAMixWithoutTheStones()
        {
            using (var f = new LobbyFixture())
            {
                vt_PlayerItem stones = GiveStack(f, 61001, 3);
                MaterialEditForm form = OpenMaterials(f);
                MaterialEditPopup popup = EditStack(f, form, 61001);
                f.Click(popup, "PlusButton");
                // The stones went elsewhere since the game last heard of them.
                lock (f.Server.Lobby) ServerItem(f, stones.ItemUiid).Count = 2;
                f.Click(popup, "_Fusion_ButtonOn");
                Wait(f, () => PopupText(f) != null, "the error");
                Assert.Contains(ContentsErrorCode.NotEnoughMaterialItem.ToString(), PopupText(f));
                Assert.Equal(0, Held(f, 61002));
                Assert.Equal(2, Held(f, 61001));
            }
        }

        // ---- the item book

        [Fact]
        public void ItemBookShowsTheTablesItemsAndTriesThemOn()
        {
            using (var f = new LobbyFixture())
            {
                CloseNotices(f);
                f.Click(f.Lobby, "lobbyMenu/ItemBookButton");
                Wait(f, () => f.Open<ItemBookForm>() != null && !UIManager.BaseScene.IsDialog(), "the item book");
                ItemBookForm book = f.Open<ItemBookForm>();
                List<ItemCard> cards = Cards(book, "dragPanel").Where(c => c.PlayerItem != null).ToList();
                Assert.Equal(new[] { 21001, 21101 }, cards.Select(c => c.PlayerItem.ItemId));

                // The next stage's bow tried on, then its detail.
                Tap(f, cards[1]);
                Assert.Equal(21101, Singleton<ModelManager>.Instance.MyCharacter.Costume.weapon);
                Tap(f, cards[1]);
                Assert.NotNull(f.Open<ItemDetailInfoPopup_Itembook>());
                f.Click(f.Open<ItemDetailInfoPopup_Itembook>(), "CloseButton");

                f.Click(book, "ArmorTab");
                Assert.Equal(new[] { 31002, 32002 }, Cards(book, "dragPanel").Where(c => c.PlayerItem != null).Select(c => c.PlayerItem.ItemId));
            }
        }

        // ---- arena chests

        /// <summary>A session whose player is arranged on the server (arrange) before it signs in and reaches the lobby.</summary>
        static LobbyFixture Session(Action<LobbyFixture> arrange)
        {
            LobbyFixture f = LobbyFixture.Boot();
            f.Prepare("Robin");
            lock (f.Server.Lobby) arrange(f);
            f.ToSignIn();
            if (f.SignInButtons()) f.SignInAsGuest();
            f.TapToStart();
            f.ToLobby();
            CloseNotices(f);
            return f;
        }

        /// <summary>A session whose player holds an arena chest (won in the arena) when it reaches the lobby.</summary>
        static LobbyFixture WithChest(out TimeBox chest)
        {
            TimeBox given = null;
            LobbyFixture f = Session(s => given = s.Server.Lobby.GiveTimeBox(Me(s), 107001));
            chest = given;
            return f;
        }

        static ArenaChestTime Chest(LobbyFixture f, long uiid)
        {
            return UnityEngine.Object.FindObjectsOfType<ArenaChestTime>().FirstOrDefault(c => c.gameObject.activeInHierarchy
                && Field<TimeBox>(c, "_boxInfo") != null && Field<TimeBox>(c, "_boxInfo").Itemuiid == uiid);
        }

        // A ranked match won (the user's side hit more when the server's clock ends it) gives the arena's chest:
        // the result's cut scene shows it, then the result names it (and goes on to its buttons) and the lobby's slot
        // holds it; started, then opened at once for gold bars, its gold and stones reach the purse and the bag.
        [Fact]
        public void ArenaChestWonInARankedMatchIsStartedThenOpenedAtOnceForGoldBars()
        {
            using (LobbyFixture f = Session(s => { }))
            {
                f.Server.Lobby.BotMatchDelayMs = 0;
                f.Server.Lobby.MatchStartDelayMs = 0;
                f.Server.Battle.Rooms.BattleTimeOverrideMs = 2000;
                f.Click(f.Lobby, "ArenaButton");
                f.RunUntil(() => f.Open<BattleSettingPopup>() != null, 600, "the battle settings");
                f.Click(f.Open<BattleSettingPopup>(), "StartButton");
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE
                    && Singleton<PlayerManager>.I.GetEnemyList().Count == 1 && f.Server.Lobby.FindRoom(Cache.Room.roomNo).StartedAt != null, 12000, "the battle");
                // The user's shot at the rival, as the game's battle client sends one that landed (no shot can be aimed here yet).
                Singleton<Rpc>.I.BattleRpc.FireSkill(Me(f).Row.PlayerId, Singleton<PlayerManager>.I.GetEnemyList()[0].PLAYERID, 20002, DateTime.Now, 0, HitPoint.Body, 0, 1, false);
                f.RunUntil(() => Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.RESULT, 6000, "the result");
                Assert.True(Cache.Room.isWin);
                TimeBox chest = Cache.Room.BattleArenaResult.RewardBox.Boxes.Single();
                Assert.Equal(107001, chest.ItemId);
                Assert.Equal(chest.Itemuiid, Me(f).TimeBoxes.Single().Itemuiid);
                // The box's cut scene names it, then closes: the won tab shows the box, and the result goes on to its buttons.
                GetArenaBoxCutSceen cut = null;
                f.RunUntil(() => (cut = UnityEngine.Object.FindObjectOfType<GetArenaBoxCutSceen>()) != null, 3000, "the box's cut scene");
                Assert.Equal("Arena Chest", cut.BoxNameLabel.text);
                var won = (PVPResultForm)BattleUIManager.BaseScene.currentForm;
                f.RunUntil(() => ((WinResultInfoTabForPVP)won.UserResultInfo).ArenaBoxObj.activeInHierarchy && won.bottomObj.activeInHierarchy,
                    3000, "the box on the won tab, then the result's buttons");
                Assert.Null(UnityEngine.Object.FindObjectOfType<GetArenaBoxCutSceen>());
                f.RunUntil(() => f.Find(BattleUIManager.BaseScene.currentForm, "LobbyButton") != null, 3000, "the result's lobby button");
                f.Click(BattleUIManager.BaseScene.currentForm, "LobbyButton");
                f.RunUntil(() => f.Scene == "LobbyNew" && f.Lobby != null, 6000, "the lobby again");
                CloseNotices(f);

                Wait(f, () => Chest(f, chest.Itemuiid) != null, "the chest in the lobby");
                f.Click(Chest(f, chest.Itemuiid).gameObject);
                ArenaChestOpenPopup popup = f.Open<ArenaChestOpenPopup>();
                Assert.NotNull(popup);
                // Not yet started: its whole CoolTime (a minute) and a gold bar a second, not counting down.
                for (int i = 0; i < 2; i++, f.Frames(30))
                    Assert.Equal(new[] { "00:01:00", "60" }, new[] { popup.TimeLabel.text, popup.PriceLabel.text });
                f.Click(popup, "StartOpenButton");
                Wait(f, () => Me(f).TimeBoxes.Single().State == TimeBox.cnst_iBoxStateOpening, "the chest opening");
                Wait(f, () => Field<TimeBox>(Chest(f, chest.Itemuiid), "_boxInfo").State == TimeBox.cnst_iBoxStateOpening, "the lobby's chest opening");

                long cash = f.Account.Row.Cash, gold = Me(f).Row.Gold;
                f.Click(Chest(f, chest.Itemuiid).gameObject);
                f.Click(f.Open<ArenaChestOpenPopup>(), "OpenNowButton");
                Wait(f, () => Me(f).TimeBoxes.Count == 0, "the chest opened");
                Assert.InRange(cash - f.Account.Row.Cash, 55, 60);
                Assert.Equal(gold + 50, Me(f).Row.Gold);
                Assert.Equal(3, Held(f, 61001));

                // What it held is shown card by card (a tap for the next), then all together; OK closes it.
                ShopGatchyaPopup result = null;
                Wait(f, () => (result = f.Open<ShopGatchyaPopup>()) != null && f.Find(result, "CardEffect") != null, "the chest's first card");
                while (f.Find(result, "CardEffect") != null) f.Click(result, "CardEffect");
                Wait(f, () => f.Find(result, "OkButtonObj") != null, "the chest's content");
                Assert.Equal(new[] { "Gold 50", "Bow Stone 3" }, result.GetComponentsInChildren<ShopGatchyaListItem>().Select(r => r.GetComponentInChildren<ItemCard>().transform)
                    .Select(card => card.Find("Big/GradeLabel").GetComponent<UILabel>().text + " " + card.Find("Big/NameLabel").GetComponent<UILabel>().text));
                f.Click(result, "OkButtonObj");
                Wait(f, () => f.Open<ShopGatchyaPopup>() == null, "the content closed");
            }
        }

        [Fact]
        public void ServerRefusesAChestOpenedAtOnceWithoutTheGoldBars()
        {
            TimeBox chest;
            using (LobbyFixture f = WithChest(out chest))
            {
                Wait(f, () => Chest(f, chest.Itemuiid) != null, "the chest in the lobby");
                // The gold bars were spent elsewhere since the game last heard of them.
                lock (f.Server.Lobby) f.Account.Row.Cash = 5;
                f.Click(Chest(f, chest.Itemuiid).gameObject);
                // A locked chest costs its whole wait: a gold bar a second.
                Assert.InRange(int.Parse(f.Open<ArenaChestOpenPopup>().PriceLabel.text.Replace(",", "")), 59, 60);
                f.Click(f.Open<ArenaChestOpenPopup>(), "OpenNowButton");
                Wait(f, () => PopupText(f) != null, "the error");
                Assert.Contains(ContentsErrorCode.NotEnoughCash.ToString(), PopupText(f));
                Assert.Single(Me(f).TimeBoxes);
                Assert.Equal(5, f.Account.Row.Cash);
            }
        }

        [Fact]
        public void ArenaChestWhoseTimeHasComeOpensWithATap()
        {
            TimeBox chest = null;
            using (LobbyFixture f = Session(s =>
            {
                // Started an hour ago: its minute has passed.
                chest = s.Server.Lobby.GiveTimeBox(Me(s), 107001);
                chest.State = TimeBox.cnst_iBoxStateOpening;
                chest.OpenTime = DateTime.Now.AddHours(-1);
            }))
            {
                long gold = Me(f).Row.Gold;
                Wait(f, () => Chest(f, chest.Itemuiid) != null, "the chest in the lobby");
                Assert.Equal(TimeBox.cnst_iBoxStateUnLocked, Field<TimeBox>(Chest(f, chest.Itemuiid), "_boxInfo").State);
                f.Click(Chest(f, chest.Itemuiid).gameObject);
                Wait(f, () => Me(f).TimeBoxes.Count == 0, "the chest opened");
                Assert.Equal(gold + 50, Me(f).Row.Gold);
                Assert.Equal(3, Held(f, 61001));
            }
        }

        [Fact]
        public void InventoryQuickSellsSeveralItems()
        {
            using (var f = new LobbyFixture())
            {
                List<vt_PlayerItem> bows = Give(f, 21001, 2);
                long gold = Me(f).Row.Gold;
                InventoryForm inventory = OpenInventory(f);
                f.Click(inventory, "_simpleSellOn");
                foreach (ItemCard card in Cards(inventory, "_BigScrollView")) Tap(f, card);
                f.Click(inventory, "_SimpleSellGroupObj/SellButton");
                Wait(f, () => bows.All(b => ServerItem(f, b.ItemUiid) == null), "the sale");
                Assert.Equal(gold + 20, Me(f).Row.Gold);
                Wait(f, () => Cards(inventory, "_BigScrollView").Count == 0, "the list without the sold bows");
            }
        }

        [Fact]
        public void EnchantAtOnceForGold()
        {
            vt_PlayerItem bow = null;
            using (LobbyFixture f = Session(s =>
            {
                Me(s).Row.Level = 5;
                bow = s.Server.Lobby.GiveItem(Me(s), 21001, 1);
            }))
            {
                long gold = Me(f).Row.Gold;
                InventoryForm inventory = OpenInventory(f);
                ItemEnchantForm enchant = OpenEnchant(f, inventory, bow.ItemUiid);
                f.Click(enchant, "_ImmediatelyEnchantBtn");
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "PriceButton");
                Wait(f, () => ServerItem(f, bow.ItemUiid).Elv == 2, "the enchanted bow");
                Assert.Equal(gold - 200, Me(f).Row.Gold);
                Assert.Equal(11, ServerItem(f, bow.ItemUiid).BaseStatValue);
                Wait(f, () => enchant._enchantItem.Elv == 2, "the form showing the enchanted bow");
            }
        }
    }
}
