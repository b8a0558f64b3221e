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

        // Job 4: a new guest makes its first character (body type and name) and goes on into the tutorial battle.
        [Fact]
        public void NewGuestCreatesItsFirstCharacterAndStartsTheTutorial()
        {
            using (var f = LobbyFixture.Boot())
            {
                CharacterNameInputPopup popup = ToNamePopup(f);
                f.Click(popup, "_ManProfile");
                f.WaitForServer();
                f.Type(popup, "_ManMake/_createManName", "Robin");
                f.Click(popup, "_ManMake/CreateButton");
                f.RunUntil(() => f.Scene == "Pvp", 30000, "the tutorial battle");

                GameServer.Lobby.Player player = f.Server.Lobby.Accounts.Single(a => a.PlatformId == f.GuestId).Players.Single();
                Assert.Equal("Robin", player.Row.PlayerName);
                Assert.Equal(BodyType.Normal, player.Row.BodyType);
                Assert.Equal(player.Row.PlayerId, f.Server.Lobby.Accounts.Single(a => a.PlatformId == f.GuestId).Row.LastPlayerId);
                Assert.True(Singleton<BattleTutorial>.isAlive());
            }
        }

        // Job 4, its rules: a name shorter than the minimum is refused before asking; a name another player has
        // is refused by the server, and the error is shown; no character is made.
        [Fact]
        public void CreateRefusesShortAndTakenNames()
        {
            using (var f = LobbyFixture.Boot())
            {
                lock (f.Server.Lobby)
                    f.Server.Lobby.CreatePlayer(f.Server.Lobby.SignIn("Guest", "someone-else", "EN", "KR"), BodyType.Small, "Robin");
                CharacterNameInputPopup popup = ToNamePopup(f);
                f.Click(popup, "_ManProfile");
                f.WaitForServer();
                f.Type(popup, "_ManMake/_createManName", "R");
                f.Click(popup, "_ManMake/CreateButton");
                Assert.Contains(f.OpenScreens(), s => s.StartsWith("Popup_LabelOnlyPopup") && s.Contains(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LIMIT_CREATE_NAME)));
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");

                f.Type(popup, "_ManMake/_createManName", "Robin");
                f.Click(popup, "_ManMake/CreateButton");
                f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null, 3000, "the error");
                Assert.Contains(f.OpenScreens(), s => s.StartsWith("Popup_LabelOnlyPopup") && s.Contains(ContentsErrorCode.PlayernameAlreadyExists.ToString()));
                Assert.Empty(f.Server.Lobby.Accounts.Single(a => a.PlatformId == f.GuestId).Players);
                Assert.Equal("LobbyNew", f.Scene);
                Assert.NotNull(f.Open<CharSelectForm>());
            }
        }

        static CharacterNameInputPopup ToNamePopup(LobbyFixture f)
        {
            f.ToSignIn();
            f.TapToStart();
            f.RunUntil(() => f.Open<CharSelectForm>() != null && f.Find(f.Open<CharSelectForm>(), "manNotMake") != null, 30000, "the character select");
            f.Settle();
            f.Click(f.Open<CharSelectForm>(), "manNotMake");
            f.RunUntil(() => f.Open<CharacterNameInputPopup>() != null, 3000, "the name popup");
            return f.Open<CharacterNameInputPopup>();
        }

        // Job 6: from the lobby the character select opens; the other character is chosen, and the lobby opens
        // again with it.
        [Fact]
        public void SwitchesToTheOtherCharacter()
        {
            using (var f = LobbyFixture.Boot())
            {
                GameServer.Lobby.Account account = f.Prepare("Robin");
                GameServer.Lobby.Player marian = f.AddCharacter("Marian", BodyType.Small);
                account.Row.LastPlayerId = account.Players[0].Row.PlayerId;
                f.ToSignIn();
                f.TapToStart();
                f.ToLobby();
                Assert.Equal("Robin", Cache.Me.SelectedPlayer.PlayerName);

                f.Click(f.Open<LobbyTopHud>(), "profile/CharSelectButton");
                f.RunUntil(() => f.Open<CharSelectForm>() != null, 3000, "the character select");
                f.Settle();
                f.Click(f.Open<CharSelectForm>(), "womanProfile");
                f.RunUntil(() => f.Open<CharacterNameInputPopup>() != null, 3000, "the character's popup");
                f.Click(f.Open<CharacterNameInputPopup>(), "_WomanProfile");
                f.RunUntil(() => f.Lobby != null && Cache.Me.SelectedPlayer.PlayerId == marian.Row.PlayerId, 30000, "the lobby with Marian");

                Assert.Equal("Marian", Cache.Me.SelectedPlayer.PlayerName);
                Assert.Equal(marian.Row.PlayerId, account.Row.LastPlayerId);
                Assert.Equal(marian.Row.PlayerId, f.Server.LobbyConnections.Sessions.Single(s => s.AccountId == account.Row.AccountId).PlayerId);
            }
        }

        // Job 45: the options from the lobby's top bar: push notices off (sent when the options close), friendly
        // matches refused (sent at once), the language changed (its texts downloaded, the lobby opened again).
        [Fact]
        public void OptionsSetPushFriendlyMatchesAndLanguage()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player robin = f.Account.Players[0];
                f.Account.PushAlarm = true;
                f.Click(f.Open<LobbyTopHud>(), "OptionButton");
                f.RunUntil(() => f.Open<OptionGameTab>() != null, 3000, "the options' game tab");
                OptionGameTab tab = f.Open<OptionGameTab>();

                f.Click(tab, "FriendlyMatchOffButton");
                f.WaitForServer();
                f.Frames(2);
                Assert.True(robin.Row.RejectFriendlyMatch);
                Assert.True(Cache.Me.SelectedPlayer.RejectFriendlyMatch);
                Assert.NotNull(f.Find(tab, "FriendlyMatchOffMark"));

                f.Click(tab, "PushOffButton");
                Assert.Equal(0, Singleton<OptionInfo>.I.Push);
                Assert.True(f.Account.PushAlarm);
                f.Click(f.Open<OptionForm>(), "CloseButton");
                f.RunUntil(() => !f.Account.PushAlarm, 3000, "the push setting on the server");

                f.Click(f.Open<LobbyTopHud>(), "OptionButton");
                f.RunUntil(() => f.Open<OptionGameTab>() != null, 3000, "the options' game tab");
                f.Click(f.Open<OptionGameTab>(), "LanguageButton");
                f.RunUntil(() => f.Open<OptionLanguagePopup>() != null, 3000, "the language popup");
                f.Click(f.Open<OptionLanguagePopup>(), "KorButton");
                f.RunUntil(() => f.Open<OptionLanguagePopup>() == null && f.Open<OptionForm>() == null && f.Lobby != null, 30000, "the lobby again");
                Assert.Equal(LocalLanguage.KO, LocalSwitch.CurLocal);
            }
        }
    }
}
