using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SdkTests
    {
        // Issue 9: a device that once linked Facebook (its auto sign-in flag stored) and agreed to the terms: the
        // sign-in's automatic step asks the Facebook and Kakao stand-ins, which answer nobody signed in, so the
        // Facebook flag is cleared and the sign-in goes on as a guest: the server knows a guest account, and the
        // touch screen waits with the certificate.
        [Fact]
        public void SignInStandInsLeaveTheLoginOnItsGuestPath()
        {
            using (var f = LobbyFixture.Boot())
            {
                PlayerPrefs.SetInt("Facebook", 1);
                PlayerPrefs.SetInt("Agreement", 1);
                f.ToSignIn();
                f.RunUntil(f.TapToStartShown, 30000, "the touch screen after the automatic sign-in");
                f.WaitForServer();

                SocialManager social = UnitySingletonPersistent<SocialManager>.I;
                Assert.NotEqual(ConnectState.CONNECTED, social.GetSocialState(LoginCode.Facebook));
                Assert.NotEqual(ConnectState.CONNECTED, social.GetSocialState(LoginCode.Kakao));
                Assert.Equal(ConnectState.CONNECTED, social.GetSocialState(LoginCode.Guest));
                Assert.Equal(0, PlayerPrefs.GetInt("Facebook", 0));
                Assert.NotNull(Cache.Me.recentCertificate);
                GameServer.Lobby.Account account = f.Server.Lobby.FindAccount(Cache.Me.recentCertificate.AccountId);
                Assert.Equal("Guest", account.Platform);
                Assert.Single(f.Server.Lobby.Accounts);
            }
        }

        // Issue 9: a signed-in guest with a character, in the lobby, buys a product the market sells (a row of the
        // product store table; the shipped table lists none): StoreManager (added by GameManager.RequsetIAP) heard
        // from the billing stand-in that the product query failed, then issues the purchase with the lobby and
        // hands it to the billing, which answers unpaid: the purchase-failed message shows, nothing is paid.
        [Fact]
        public void BillingStandInRefusesAPurchaseThroughTheStoreManager()
        {
            using (var f = new LobbyFixture())
            {
                long cash = f.Account.Row.Cash;
                l_ProductStore.AddToForSecure(new l_ProductStore { ProductId = 1, MarketType = (int)MarketType.Google, MarketPid = "gem.pack.1" });
                GameManager game = UnitySingletonPersistent<GameManager>.I;
                f.RunUntil(() => game.StoreMgr != null && game.StoreMgr.IsReady, 30000, "the store's product query");
                Assert.False(game.RequsetIAP());

                bool paid = false;
                game.StoreMgr.RequestBuy("gem.pack.1", () => paid = true);
                string failed = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_Common), string.Empty);
                Assert.NotEmpty(failed.Trim());
                f.RunUntil(() => Object.FindObjectsOfType<UILabel>().Any(l => l.text == failed && l.gameObject.activeInHierarchy), 30000, "the purchase-failed message");
                Assert.False(paid);
                Assert.Equal(cash, f.Account.Row.Cash);
                l_ProductStore.RemoveAt(l_ProductStore.List.Count - 1);
            }
        }
    }
}
