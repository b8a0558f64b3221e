using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start and the lobby's own jobs, driven as a user would from scene Main.</summary>
    public class LobbyTests
    {
        // Job 1: the boot asks to download the patch, then for the terms; the guest is then signed in on its own
        // (the game is set for guests only) and the screen waits for a tap.
        [Fact]
        public void BootAsksForThePatchAndTheTermsThenWaitsForATap()
        {
            using (var f = LobbyFixture.Boot())
            {
                f.Load();
                f.RunUntil(() => f.PatchQuestion() != null, 30000, "the patch question");
                Assert.Equal("LoginNetTest", f.Scene);
                f.Click(f.PatchQuestion(), "OkButton");
                f.RunUntil(() => f.Open<LoginAgreement>() != null, 30000, "the terms");
                Assert.False(LoginAgreement.GetAgreement());
                f.Click(f.Open<LoginAgreement>(), "Button");
                f.RunUntil(f.TapToStartShown, 30000, "the tap to start");

                Assert.True(LoginAgreement.GetAgreement());
                Assert.NotEmpty(l_Item.List);
                GameServer.Lobby.Account account = f.Server.Lobby.Accounts.Single(a => a.PlatformId == f.GuestId);
                Assert.Equal(account.Row.AccountId, Cache.Me.recentCertificate.AccountId);
                Assert.Empty(account.Players);
            }
        }

        // Job 2: the guest's tap to start joins, selects the last character and opens the lobby.
        [Fact]
        public void GuestTapsToStartAndReachesTheLobby()
        {
            using (var f = LobbyFixture.Boot())
            {
                GameServer.Lobby.Account account = f.Prepare("Robin");
                f.ToSignIn();
                f.TapToStart();
                f.ToLobby();

                Assert.NotNull(f.Lobby);
                Assert.Equal(account.Row.AccountId, Cache.Me.Account.AccountId);
                Assert.Equal("Robin", Cache.Me.SelectedPlayer.PlayerName);
                GameServer.LobbySession session = f.Server.LobbyConnections.Sessions.Single(s => s.AccountId == account.Row.AccountId);
                Assert.True(session.Joined);
                Assert.Equal(account.Players[0].Row.PlayerId, session.PlayerId);
            }
        }

        // Job 3: started again on the same device, the game asks nothing, signs the same guest in on its own, and
        // the tap goes to the lobby with the same account.
        [Fact]
        public void ReturningGuestIsSignedInAgainAndTapsToTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                long accountId = Cache.Me.Account.AccountId;
                f.Relaunch();
                f.Load();
                bool asked = false;
                f.RunUntil(() =>
                {
                    asked |= f.PatchQuestion() != null || f.Open<LoginAgreement>() != null && f.Find(f.Open<LoginAgreement>(), "Button") != null;
                    return f.TapToStartShown();
                }, 30000, "the tap to start");
                Assert.False(asked);
                f.TapToStart();
                f.ToLobby();

                Assert.Equal(accountId, Cache.Me.Account.AccountId);
                Assert.Equal("Robin", Cache.Me.SelectedPlayer.PlayerName);
                Assert.Single(f.Server.Lobby.Accounts.Where(a => a.PlatformId == f.GuestId));
            }
        }

        // Job 3, its rule: a tap while the lobby connection is lost says so and signs in again; the next tap starts.
        [Fact]
        public void TapWithoutConnectionSignsInAgain()
        {
            using (var f = LobbyFixture.Boot())
            {
                f.Prepare("Robin");
                f.ToSignIn();
                PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.Disconnect();
                f.Find(f.Open<SocialConnectView>(), "TouchScreen").SendMessage("OnClick");
                Assert.NotNull(f.Open<SimpleToastPopup>());
                f.RunUntil(() => f.SignInStep() is SocialLoginState, 3000, "the sign-in again");
                f.RunUntil(f.TapToStartShown, 30000, "the tap to start");
                Assert.True(PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected);
                f.TapToStart();
                f.ToLobby();
                Assert.Equal("Robin", Cache.Me.SelectedPlayer.PlayerName);
            }
        }
    }
}
