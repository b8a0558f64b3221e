using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Buying in the shop from the lobby (gold and cash goods, gacha, package), with the server's rules.</summary>
    public class ShopTests
    {
        // The shop's tabs (l_Tab, in order) and products (l_Product).
        const int GoldTab = 101, ItemsTab = 102;
        const int Gold1000 = 1001, Helmet = 2001, ArmorBox = 2002, StarterPackage = 2003;

        /// <summary>The lobby's shop button; the shop shows its first tab once the products came.</summary>
        /// <summary>The lobby's form has come in (its fade done: it is the current form).</summary>
        internal static void InLobby(LobbyFixture f)
        {
            f.RunUntil(() => f.Lobby != null && UIManager.BaseScene.currentForm == f.Lobby, 2000, "the lobby as the current form");
        }

        internal static ShopForm2 OpenShop(LobbyFixture f)
        {
            // The shop form of an earlier session is gone with it.
            ShopForm2.Instance = null;
            InLobby(f);
            f.Click("StoreButton");
            f.RunUntil(() => f.Open<ShopForm2>() != null && f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().Any(r => r.ShopItem != null), 2000, "the shop's products");
            return f.Open<ShopForm2>();
        }

        static ShopListItem Row(LobbyFixture f, int productId)
        {
            return f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().First(r => r.ShopItem != null && r.ShopItem.ProductId == productId);
        }

        /// <summary>The tab's button, then the product's buy button; the buy popup opens.</summary>
        internal static ShopItemBuyPopup BuyPopup(LobbyFixture f, int tabIndex, int productId)
        {
            f.Click(f.Open<ShopForm2>(), "Tab" + tabIndex);
            f.Click(Row(f, productId), "ButtonPossible");
            return f.Open<ShopItemBuyPopup>();
        }

        static GameServer.Lobby.Player Me(LobbyFixture f)
        {
            return f.Account.Players.Single();
        }

        static string Text(Component popup, string label)
        {
            return popup.transform.Find(label).GetComponent<UILabel>().text;
        }

        [Fact]
        public void BuysAHelmetForGoldFromTheLobbysShop()
        {
            using (var f = new LobbyFixture())
            {
                OpenShop(f);
                ShopItemBuyPopup popup = BuyPopup(f, 1, Helmet);
                Assert.Equal("Helmet", Text(popup, "NameLabel"));
                Assert.Equal("500", Text(popup, "PriceLabel"));
                f.Click(popup, "PriceButton");
                f.RunUntil(() => f.Open<SimpleToastPopup>() != null, 2000, "the bought toast");

                Assert.Equal(500, Me(f).Row.Gold);
                Assert.Equal(500, Cache.Me.SelectedPlayer.Gold);
                // The shop shows the top bar: the price has left the purse shown there.
                LobbyTopHud top = UIManager.BaseScene.topHud;
                f.RunUntil(() => top.lblValues[0].text == "500", 2000, "the top bar's gold");
                Assert.True(top.gameObject.activeInHierarchy);
                Assert.Contains(Me(f).Items, i => i.ItemId == 31002 && i.IsNew);
                Assert.Contains(Cache.Me.ListPlayerItem, i => i.ItemId == 31002);
            }
        }

        // Gacha for cash: one draw from the box's reward group, the result popup, and the next draw costs more.
        [Fact]
        public void ArmorBoxForGoldbarsDrawsFromItsGroupAndCostsMoreNextTime()
        {
            using (var f = new LobbyFixture())
            {
                OpenShop(f);
                ShopItemBuyPopup popup = BuyPopup(f, 1, ArmorBox);
                Assert.Equal("30", Text(popup, "PriceLabel"));
                f.Click(popup, "PriceButton");
                f.RunUntil(() => f.Open<ShopGatchyaPopup>() != null, 2000, "the gacha result");

                Assert.Equal(70, f.Account.Row.Cash);
                Assert.Equal(70, Cache.Me.Account.Cash);
                vt_PlayerItem drawn = Me(f).Items.Last();
                Assert.Contains(drawn.ItemId, new[] { 31002, 32002, 33002, 34002 });
                // The result: after its cut scene the drawn card, a tap on it the summary (one card) with the
                // buy-again button at the box's next price; the back key closes it.
                ShopGatchyaPopup result = f.Open<ShopGatchyaPopup>();
                string name = new[] { "Leather Helmet", "Leather Armor", "Leather Vambrace", "Leather Boots" }[drawn.ItemId / 1000 - 31];
                f.RunUntil(() => f.Find(result, "CardEffect/pos/ItemCardBig") != null, 2000, "the drawn card");
                Assert.Equal(name, f.Find(result, "CardEffect/pos/ItemCardBig/Big/NameLabel").GetComponent<UILabel>().text);
                f.Click(result, "CardEffect");
                f.RunUntil(() => f.Find(result, "RetryButtonObj") != null, 2000, "the summary's buy-again button");
                Assert.Equal(new[] { name }, result.GetComponentsInChildren<ShopGatchyaListItem>().Select(r => r.GetComponentInChildren<ItemCard>().transform.Find("Big/NameLabel").GetComponent<UILabel>().text));
                Assert.Equal("30", Text(result, "RetryButtonLabel"));
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => f.Open<ShopGatchyaPopup>() == null, 100, "the result closed");
                Assert.Equal(1, Row(f, ArmorBox).ShopItem.Sales);
                Assert.Equal("40", Text(BuyPopup(f, 1, ArmorBox), "PriceLabel"));
            }
        }

        // Not enough gold for the package: the charge popup, whose charge button goes to the gold tab; nothing is sent.
        [Fact]
        public void NotEnoughGoldShowsTheChargePopupThatOpensTheGoldTab()
        {
            using (var f = new LobbyFixture())
            {
                OpenShop(f);
                f.Click(BuyPopup(f, 1, StarterPackage), "PriceButton");
                Popup_IconLabelPopup charge = f.Open<Popup_IconLabelPopup>();
                Assert.NotNull(charge);
                f.RunUntil(() => f.Open<ShopItemBuyPopup>() == null, 100, "the buy popup closed");
                f.Click(charge, "_ChargeButton");
                f.Frames(5);
                Assert.Equal(GoldTab, ShopDataHelp.ShopDataHelper.SelectTab);
                Assert.Equal(1000, Me(f).Row.Gold);
                Assert.DoesNotContain(Me(f).Items, i => i.ItemId == 32002 && i.IsNew);
            }
        }

        // The server checks the gold too: spent elsewhere since the shop opened, the buy is refused and the game shows the error.
        [Fact]
        public void ServerRefusesWhenTheGoldIsNoLongerThere()
        {
            using (var f = new LobbyFixture())
            {
                OpenShop(f);
                lock (f.Server.Lobby) Me(f).Row.Gold = 100;
                f.Click(BuyPopup(f, 1, Helmet), "PriceButton");
                f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null && Text(f.Open<Popup_LabelOnlyPopup>(), "Label1Basic").Contains("NotEnoughGold"), 2000, "the error popup");

                Assert.Equal(100, Me(f).Row.Gold);
                Assert.DoesNotContain(Me(f).Items, i => i.ItemId == 31002 && i.IsNew);
            }
        }

        // Gold for goldbars (money goods), then the package sold once a player: its row is sold out and a second buy is refused.
        [Fact]
        public void PackageIsSoldOnceAndASecondBuyIsRefused()
        {
            using (var f = new LobbyFixture())
            {
                OpenShop(f);
                f.Click(BuyPopup(f, 0, Gold1000), "PriceButton");
                f.RunUntil(() => Cache.Me.SelectedPlayer.Gold == 2000, 2000, "the gold");
                Assert.Equal(90, f.Account.Row.Cash);

                f.Click(BuyPopup(f, 1, StarterPackage), "PriceButton");
                f.RunUntil(() => Row(f, StarterPackage).ShopItem.Status == ProductStatus.SoldOut, 2000, "the sold out package");
                Assert.Equal(1000, Me(f).Row.Gold);
                Assert.Contains(Me(f).Items, i => i.ItemId == 32002 && i.IsNew);
                Assert.NotNull(f.Find(Row(f, StarterPackage), "ButtonImPossible"));
                Assert.Null(f.Find(Row(f, StarterPackage), "ButtonPossible"));

                ShopRpcHelper.Buy(StarterPackage, null);
                f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null && Text(f.Open<Popup_LabelOnlyPopup>(), "Label1Basic").Contains("ShopProductExceedBuyCount"), 2000, "the error popup");
                Assert.Equal(1000, Me(f).Row.Gold);
            }
        }
    }

    /// <summary>
    /// In-app purchase. The market stand-in answers unpaid unless a test says otherwise;
    /// the server never confirms a receipt it cannot verify.
    /// </summary>
    public class InAppPurchaseTests
    {
        const int Goldbar100 = 3001;

        static Popup_LabelOnlyPopup PopupSaying(LobbyFixture f, string text)
        {
            return UnityEngine.Object.FindObjectsOfType<Popup_LabelOnlyPopup>()
                .FirstOrDefault(p => p.gameObject.activeInHierarchy && p.transform.Find("Label1Basic").GetComponent<UILabel>().text == text);
        }

        /// <summary>The market lists the goldbars; the shop's goldbar tab shows them at the market's price; the buy button asks the guest first.</summary>
        static void BuyGoldbarsAsGuest(LobbyFixture f)
        {
            ShopTests.InLobby(f);
            f.Click("StoreButton");
            f.RunUntil(() => f.Open<ShopForm2>() != null && f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().Any(r => r.ShopItem != null), 2000, "the shop");
            f.Click(f.Open<ShopForm2>(), "Tab2");
            ShopListItem row = f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().Single(r => r.ShopItem.ProductId == Goldbar100);
            Assert.Equal("USD 0.99", row.transform.Find("LabelBtnInfo/Label").GetComponent<UILabel>().text);
            f.Click(row, "ButtonPossible");
            Popup_LabelOnlyPopup caution = PopupSaying(f, LocalSwitch.GetLocalUIString((int)UI_MESSAGE.PaymentsCaution));
            Assert.NotNull(caution);
            f.Click(caution, "OkButton");
        }

        /// <summary>Started (the game's statics new), the market told what to answer, then signed in into the lobby.</summary>
        static LobbyFixture WithMarket(Func<string, string, Billing.AndroidMarket.Receipt> paid)
        {
            LobbyFixture f = LobbyFixture.Boot();
            Billing.AndroidMarket.Paid = paid;
            try
            {
                f.Prepare("Robin");
                f.ToSignIn();
                if (f.SignInButtons()) f.SignInAsGuest();
                f.TapToStart();
                f.ToLobby();
                return f;
            }
            catch { f.Dispose(); throw; }
        }

        // The market lists the game's goldbars (no message at the lobby's start) and answers unpaid: the server issued a
        // transaction, the game shows the purchase's failure, nothing is given.
        [Fact]
        public void UnpaidPurchaseIsRefusedAndShown()
        {
            using (var f = new LobbyFixture())
            {
                Assert.Equal(new[] { "goldbar_100" }, UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Select(p => p.marketProductId));
                Assert.Null(f.BillingMessage());
                BuyGoldbarsAsGuest(f);
                string failed = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_Common), string.Empty);
                f.RunUntil(() => PopupSaying(f, failed) != null, 2000, "the purchase failure");
                Assert.Equal(100, f.Account.Row.Cash);
                Assert.Equal(100, Cache.Me.Account.Cash);
            }
        }

        // Even a market receipt the test calls paid is not taken: the server cannot verify it, and the game says so.
        [Fact]
        public void ReceiptTheServerCannotVerifyGivesNothing()
        {
            try
            {
                using (var f = WithMarket((pid, payload) => new Billing.AndroidMarket.Receipt
                {
                    ProductId = pid, Price = "0.99", Currency = "USD", OrderId = "GPA.0000-test",
                    PurchaseData = "{\"orderId\":\"GPA.0000-test\",\"developerPayload\":\"" + payload + "\"}", Signature = "unsigned",
                }))
                {
                    BuyGoldbarsAsGuest(f);
                    string refused = RpcExceptionHandling.GetErrorString(ContentsErrorCode.IapNotVerifiedReceipt) + "\ntransaction Null or Empty";
                    f.RunUntil(() => PopupSaying(f, refused) != null, 2000, "the refusal");
                    Assert.Equal(100, f.Account.Row.Cash);
                    Assert.Equal(100, Cache.Me.Account.Cash);
                }
            }
            finally { Billing.AndroidMarket.Paid = null; }
        }

        // A device set to a comma-decimal language (French) reads the market's price "0.99" all the
        // same: the receipt goes to the server, which refuses it (not the common error).
        [Fact]
        public void ReceiptIsSentFromACommaDecimalDevice()
        {
            var device = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                using (var f = WithMarket((pid, payload) => new Billing.AndroidMarket.Receipt
                {
                    ProductId = pid, Price = "0.99", Currency = "USD", OrderId = "GPA.0001-test",
                    PurchaseData = "{\"orderId\":\"GPA.0001-test\",\"developerPayload\":\"" + payload + "\"}", Signature = "unsigned",
                }))
                {
                    System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
                    BuyGoldbarsAsGuest(f);
                    string refused = RpcExceptionHandling.GetErrorString(ContentsErrorCode.IapNotVerifiedReceipt) + "\ntransaction Null or Empty";
                    f.RunUntil(() => PopupSaying(f, refused) != null, 2000, "the refusal");
                }
            }
            finally
            {
                Billing.AndroidMarket.Paid = null;
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = device;
            }
        }
    }

    /// <summary>The month attendance board from the lobby; one stamp a day, its reward sent to the mail box.</summary>
    public class AttendanceTests
    {
        static AttendancePopup_Month OpenBoard(LobbyFixture f)
        {
            ShopTests.InLobby(f);
            f.Click("AttendanceButton");
            f.RunUntil(() => f.Open<AttendancePopup_Month>() != null, 2000, "the attendance board");
            return f.Open<AttendancePopup_Month>();
        }

        [Fact]
        public void TodaysStampGivesTheFirstDaysReward()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players.Single();
                f.RunUntil(() => Cache.Me.newAttendance_Accrue, 2000, "the lobby's new attendance mark");
                AttendancePopup_Month board = OpenBoard(f);
                f.RunUntil(() => f.Open<SimpleToastPopup>() != null, 2000, "the reward toast");

                Assert.Equal(1, f.Account.Attendance[AttendanceType.Accrue].Day);
                Assert.False(Cache.Me.newAttendance_Accrue);
                Assert.NotNull(f.Find(board, "Day1/AttendanceMonthItem/AttenItemInfo/CompleteAni"));
                Assert.Null(f.Find(board, "Day2/AttendanceMonthItem/AttenItemInfo/CompleteAni"));

                // The reward waits in the mail box (the game's attendance rewards are mailed: AttendanceRewardExpireTime),
                // whose mark the lobby lights; taken there, the server's purse has it, and the lobby's top bar shows it
                // when it is next shown (the bag opened and closed), as for any gift.
                Assert.Equal(1000, me.Row.Gold);
                Assert.Equal(new[] { 100 }, me.Gifts.Where(g => g.ItemId == GameServer.Lobby.GoldItem).Select(g => g.Count).ToArray());
                f.Click(board, "CloseButton");
                f.RunUntil(() => f.Open<AttendancePopup_Month>() == null && Cache.Me.newPostFlag, 2000, "the mail box's mark");
                f.Click(f.Lobby, "PostButton");
                f.RunUntil(() => f.Open<PostGiftTab>() != null && Cache.Me.ListGift.Count == 1, 3000, "the reward in the mail box");
                f.Click(f.Open<PostGiftTab>(), "ReceiveAllButton");
                f.RunUntil(() => me.Gifts.Count == 0, 3000, "the reward taken");
                Assert.Equal(1100, me.Row.Gold);
                f.RunUntil(() => f.Open<SimpleToastPopup>() == null && f.Open<LoadingView>() == null, 1000, "the mail box still");
                f.Click(f.Open<PostForm>(), "CloseButton");
                f.RunUntil(() => f.Lobby != null && UIManager.BaseScene.currentForm == f.Lobby, 1000, "the lobby");
                f.Click(f.Lobby, "lobbyMenu/BagButton");
                f.RunUntil(() => f.Open<InventoryForm>() != null && f.Open<FadeView>() == null && f.Open<LoadingView>() == null, 3000, "the bag");
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => f.Lobby != null && UIManager.BaseScene.currentForm == f.Lobby && UIManager.BaseScene.topHud.lblValues[0].text == "1,100", 3000, "the lobby's gold");
            }
        }

        // The lobby's mark said new (from before today's stamp): the board asks again, the server refuses, nothing more is given.
        [Fact]
        public void ASecondStampTheSameDayIsRefused()
        {
            using (var f = new LobbyFixture())
            {
                f.RunUntil(() => Cache.Me.newAttendance_Accrue, 2000, "the lobby's new attendance mark");
                OpenBoard(f);
                f.RunUntil(() => f.Open<SimpleToastPopup>() != null, 2000, "the reward toast");
                f.Click(f.Open<AttendancePopup_Month>(), "CloseButton");
                f.RunUntil(() => f.Open<AttendancePopup_Month>() == null, 100, "the board closed");

                Cache.Me.newAttendance_Accrue = true;
                AttendancePopup_Month board = OpenBoard(f);
                f.Frames(60);
                Assert.Single(f.Account.Players.Single().Gifts);
                Assert.Equal(1, f.Account.Attendance[AttendanceType.Accrue].Day);
                f.Click(board, "CloseButton");
                f.RunUntil(() => f.Open<AttendancePopup_Month>() == null, 100, "the board closed");
            }
        }
    }

    /// <summary>The quest chain (l_Quest): progress counted by the server, the reward claimed in the lobby once.</summary>
    public class QuestTests
    {
        static string Text(Component under, string label)
        {
            return under.transform.Find(label).GetComponent<UILabel>().text;
        }

        static string ErrorShown(LobbyFixture f)
        {
            Popup_LabelOnlyPopup popup = f.Open<Popup_LabelOnlyPopup>();
            return popup == null ? null : Text(popup, "Label1Basic");
        }

        // The lobby starts the first quest; the quest popup shows it; opening the mail counts for it
        // (PostForm's count); back in the lobby (from the shop), the lobby's quest check claims the
        // reward and shows it (its item on a card), and the next quest is reached; the reward closed, the lobby's
        // greetings go on.
        [Fact]
        public void MailQuestCountsAndItsRewardIsClaimedInTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                ShopTests.InLobby(f);
                f.RunUntil(() => QuestHelper.GetCurrentQuestState() == QUEST_STATE.LINK, 2000, "the first quest started");
                f.Click("QuestButton");
                f.RunUntil(() => f.Open<QuestPopup>() != null && Text(f.Open<QuestPopup>(), "QuestTitleLabel") != "", 2000, "the quest popup");
                Assert.Equal("Read your mail", Text(f.Open<QuestPopup>(), "QuestTitleLabel"));
                Assert.Equal("0/1", Text(f.Open<QuestPopup>(), "ProgressBarLabel"));
                f.Click(f.Open<QuestPopup>(), "CloseButton");

                AchievementUtil.IncreaseQuestCount(QuestCode.OpenMail, true);
                f.RunUntil(() => QuestHelper.GetCurrentQuestState() == QUEST_STATE.NOTICE, 2000, "the quest done");
                Assert.Equal(1, f.Account.Players.Single().QuestCounts[1]);

                f.Click("StoreButton");
                f.RunUntil(() => UIManager.BaseScene.currentForm is ShopForm2 && f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().Any(r => r.ShopItem != null), 2000, "the shop");
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => f.Open<Popup_TitleIconTipPopup>() != null, 3000, "the quest reward");

                // The reward waits in the mail box (the game's quest rewards are mailed: QuestRewardExpireTime).
                Assert.Equal(1000, f.Account.Players.Single().Row.Gold);
                Assert.Equal(new[] { 200 }, f.Account.Players.Single().Gifts.Where(g => g.ItemId == GameServer.Lobby.GoldItem).Select(g => g.Count).ToArray());
                Assert.Contains(1, f.Account.Players.Single().QuestsRewarded);
                Assert.Equal(QUEST_STATE.START, QuestHelper.GetCurrentQuestState());
                Assert.Equal(2, f.Server.Lobby.Quests(f.Account.Players.Single()).Last().QuestId);
                Popup_TitleIconTipPopup reward = f.Open<Popup_TitleIconTipPopup>();
                Assert.Equal(l_Quest.List.Find(q => q.Id == 1).RewardItem, reward.GetComponentsInChildren<ItemCard>().Single().PlayerItem.ItemId);
                Assert.True(LobbyPopupController.isPlaying);
                f.Click(reward, "OkButton");
                f.RunUntil(() => !LobbyPopupController.isPlaying, 3000, "the lobby's greetings done");
                // The lobby learns of it by its mail box's mark (taken there, it shows in the purse as any gift).
                f.RunUntil(() => Cache.Me.newPostFlag, 2000, "the mail box's mark");
            }
        }

        // A reward is given once, and only for a quest done: the server refuses both, the game shows it, the account stays.
        [Fact]
        public void RewardTwiceOrUndoneIsRefused()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players.Single();
                lock (f.Server.Lobby) { me.QuestCounts[1] = 1; me.QuestsRewarded.Add(1); }
                ShopTests.InLobby(f);

                QuestRpcHelper.QuestCompensate(1, e => { if (e != null) RpcExceptionHandling.ShowCommonPopup(e); });
                f.RunUntil(() => (ErrorShown(f) ?? "").Contains("InvalidTaskId"), 2000, "the refusal");
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");
                QuestRpcHelper.QuestCompensate(2, e => { if (e != null) RpcExceptionHandling.ShowCommonPopup(e); });
                f.RunUntil(() => (ErrorShown(f) ?? "").Contains("TaskDontComplete"), 2000, "the refusal");

                Assert.Equal(1000, me.Row.Gold);
                Assert.Equal(100, f.Account.Row.Cash);
                Assert.NotNull(Cache.Me.Account);
                Assert.Equal(100, Cache.Me.Account.Cash);
            }
        }
    }

    /// <summary>Achievements (l_Achievement, accrued and daily), counted by what the player does, each reward claimed once.</summary>
    public class AchievementTests
    {
        static string Text(Component under, string label)
        {
            return under.transform.Find(label).GetComponent<UILabel>().text;
        }

        static AchievementItem Row(LobbyFixture f)
        {
            return f.Open<ChallengeForm>().GetComponentsInChildren<AchievementItem>().FirstOrDefault();
        }

        // The free armor box (a magic card) counts for the achievement; the challenge form's
        // achievement tab shows it done, its receive button gives the goldbars, the next one follows.
        [Fact]
        public void FreeCardCompletesTheAchievementWhoseRewardIsClaimed()
        {
            using (var f = new LobbyFixture())
            {
                ShopTests.InLobby(f);
                f.Click("StoreButton");
                f.RunUntil(() => UIManager.BaseScene.currentForm is ShopForm2 && f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().Any(r => r.ShopItem != null), 2000, "the shop");
                f.Click(f.Open<ShopForm2>(), "Tab1");
                f.Click(f.Open<ShopForm2>().GetComponentsInChildren<ShopListItem>().First(r => r.ShopItem.ProductId == 2004), "ButtonPossible");
                f.Click(f.Open<ShopItemBuyPopup>(), "FreeButton");
                f.RunUntil(() => f.Account.Players.Single().AchievementCounts.ContainsKey(1), 2000, "the achievement counted");

                // The draw's toast has come and gone.
                f.Settle();
                f.RunUntil(() => f.Open<SimpleToastPopup>() == null, 2000, "the toast gone");
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => f.Lobby != null && UIManager.BaseScene.currentForm == f.Lobby, 2000, "the lobby");
                f.Settle();
                f.Click("AchievementButton");
                // The daily tab comes first: today's achievement done too.
                f.RunUntil(() => f.Open<ChallengeForm>() != null && f.Open<ChallengeForm>().GetComponentsInChildren<DailyListItem>().Any(), 2000, "the daily tab");
                Assert.Equal("1", Text(f.Open<ChallengeForm>().GetComponentsInChildren<DailyListItem>().Single(), "AccuAchiLabel"));
                f.Click(f.Open<ChallengeForm>(), "AchievementToggle");
                f.RunUntil(() => Row(f) != null && Text(Row(f), "MaxAchiLabel") == "1", 2000, "the achievement row");
                Assert.Equal("1", Text(Row(f), "AccuAchiLabel"));

                f.Click(Row(f), "receiveButton");
                f.RunUntil(() => f.Open<SimpleToastPopup>() != null, 2000, "the reward toast");
                Assert.Equal(110, f.Account.Row.Cash);
                Assert.Equal(110, Cache.Me.Account.Cash);
                f.RunUntil(() => Text(Row(f), "MaxAchiLabel") == "5", 2000, "the next achievement");
                Assert.Equal("0", Text(Row(f), "AccuAchiLabel"));
            }
        }

        // Claimed already, or not reached yet: the server refuses, nothing more is given.
        [Fact]
        public void RewardTwiceOrNotReachedIsRefused()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = f.Account.Players.Single();
                lock (f.Server.Lobby) { me.AchievementCounts[1] = 1; me.AchievementsRewarded.Add(1); }
                ShopTests.InLobby(f);
                Exception twice = null, early = null;
                bool answered = false;
                AchievementRpcHelper.RequestCompensate(1, e => { twice = e; AchievementRpcHelper.RequestCompensate(2, e2 => { early = e2; answered = true; }); });
                f.RunUntil(() => answered, 2000, "the server's answers");

                Assert.Equal(ContentsErrorCode.InvalidAchievementData, ((Hwal2Exception)twice).ErrorCode);
                Assert.Equal(ContentsErrorCode.TaskDontComplete, ((Hwal2Exception)early).ErrorCode);
                Assert.Equal(100, f.Account.Row.Cash);
                Assert.Equal(100, Cache.Me.Account.Cash);
            }
        }
    }

    /// <summary>Hot time: the buffs the server runs (its shipped hot time from its start) show on the lobby's hot-time button and popup; none, no button.</summary>
    public class HotTimeTests
    {
        [Fact]
        public void RunningHotTimeShowsInTheLobbyAndItsPopup()
        {
            LobbyFixture f = LobbyFixture.Boot();
            using (f)
            {
                f.Server.Lobby.ScheduleHotTime(7002, DateTime.Now.AddHours(-1), 0, 0, "icon_hottime");
                f.Prepare("Robin");
                f.ToSignIn();
                if (f.SignInButtons()) f.SignInAsGuest();
                f.TapToStart();
                f.ToLobby();
                ShopTests.InLobby(f);
                f.RunUntil(() => f.Find(f.Lobby, "_hotBuffButton") != null, 2000, "the hot-time button");
                Assert.Equal(new long[] { 7001 }, Cache.Me.HotBuffers.Select(b => b.EventId).ToArray());

                f.Click(f.Lobby, "_hotBuffButton");
                f.RunUntil(() => f.Open<HotTimePopup>() != null && f.Open<HotTimePopup>().GetComponentsInChildren<HotTimeListItem>().Length == 1, 2000, "the hot-time popup");
                string left = f.Open<HotTimePopup>().GetComponentInChildren<HotTimeListItem>().transform.Find("label_Time").GetComponent<UILabel>().text;
                // The time left of the shipped two hours (the label was set within the last minute).
                TimeSpan span = f.Server.Lobby.HotTimes.Single(h => h.EventId == 7001).EndTime - DateTime.Now;
                Assert.True(span < TimeSpan.FromHours(2));
                Assert.Contains(left, new[] { span, span.Add(TimeSpan.FromMinutes(1)) }.Select(t => string.Format(LocalSwitch.GetLocalEventUIString(63), (int)t.TotalHours, t.Minutes)));
            }
        }

        [Fact]
        public void WithoutHotTimeTheButtonStaysHidden()
        {
            LobbyFixture f = LobbyFixture.Boot();
            using (f)
            {
                lock (f.Server.Lobby) f.Server.Lobby.HotTimes.Clear();
                f.Prepare("Robin");
                f.ToSignIn();
                if (f.SignInButtons()) f.SignInAsGuest();
                f.TapToStart();
                f.ToLobby();
                ShopTests.InLobby(f);
                f.Settle();
                Assert.Empty(Cache.Me.HotBuffers);
                Assert.Null(f.Find(f.Lobby, "_hotBuffButton"));
            }
        }
    }

    /// <summary>The event popup from the lobby; the attendance event (l_EventAttendanceMaster, l_EventAttendance) stamped once a day.</summary>
    public class EventTests
    {
        static EventChestItem[] Days(LobbyFixture f)
        {
            return f.Open<EventModulePopup>().GetComponentsInChildren<EventChestItem>();
        }

        [Fact]
        public void AttendanceEventGivesTheFirstDaysItemOnceToday()
        {
            using (var f = new LobbyFixture())
            {
                ShopTests.InLobby(f);
                f.Click("EventButton");
                f.RunUntil(() => f.Open<EventModulePopup>() != null && Days(f).Length == 7, 2000, "the attendance event's days");
                Assert.NotNull(f.Find(Days(f)[0], "obj_OnBtn"));
                Assert.NotNull(f.Find(Days(f)[1], "obj_ReadyBtn"));

                f.Click(Days(f)[0], "obj_OnBtn");
                f.RunUntil(() => f.Find(Days(f)[0], "obj_CompleteBtn") != null, 2000, "the first day stamped");
                Assert.NotNull(f.Open<SimpleToastPopup>());
                Assert.Contains(f.Account.Players.Single().Items, i => i.ItemId == 31002 && i.IsNew);
                Assert.Equal(1, f.Account.EventDays[5001]);
                Assert.NotNull(f.Find(Days(f)[1], "obj_ReadyBtn"));

                // Asked again the same day: refused, and the game says so.
                int items = f.Account.Players.Single().Items.Count;
                EventAchievementRpcHelper.ActionEvent(5001, null, null);
                f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null
                    && f.Open<Popup_LabelOnlyPopup>().transform.Find("Label1Basic").GetComponent<UILabel>().text.Contains("AlreadyRewardedForAttendance"), 2000, "the refusal");
                Assert.Equal(items, f.Account.Players.Single().Items.Count);
                Assert.Equal(1, f.Account.EventDays[5001]);
            }
        }
    }

    /// <summary>Event gacha (the server's shipped one, from its start): a draw paid in goldbars pays a multiple back; each draw today costs more; the daily limit holds.</summary>
    public class EventGachaTests
    {
        const long Gacha = 6001;

        static Event_GachaItem[] Shown(LobbyFixture f)
        {
            return f.Open<EventModulePopup>().GetComponentsInChildren<Event_GachaItem>().Where(i => i.gameObject.activeInHierarchy).ToArray();
        }

        static string Price(Event_GachaItem item)
        {
            return item.transform.Find("label_Money").GetComponent<UILabel>().text;
        }

        [Fact]
        public void TwoDrawsPayBackAndTheThirdIsRefused()
        {
            using (var f = new LobbyFixture())
            {
                ShopTests.InLobby(f);
                f.Click("EventButton");
                f.RunUntil(() => f.Open<EventModulePopup>() != null && f.Open<EventModulePopup>().GetComponentsInChildren<EventTabItem>().Length == 2, 2000, "the event tabs");
                f.Click(f.Open<EventModulePopup>().GetComponentsInChildren<EventTabItem>()[1], "listener");
                f.RunUntil(() => Shown(f).Length == 3, 2000, "the gacha's draws");
                Assert.Equal("10", Price(Shown(f)[0]));

                f.Click(Shown(f)[0], "Button");
                f.RunUntil(() => f.Account.GachaDrawsToday.ContainsKey(Gacha), 2000, "the first draw");
                int first = f.Account.GachaLastLotto[Gacha];
                Assert.Contains(first, new[] { 5, 10, 15 });
                f.RunUntil(() => Cache.Me.Account.Cash == 100 - 10 + first, 2000, "the goldbars");
                // The drawn panel's slots show the reward, the goldbars the draw paid back.
                f.RunUntil(() => Shown(f)[0].name.StartsWith("list_OnItem"), 2000, "the drawn panel");
                Assert.All(Shown(f), i => Assert.Equal("icon_goldbar", ItemTests.Field<string>(i, "_iconName")));

                f.Click(Shown(f)[1], "Button");
                f.RunUntil(() => f.Account.GachaDrawsToday[Gacha] == 2, 2000, "the second draw");
                Assert.Equal(100 - 10 + first - 20 + f.Account.GachaLastLotto[Gacha], f.Account.Row.Cash);

                long cash = f.Account.Row.Cash;
                f.Click(Shown(f)[2], "Button");
                f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null
                    && f.Open<Popup_LabelOnlyPopup>().transform.Find("Label1Basic").GetComponent<UILabel>().text.Contains("OverRewardedCountForMiniGame"), 2000, "the refusal");
                Assert.Equal(cash, f.Account.Row.Cash);
                Assert.Equal(2, f.Account.GachaDrawsToday[Gacha]);
            }
        }

        // A prize box's detail view given a second box lists that box's items.
        [Fact]
        public void DetailViewListsTheSecondBoxGiven()
        {
            using (var f = new LobbyFixture())
            {
                ShopTests.InLobby(f);
                var view = new GameObject("Detail").AddComponent<Event_GachaDetailView>();
                view.SetData(null, l_ItemGroup.GetGroup(9001), 1);
                view.SetData(null, l_ItemGroup.GetGroup(9101), 2);
                var shown = ItemTests.Field<System.Collections.Generic.List<vt_PlayerItem>>(view, "playerItems");
                Assert.Equal(l_ItemGroup.GetGroup(9101).Select(g => g.ItemID), shown.Select(i => i.ItemId));
            }
        }
    }
}
