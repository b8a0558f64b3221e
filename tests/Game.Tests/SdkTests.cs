using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SdkTests
    {
        // A device that once linked Facebook (its auto sign-in flag stored) and agreed to the terms: the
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
    }
}
