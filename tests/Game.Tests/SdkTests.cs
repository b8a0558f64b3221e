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
            using (var start = new LoginStart())
            {
                Cache.Me.recentCertificate = null;
                PlayerPrefs.SetInt("Facebook", 1);
                PlayerPrefs.SetInt("Agreement", 1);
                start.RunUntil(() => LoginStart.Open<Popup_LabelOnlyPopup>() != null, "the patch question");
                LoginStart.Open<Popup_LabelOnlyPopup>().transform.Find("OkButton").gameObject.SendMessage("OnClick");
                start.RunUntil(() => LoginStart.Open<SocialConnectView>() != null && LoginStart.Open<SocialConnectView>().TouchScreen.activeInHierarchy,
                    "the touch screen after the automatic sign-in");

                SocialManager social = UnitySingletonPersistent<SocialManager>.I;
                Assert.NotEqual(ConnectState.CONNECTED, social.GetSocialState(LoginCode.Facebook));
                Assert.NotEqual(ConnectState.CONNECTED, social.GetSocialState(LoginCode.Kakao));
                Assert.Equal(ConnectState.CONNECTED, social.GetSocialState(LoginCode.Guest));
                Assert.Equal(0, PlayerPrefs.GetInt("Facebook", 0));
                Assert.NotNull(Cache.Me.recentCertificate);
                GameServer.Lobby.Account account = start.Server.Lobby.FindAccount(Cache.Me.recentCertificate.AccountId);
                Assert.Equal("Guest", account.Platform);
                Assert.Single(start.Server.Lobby.Accounts);
            }
        }

        // Issue 9: a signed-in guest with a character, in the lobby scene, buys a product the market sells (a row of
        // the product store table; the shipped table lists none): StoreManager (added by GameManager.RequsetIAP)
        // hears from the billing stand-in that the product query failed, then issues the purchase with the lobby
        // and hands it to the billing, which answers unpaid: the purchase-failed message shows, nothing is paid.
        [Fact]
        public void BillingStandInRefusesAPurchaseThroughTheStoreManager()
        {
            using (var start = new LoginStart())
            {
                Cache.Me.recentCertificate = null;
                PlayerPrefs.SetInt("Agreement", 1);
                start.RunUntil(() => LoginStart.Open<Popup_LabelOnlyPopup>() != null, "the patch question");
                LoginStart.Open<Popup_LabelOnlyPopup>().transform.Find("OkButton").gameObject.SendMessage("OnClick");
                start.RunUntil(() => LoginStart.Open<SocialConnectView>() != null && LoginStart.Open<SocialConnectView>().TouchScreen.activeInHierarchy, "the touch screen");
                LoginStart.Open<SocialConnectView>().TouchScreen.SendMessage("OnClick");
                start.RunUntil(() => LoginStart.Open<CharSelectForm>() != null, "the character select after joining");

                vPlayer made = null;
                AuthRpcHelper.CreatePlayer(BodyType.Normal, "Buyer", (r, e) => made = r);
                start.RunUntil(() => made != null, "the new character");
                bool selected = false;
                AuthRpcHelper.SelectPlayer(made.Player.PlayerId, (r, e) => selected = e == null);
                start.RunUntil(() => selected, "the character selected");
                long cash = start.Server.Lobby.FindAccount(Cache.Me.recentCertificate.AccountId).Row.Cash;

                l_ProductStore.AddToForSecure(new l_ProductStore { ProductId = 1, MarketType = (int)MarketType.Google, MarketPid = "gem.pack.1" });
                GameManager game = UnitySingletonPersistent<GameManager>.I;
                Assert.False(game.RequsetIAP());
                start.RunUntil(() => game.StoreMgr.IsReady, "the store's product query");
                Assert.False(game.RequsetIAP());

                bool paid = false;
                game.StoreMgr.RequestBuy("gem.pack.1", () => paid = true);
                string failed = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_Common), string.Empty);
                Assert.NotEmpty(failed.Trim());
                start.RunUntil(() => Object.FindObjectsOfType<UILabel>().Any(l => l.text == failed && l.gameObject.activeInHierarchy), "the purchase-failed message", 20);
                Assert.False(paid);
                Assert.Equal(cash, start.Server.Lobby.FindAccount(Cache.Me.recentCertificate.AccountId).Row.Cash);
                l_ProductStore.RemoveAt(l_ProductStore.List.Count - 1);
            }
        }
    }
}
