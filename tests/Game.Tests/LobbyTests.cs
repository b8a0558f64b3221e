using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start and the lobby's own features, driven as a user would from scene Main.</summary>
    public class LobbyTests
    {
        // The boot asks to download the patch, then for the terms (clicks as the player makes them, through
        // each button to its handler); the terms' button stores the consent and closes the popup; the guest is then
        // signed in on its own (the game is set for guests only) and the screen waits for a tap.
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
                LoginAgreement agreement = f.Open<LoginAgreement>();
                f.Click(agreement, "Button");
                f.RunUntil(f.TapToStartShown, 30000, "the tap to start");

                Assert.True(LoginAgreement.GetAgreement());
                Assert.False(agreement.gameObject.activeInHierarchy);
                Assert.NotEmpty(l_Item.List);
                GameServer.Lobby.Account account = f.Server.Lobby.Accounts.Single(a => a.PlatformId == f.GuestId);
                Assert.Equal(account.Row.AccountId, Cache.Me.recentCertificate.AccountId);
                Assert.Empty(account.Players);
            }
        }

        // With the service-info server out of reach at both its addresses (no network), the boot
        // says so (its error popup, OK quits) instead of waiting on the loading screen for ever.
        [Fact]
        public void BootWithoutTheServiceInfoSaysSo()
        {
            using (var f = LobbyFixture.Boot())
            {
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
                f.Load();
                string code = "(" + (int)Hwal2ClientErrorCode.UdwWWWRequestException + ")";
                f.RunUntil(() => f.OpenScreens().Any(s => s.Contains(code)), 3000, "the service-info error");
            }
        }

        // The guest's tap to start joins, selects the last character and opens the lobby.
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

        // Started again on the same device, the game asks nothing, signs the same guest in on its own, and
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

        // A tap while the lobby connection is lost says so and signs in again; the next tap starts.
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

        // A new guest makes its first character (body type and name) and goes on into the tutorial battle.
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

        // A name shorter than the minimum is refused before asking; a name another player has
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

        // From the lobby the character select opens; the other character is chosen, and the lobby opens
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

        // The options from the lobby's top bar: push notices off (sent when the options close), friendly
        // matches refused (sent at once), the language changed (its texts downloaded, the lobby opened again), and
        // changed back with the network down (the failure told).
        [Fact]
        public void OptionsSetPushFriendlyMatchesAndLanguage()
        {
            using (var f = new LobbyFixture())
            {
                void OpenLanguages()
                {
                    f.Click(f.Open<LobbyTopHud>(), "OptionButton");
                    f.RunUntil(() => f.Open<OptionGameTab>() != null, 3000, "the options' game tab");
                    f.Click(f.Open<OptionGameTab>(), "LanguageButton");
                    f.RunUntil(() => f.Open<OptionLanguagePopup>() != null, 3000, "the language popup");
                }

                GameServer.Lobby.Player robin = f.Account.Players[0];
                f.Account.PushAlarm = true;
                f.Click(f.Open<LobbyTopHud>(), "OptionButton");
                f.RunUntil(() => f.Open<OptionGameTab>() != null, 3000, "the options' game tab");
                OptionGameTab tab = f.Open<OptionGameTab>();

                f.Click(tab, "FriendlyMatchOffButton");
                f.RunUntil(() => robin.Row.RejectFriendlyMatch && Cache.Me.SelectedPlayer.RejectFriendlyMatch, 3000, "the friendly-match refusal answered");
                f.Frames(2);
                Assert.True(robin.Row.RejectFriendlyMatch);
                Assert.NotNull(f.Find(tab, "FriendlyMatchOffMark"));

                f.Click(tab, "PushOffButton");
                Assert.Equal(0, Singleton<OptionInfo>.I.Push);
                Assert.True(f.Account.PushAlarm);
                f.Click(f.Open<OptionForm>(), "CloseButton");
                f.RunUntil(() => !f.Account.PushAlarm, 3000, "the push setting on the server");

                OpenLanguages();
                f.Click(f.Open<OptionLanguagePopup>(), "KorButton");
                f.RunUntil(() => f.Open<OptionLanguagePopup>() == null && f.Open<OptionForm>() == null && f.Lobby != null, 30000, "the lobby again");
                Assert.Equal(LocalLanguage.KO, LocalSwitch.CurLocal);

                // Back to English with the network down: the failed download of its texts is told, and the OK
                // opens the lobby again.
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
                OpenLanguages();
                f.Click(f.Open<OptionLanguagePopup>(), "EngButton");
                string failed = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(10);
                f.RunUntil(() => f.OpenScreens().Any(s => s.Contains(failed)), 3000, "the download's failure told");
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");
                f.RunUntil(() => f.Open<OptionLanguagePopup>() == null && f.Lobby != null, 30000, "the lobby again");
            }
        }

        // The account is deleted from the options (asked, then told); the game leaves the lobby server,
        // forgets the guest's sign-in and the agreement to the terms, and starts again: its empty guest id signs
        // in as a new guest, whose tap to start goes to the character select.
        [Fact]
        public void WithdrawsFromTheOptionsAndStartsAgain()
        {
            using (var f = new LobbyFixture())
            {
                ToAccountTab(f);
                f.Click(f.Open<OptionAccountTab>(), "DropOutButton");
                f.RunUntil(() => f.Open<NoticeOptionPopup>() != null, 3000, "the question");
                f.Click(f.Open<NoticeOptionPopup>(), "DropOutBtn");
                f.RunUntil(() => f.Account.WithdrawalRequested && f.Open<NoticeOptionPopup>() != null, 3000, "the deletion");
                f.Click(f.Open<NoticeOptionPopup>(), "CenterOKBtn");
                f.RunUntil(() => f.Scene == "CI", 30000, "the start again");

                Assert.False(LoginAgreement.GetAgreement());
                Assert.Equal("", PlayerPrefs.GetString("platformpid"));
                Assert.DoesNotContain(f.Server.LobbyConnections.Sessions, s => s.AccountId == f.Account.Row.AccountId);

                f.RunStartUntil(f.TapToStartShown, "the tap to start");
                f.TapToStart();
                f.RunUntil(() => f.Open<CharSelectForm>() != null && f.Find(f.Open<CharSelectForm>(), "manNotMake") != null, 30000, "the character select");
                GameServer.Lobby.Account guest = f.Server.Lobby.Accounts.Single(a => a.PlatformId == "");
                Assert.Equal(guest.Row.AccountId, Cache.Me.Account.AccountId);
                Assert.Empty(guest.Players);
            }
        }

        // At the sign-in of an account whose deletion is asked for, the game asks whether to cancel it;
        // cancelled, the game starts again into the lobby.
        [Fact]
        public void CancelsTheWithdrawalAtSignIn()
        {
            using (var f = LobbyFixture.Boot())
            {
                f.Prepare("Robin").WithdrawalRequested = true;
                f.Load();
                f.RunStartUntil(() => f.Find("PermissionButton/ExitButton") != null, "the question to cancel the deletion");
                f.Click("PermissionButton/ExitButton");
                f.RunUntil(() => !f.Account.WithdrawalRequested && f.Find(f.Open<Popup_LabelOnlyPopup>(), "OkButton") != null, 3000, "the cancel");
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");
                f.RunUntil(() => f.Scene == "CI", 3000, "the start again");
                f.RunUntil(f.TapToStartShown, 30000, "the tap to start");
                f.TapToStart();
                f.ToLobby();
                Assert.Equal("Robin", Cache.Me.SelectedPlayer.PlayerName);
            }
        }

        // An account whose deletion is asked for cannot join.
        [Fact]
        public void WithdrawnAccountCannotJoin()
        {
            using (var f = LobbyFixture.Boot())
            {
                f.Prepare("Robin").WithdrawalRequested = true;
                f.Load();
                f.RunStartUntil(() => f.Find("PermissionButton/LinkButton") != null, "the question to cancel the deletion");
                // Kept: the sign-in fails and goes back to the start of sign-in; no join.
                f.Click("PermissionButton/LinkButton");
                f.Frames(10);
                Assert.True(f.Account.WithdrawalRequested);
                Assert.DoesNotContain(f.Server.LobbyConnections.Sessions, s => s.AccountId == f.Account.Row.AccountId && s.Joined);
                Assert.Equal("LoginNetTest", f.Scene);
            }
        }

        static void ToAccountTab(LobbyFixture f)
        {
            f.Click(f.Open<LobbyTopHud>(), "OptionButton");
            f.RunUntil(() => f.Open<OptionGameTab>() != null, 3000, "the options");
            f.Click(f.Open<OptionForm>(), "AccountToggle");
            f.RunUntil(() => f.Open<OptionAccountTab>() != null, 3000, "the account tab");
        }

        // The character's detail from the lobby's profile: its detail (name, worn items, no skill equipped, its
        // attack per second), then its battle statistics (a line for each kind of weapon it has).
        [Fact]
        public void ShowsTheCharactersDetailAndStatistics()
        {
            using (var f = new LobbyFixture())
            {
                f.Click(f.Open<LobbyTopHud>(), "profile/DetailButton");
                f.RunUntil(() => f.Open<CharacterDetail>() != null, 3000, "the character's detail");
                CharDetailInfo form = f.Open<CharDetailInfo>();
                Assert.Equal("Robin", form.DetailInfo.Player.PlayerName);
                Assert.Equal(f.Account.Players[0].Costume.Weapon, form.DetailInfo.EquipItem.Single(i => l_Item.List.Find(t => t.Id == i.ItemId).MainCategory == ItemMainCategory.Weapon).ItemUiid);
                CharacterDetail detail = f.Open<CharacterDetail>();
                f.RunUntil(() => !string.IsNullOrEmpty(detail.AttackPerSecLabel.text), 600, "the attack per second");
                Assert.False(detail.SkillIconList.Any(icon => icon.gameObject.activeSelf));

                f.Click(form, "StatisticsTab");
                f.RunUntil(() => f.Open<CharacterStatistics>() != null, 3000, "the statistics");
                Assert.Null(f.Open<CharacterDetail>());
                Assert.Equal(new[] { ItemSubCategory.ShortBow }, form.BattleStatisticsInfoList.Select(b => b.WeaponType).ToArray());
            }
        }

        // Rename (from the character's detail): a name another player has is refused by the server and
        // costs nothing; a free name is taken for the cash the system variable names.
        [Fact]
        public void RenamesForCashButNotToATakenName()
        {
            using (var f = new LobbyFixture())
            {
                lock (f.Server.Lobby)
                    f.Server.Lobby.CreatePlayer(f.Server.Lobby.SignIn("Guest", "someone-else", "EN", "KR"), BodyType.Small, "Marian");
                GameServer.Lobby.Player robin = f.Account.Players[0];
                long cash = f.Account.Row.Cash;
                f.Click(f.Open<LobbyTopHud>(), "profile/DetailButton");
                f.RunUntil(() => f.Open<CharacterDetail>() != null, 3000, "the character's detail");

                Rename(f, "Marian");
                f.RunUntil(() => f.OpenScreens().Any(s => s.Contains(ContentsErrorCode.PlayernameAlreadyExists.ToString())), 3000, "the refusal");
                Assert.Equal("Robin", robin.Row.PlayerName);
                Assert.Equal(cash, f.Account.Row.Cash);
                f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");

                Rename(f, "Robert");
                f.RunUntil(() => Cache.Me.SelectedPlayer.PlayerName == "Robert", 3000, "the new name");
                Assert.Equal("Robert", robin.Row.PlayerName);
                Assert.Equal(cash - l_SystemVariable.GetData<int>("ChangeCharacterNameCashCount"), f.Account.Row.Cash);
            }
        }

        static void Rename(LobbyFixture f, string name)
        {
            if (f.Open<Popup_LabelMessageInput>() == null)
                f.Click(f.Open<CharacterDetail>(), "RenameButton");
            Popup_LabelMessageInput input = f.Open<Popup_LabelMessageInput>();
            f.Type(input, "CheckInput", name);
            f.Click(input, "PriceButton");
            // The price asked again: OK.
            f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");
        }

        // A guest in Korea may link its account to Kakao only (no Facebook row; the code row offers no
        // link); the Kakao sign-in answers as nobody signed in, so nothing is linked and the guest stays.
        [Fact]
        public void GuestInKoreaMayLinkOnlyKakaoWhichSignsNobodyIn()
        {
            using (var f = new LobbyFixture())
            {
                ToAccountTab(f);
                OptionAccountTab tab = f.Open<OptionAccountTab>();
                Assert.Null(f.Find(tab, "FacebookButtons/OnButton"));
                Assert.Null(f.Find(tab, "OTPButtons/OnButton"));
                Assert.NotNull(f.Find(tab, "OTPButtons/OffButton"));

                f.Click(tab, "KakaoButtons/OnButton");
                f.Frames(30);
                Assert.NotNull(f.Find(tab, "KakaoButtons/OnButton"));
                Assert.Equal(LoginCode.Guest, UnitySingletonPersistent<SocialManager>.I.GetConnectIdpType());
                Assert.Equal(f.Account, f.Server.Lobby.SignIn("Guest", f.GuestId, "EN", "KR"));
            }
        }

        // The sign-in screen's code input: a wrong code is refused and nothing changes; the code
        // issued for another account links this device's sign-in to it, and the game starts again into that account.
        [Fact]
        public void OneTimeCodeLinksTheSignInToAnotherAccount()
        {
            using (var f = LobbyFixture.Boot())
            {
                string code;
                GameServer.Lobby.Account other;
                lock (f.Server.Lobby)
                {
                    other = f.Server.Lobby.SignIn("Guest", "other-device", "EN", "KR");
                    f.Server.Lobby.CreatePlayer(other, BodyType.Small, "Marian");
                    other.Row.IsFinishedTutorial = true;
                    other.Row.FinishedTutorial = Enum.GetValues(typeof(TutorialCode)).Cast<int>().Aggregate(0, (a, b) => a | b);
                    code = f.Server.Lobby.IssueOtp(other, 600);
                }
                f.ToSignIn();
                f.Open<SocialConnectView>().OnOTPLinkedBtn();
                Popup_LabelMessageInput input = f.Open<Popup_LabelMessageInput>();

                f.Type(input, "CheckInput", "00000000");
                f.Click(input, "OkButton");
                f.RunUntil(() => f.Open<SimpleToastPopup>() != null, 3000, "the refusal");
                Assert.Equal("LoginNetTest", f.Scene);

                f.Type(input, "CheckInput", code);
                f.Click(input, "OkButton");
                f.RunUntil(() => f.Scene == "CI", 3000, "the start again");
                f.RunUntil(f.TapToStartShown, 30000, "the tap to start");
                f.TapToStart();
                f.ToLobby();
                Assert.Equal(other.Row.AccountId, Cache.Me.Account.AccountId);
                Assert.Equal("Marian", Cache.Me.SelectedPlayer.PlayerName);
            }
        }

        // The notice board (signed for the account) opens in the web view and closes; the survey opens in
        // the browser at the survey address for the language, the game and the device.
        [Fact]
        public void NoticeBoardAndSurveyFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                f.Click(f.Lobby, "NoticeBoardButton");
                WebViewPopup_Notice board = f.Open<WebViewPopup_Notice>();
                f.Frames(1);
                WebViewObject view = f.Find("WebNoticeObject").GetComponent<WebViewObject>();
                long account = Cache.Me.Account.AccountId;
                string sign = ZENVIRIX.MD5String.GetHashString(string.Format("1010{0}{1}1{2}", AppConfig.GetNoticePlatformCode(), AppConfig.GetPusn(), account));
                Assert.True(view.Visibility);
                Assert.Equal(string.Format(AppConfig.GetNoticeBoadURL(false), 1010, 12, 1, AppConfig.GetNoticeLanguageCode(),
                    AppConfig.GetCountryCode().ToLower(), AppConfig.GetNoticePlatformCode(), AppConfig.GetPusn(), account, sign), view.Url);
                f.Click(board, "CloseButton");
                Assert.False(view.Visibility);

                f.Click(f.Lobby, "ServeyButton");
                f.RunUntil(() => f.Open<ServeyPopup>() != null, 300, "the survey");
                f.Click(f.Open<ServeyPopup>(), "ServeyButton");
                Assert.StartsWith(l_SystemVariable.GetData<string>(SystemVariable.SurveyURL).Split('?')[0] + "?", Application.OpenedURL);
                Assert.EndsWith("&ssn=" + AppConfig.APP_SSN + "&gusn=" + f.GuestId, Application.OpenedURL);
                Assert.DoesNotContain("{", Application.OpenedURL);
            }
        }

        // The review: when the lobby learns a review trigger is on (an arena win, as GetTimeBoxes' extras
        // say), the review popup asks; an answer marks the review done on the server and opens the survey.
        [Fact]
        public void ReviewAnsweredIsMarkedDoneOnTheServer()
        {
            using (var f = new LobbyFixture())
            {
                Cache.Me.ExtraList = new List<Extra> { new Extra { ExtraId = (int)ReviewHelp.ReviewHelper.eExtraId.Arena, Value = (int)ReviewHelp.ReviewHelper.eStat.Active } };
                ReviewHelp.ReviewHelper.ShowReviewPopup();
                f.Frames(1);
                ReviewPopup popup = f.Open<ReviewPopup>();
                Assert.NotNull(f.Find(popup, "LaterBtn"));
                f.Click(popup, "BadButton");
                f.RunUntil(() => f.Open<ReviewPopup>() == null, 3000, "the answer sent");
                Assert.Equal((int)ReviewHelp.ReviewHelper.eStat.Active, f.Account.Players[0].ExtraActions[(int)ReviewHelp.ReviewHelper.eExtraId.ReviewPopup]);
                Assert.Equal(AppConfig.GetReviewURL(), Application.OpenedURL);
            }
        }
    }
}
