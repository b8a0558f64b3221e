using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Guilds, friends, mail and chat from the lobby, with other players made on the server.</summary>
    public class SocialTests
    {
        // The lobby's guild button, the making tab: a name, "asks to join", create, confirm; the guild is made for its gold and shown as joined
        // (the making tab gone).
        [Fact]
        public void CreateAGuildFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = Me(f);
                long gold = me.Row.Gold;
                GuildMakeTab make = OpenGuildTab<GuildMakeTab>(f, 1);
                f.Frames(2);
                f.Type(make, "GuildNameInput", "Archers");
                f.Click(make.JoinTypeToggles[2].gameObject);
                f.Click(make, "MakeButton");
                ClickOk(f);
                f.RunUntil(() => Label(f) == Text(UI_MESSAGE.GuildPopupCreateSuccess, "Archers"), 3000, "the guild made");
                ClickOk(f);
                GuildForm_AfterJoin guild = Joined(f);
                Assert.Equal("Archers", guild.GuildInfo.Name);
                Assert.Equal(GameServer.Lobby.GradeMaster, guild.MyGuildMember.Grade);
                Assert.Equal(GameServer.Lobby.JoinRequest, guild.GuildInfo.JoinType);
                Assert.Equal(gold - 500, me.Row.Gold);
                Assert.Null(f.Open<GuildMakeTab>());
            }
        }

        // A guild found by name and asked to join (it waits in the request tab), then a free guild of the list joined at once.
        [Fact]
        public void FindAndJoinAGuild()
        {
            using (var f = new LobbyFixture())
            {
                Guild(f, "Ann", "Asking", GameServer.Lobby.JoinRequest);
                GameServer.Lobby.Guild free = Guild(f, "Bob", "Open", GameServer.Lobby.JoinFree);
                GuildRecommendTab list = OpenGuildTab<GuildRecommendTab>(f, 0);
                f.RunUntil(() => Row(f, "Open") != null, 3000, "the guild list");
                f.Type(list, "GuildNameInput", "Ask");
                f.Click(list, "FindButton");
                f.RunUntil(() => Row(f, "Asking") != null && Row(f, "Open") == null, 3000, "the guild found");
                f.Click(Row(f, "Asking"), "RequestJoinBtnObj");
                f.RunUntil(() => Label(f) == Text(UI_MESSAGE.GuildPopupRequestJoin, "Asking"), 3000, "the request sent");
                ClickOk(f);
                f.Click(f.Open<GuildForm_BeforeJoin>().toggles[2].gameObject);
                f.RunUntil(() => f.Open<GuildRequestTab>() != null && Row(f, "Asking") != null, 3000, "the request listed");
                f.Click(f.Open<GuildForm_BeforeJoin>().toggles[0].gameObject);
                f.RunUntil(() => Row(f, "Open") != null, 3000, "the guild list again");
                f.Click(Row(f, "Open"), "FreeJoinBtnObj");
                f.RunUntil(() => Label(f) == Text(UI_MESSAGE.GuildPopupSuccessJoin, "Open"), 3000, "the guild joined");
                ClickOk(f);
                Assert.Equal("Open", Joined(f).GuildInfo.Name);
                Assert.Contains(Me(f).Row.PlayerId, free.Members);
                Assert.Empty(Me(f).GuildSubmits);
            }
        }

        // A guild's name is checked (taken, too short) and paid for with the gold l_SystemVariable names; a member cannot make another.
        [Fact]
        public void MakingAGuildFollowsItsRules()
        {
            using (var f = new LobbyFixture())
            {
                Guild(f, "Ann", "Taken", GameServer.Lobby.JoinFree);
                Assert.Equal(ContentsErrorCode.GuildNameUsedAlready, Build(f, "taken"));
                Assert.Equal(ContentsErrorCode.GuildNameTooShortOrTooLong, Build(f, "A"));
                Assert.Equal(ContentsErrorCode.GuildNameNoSpecialCharsAllowed, Build(f, "Bad Name"));
                lock (f.Server.Lobby) Me(f).Row.Gold = 499;
                Assert.Equal(ContentsErrorCode.NotEnoughGold, Build(f, "Poor"));
                Assert.Equal(0, Me(f).GuildId);
                lock (f.Server.Lobby) Me(f).Row.Gold = 500;
                Assert.Null(Build(f, "Rich"));
                Assert.Equal(0, Me(f).Row.Gold);
                Assert.Equal(ContentsErrorCode.GuildMemberAlready, Build(f, "Second"));
            }
        }

        // The server's refusal shows the game's error popup on the making tab.
        [Fact]
        public void ATakenGuildNameShowsAnError()
        {
            using (var f = new LobbyFixture())
            {
                Guild(f, "Ann", "Taken", GameServer.Lobby.JoinFree);
                GuildMakeTab make = OpenGuildTab<GuildMakeTab>(f, 1);
                f.Type(make, "GuildNameInput", "Taken");
                f.Click(make, "MakeButton");
                ClickOk(f);
                f.RunUntil(() => Label(f) != null && Label(f) != Text(UI_MESSAGE.GuildPopupCreateConfirm, "Taken"), 3000, "the error popup");
                Assert.Equal(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GuildNameUsedAlready).Text, Label(f));
                Assert.Equal(0, Me(f).GuildId);
            }
        }

        // A full guild takes no one; a guild that asks keeps the application until its master answers.
        [Fact]
        public void JoiningAGuildFollowsItsRules()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Guild full = Guild(f, "Ann", "Full", GameServer.Lobby.JoinFree);
                lock (f.Server.Lobby) full.Row.MemberMaxCount = 1;
                GameServer.Lobby.Guild asking = Guild(f, "Bob", "Asking", GameServer.Lobby.JoinRequest);
                Assert.Equal(ContentsErrorCode.GuildMemberCountLimit, Call<bool>(f, done => GuildRpcHelper.SubmitGuildMember(full.Row.GuildId, done)));
                Assert.Null(Call<bool>(f, done => GuildRpcHelper.SubmitGuildMember(asking.Row.GuildId, done)));
                Assert.Equal(ContentsErrorCode.GuildSubmittedAlready, Call<bool>(f, done => GuildRpcHelper.SubmitGuildMember(asking.Row.GuildId, done)));
                Assert.Equal(0, Me(f).GuildId);
                lock (f.Server.Lobby) f.Server.Lobby.AcceptGuildMember(f.Server.Lobby.PlayerByName("Bob"), Me(f).Row.PlayerId, true);
                Assert.Equal(asking.Row.GuildId, Me(f).GuildId);
            }
        }

        // A guild's invitation taken from the mail box; in the guild: its members, a contribution, yesterday's
        // attendance reward, then leaving it (the withdraw word typed).
        [Fact]
        public void GuildLife()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Guild club = Guild(f, "Ann", "Club", GameServer.Lobby.JoinRequest);
                GameServer.Lobby.Player ann = lobby.PlayerByName("Ann"), me = Me(f);
                lock (lobby) lobby.InviteGuildMember(ann, me.Row.PlayerId);
                PostReceivePopUp mail = OpenMail(f, 1, UI_MESSAGE.GuildInviteTitle.ToString());
                f.Click(mail, "UserReceiveButton");
                f.RunUntil(() => me.GuildId == club.Row.GuildId && f.Open<Popup_LabelOnlyPopup>() != null, 3000, "the invitation taken");
                ClickOk(f);
                f.RunUntil(() => me.Mails.Count == 0, 3000, "the invitation's mail deleted");
                f.Click(f.Open<PostForm>(), "CloseButton");
                f.RunUntil(() => f.Open<PostForm>() == null, 3000, "the mail box closed");

                // Yesterday's attendance (Ann came) earns today's reward.
                lock (lobby) club.Attendance[DateTime.Today.AddDays(-1)] = new System.Collections.Generic.HashSet<long> { ann.Row.PlayerId };
                long gold = me.Row.Gold;
                f.Click(f.Lobby, "GuildButton");
                GuildForm_AfterJoin guild = Joined(f);
                Assert.Equal(new[] { "Robin", "Ann" }, guild.GuildMembers.Select(m => m.Profile.PlayerName));
                f.Frames(2);
                f.Click(guild, "DonationBtnObj");
                f.RunUntil(() => f.Open<GuildContributionPopup>() != null, 3000, "the contribution popup");
                GuildContributionPopup give = f.Open<GuildContributionPopup>();
                f.Frames(2);
                for (int i = 0; i < 3; i++) f.Click(give, "PlusButton");
                f.Click(give, "ConfirmButton");
                f.RunUntil(() => club.Row.Fund == 3 && Cache.Me.GetSelectedGuildInfo().Fund == 3, 3000, "the contribution");
                f.Click(give, "CloseButton");
                f.Click(guild, "RewardBtnObj");
                f.RunUntil(() => Label(f) == Text(UI_MESSAGE.GuildPopupDailyRewardGet), 3000, "the attendance reward");
                ClickOk(f);
                Assert.Equal(gold - 3 + 100, me.Row.Gold);

                f.Click(guild, "GuildOutBtnObj");
                f.RunUntil(() => f.Open<Popup_LabelMessageInput>() != null, 3000, "the leaving question");
                Popup_LabelMessageInput ask = f.Open<Popup_LabelMessageInput>();
                f.Frames(2);
                f.Type(ask, "CheckInput", Text(UI_MESSAGE.GuildWithDraw));
                f.Click(ask, "OkButton");
                f.RunUntil(() => f.Open<GuildForm_BeforeJoin>() != null, 3000, "the guild left");
                Assert.Equal(0, me.GuildId);
                Assert.Equal(new[] { ann.Row.PlayerId }, club.Members);
            }
        }

        // The master's side: the managing tab's requests (one accepted), invitations (a player found by name
        // and invited: the invitation reaches that player's mail box), its join type and privacy (sent when tapped, not when
        // the tab opens), the guild's level (raised for its experience and fund) and its buffs (a row for each level of each).
        [Fact]
        public void ManageAGuild()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Guild mine;
                GameServer.Lobby.Player ann = Other(f, "Ann"), bob = Other(f, "Bob");
                lock (lobby)
                {
                    mine = lobby.BuildGuild(Me(f), "Mine", 1, GameServer.Lobby.JoinRequest);
                    lobby.SubmitGuildMember(ann, mine.Row.GuildId);
                    mine.Row.Exp = mine.Row.Fund = 1000;
                }
                f.Click(f.Lobby, "GuildButton");
                GuildForm_AfterJoin guild = Joined(f);
                f.Frames(2);
                f.Click(guild.toggles[2].gameObject);
                f.RunUntil(() => f.Open<GuildEditTab>() != null && f.Open<GuildEditTab>().GuildNameLabel.text == "Mine", 3000, "the managing tab");
                GuildEditTab manage = f.Open<GuildEditTab>();
                f.Frames(2);
                f.Click(manage, "RequestButton");
                f.RunUntil(() => InviteRow(f, "Ann") != null, 3000, "Ann's request");
                // The tab set its toggles from the guild and sent nothing: no join type's popup came before the requests.
                Assert.Null(f.Open<Popup_LabelOnlyPopup>());
                f.Click(InviteRow(f, "Ann"), "AcceptBtnObj");
                f.RunUntil(() => ann.GuildId == mine.Row.GuildId, 3000, "Ann accepted");
                ClickOk(f);
                f.Click(f.Open<GuildInviteRequestPopup>(), "CloseButton");

                f.Click(manage, "InviteButton");
                f.RunUntil(() => f.Open<GuildInvitePopup>() != null, 3000, "the invitations");
                GuildInvitePopup invite = f.Open<GuildInvitePopup>();
                f.Frames(2);
                f.Type(invite, "searchNameInput", "Bob");
                f.Click(invite, "SearchButton");
                f.RunUntil(() => InviteRow(f, "Bob") != null, 3000, "Bob found");
                f.Click(InviteRow(f, "Bob"), "InviteBtnObj");
                f.RunUntil(() => { lock (f.Server.Lobby) return bob.Mails.Count == 1; }, 3000, "Bob invited");
                Assert.Equal(UI_MESSAGE.GuildInviteTitle.ToString(), bob.Mails[0].Title);
                Assert.Equal(mine.Row.GuildId.ToString(), bob.Mails[0].Contents);
                Assert.Equal(new[] { mine.Row.GuildId }, bob.GuildInvites);
                ClickOk(f);
                f.Click(invite, "CloseButton");

                // The join type and the private toggles send their change when tapped.
                f.Click(manage.JoinTypeToggles[GameServer.Lobby.JoinFree].gameObject);
                f.RunUntil(() => Label(f) == Text(UI_MESSAGE.GuildPopupAutoJoin), 3000, "free to join");
                ClickOk(f);
                f.Click(manage.IsPrivateGuildToggle.gameObject);
                f.RunUntil(() => Label(f) == Text(UI_MESSAGE.GuildMemberOpen_Off_Desc), 3000, "private");
                ClickOk(f);
                Assert.Equal(GameServer.Lobby.JoinFree, mine.Row.JoinType);
                Assert.True(mine.Row.IsPrivateGuild);

                f.Click(manage, "LevelButton");
                f.RunUntil(() => f.Open<GuildLevelManagementPopup>() != null, 3000, "the guild's level");
                f.Frames(2);
                f.Click(f.Open<GuildLevelManagementPopup>(), "LvOnObj");
                f.RunUntil(() => mine.Row.Level == 2 && Label(f) != null, 3000, "the guild grown");
                Assert.Equal(15, mine.Row.MemberMaxCount);
                Assert.Equal(0, mine.Row.Fund);
                ClickOk(f);
                f.Click(f.Open<GuildLevelManagementPopup>(), "CloseButton");
                f.Frames(30);

                f.Click(guild, "BuffButton");
                f.RunUntil(() => f.Open<GuildBuffManagementPopup>() != null, 3000, "the buffs");
                GuildBuffManagementListItem first = f.Open<GuildBuffManagementPopup>().GetComponentsInChildren<GuildBuffManagementListItem>().First(r => r.ListItem.Index == 0);
                Assert.Equal(Text(UI_MESSAGE.LevelNum, 1), first.LevelLabel.text);
            }
        }

        // A guild grows with experience and fund (l_Guild), opens buffs for guild points and fund (l_GuildBuff); yesterday's
        // attendance pays once a day (l_GuildDailyReward); only its managers may manage it, and its master does not leave it.
        [Fact]
        public void GuildLevelsBuffsAndAttendanceFollowTheirTables()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Guild mine;
                lock (lobby) mine = lobby.BuildGuild(Me(f), "Mine", 2, GameServer.Lobby.JoinFree);
                // The game learns its guild as it does at sign-in.
                f.Lobby.StartCoroutine(GuildRpcHelper.SyncMyGuildInfo(Me(f).Row.PlayerId));
                f.RunUntil(() => Cache.Me.GetSelectedGuildInfo() != null, 3000, "the guild known");
                Assert.Equal(ContentsErrorCode.GuildExpShort, Call<vt_Guild>(f, done => GuildRpcHelper.LevelUpGuild(2, done)));
                lock (lobby) Me(f).Row.Gold = 1000;
                Assert.Null(Call<int>(f, done => GuildRpcHelper.GuildContribution(999, done)));
                Assert.Equal(ContentsErrorCode.GuildExpShort, Call<vt_Guild>(f, done => GuildRpcHelper.LevelUpGuild(2, done)));
                Assert.Equal(ContentsErrorCode.NotEnoughGold, Call<int>(f, done => GuildRpcHelper.GuildContribution(2, done)));
                Assert.Null(Call<int>(f, done => GuildRpcHelper.GuildContribution(1, done)));
                Assert.Null(Call<vt_Guild>(f, done => GuildRpcHelper.LevelUpGuild(2, done)));
                Assert.Equal(2, mine.Row.Level);
                Assert.Equal(15, mine.Row.MemberMaxCount);
                Assert.Equal(10, mine.Row.GuildPoint);
                Assert.Equal(0, mine.Row.Fund);
                Assert.Equal(ContentsErrorCode.GuildFundInsufficient, Call<vt_Guild>(f, done => GuildRpcHelper.EnableGuildBuff(1, 1, done)));
                lock (lobby) mine.Row.Fund = 500;
                Assert.Null(Call<vt_Guild>(f, done => GuildRpcHelper.EnableGuildBuff(1, 1, done)));
                Assert.Equal(ContentsErrorCode.GuildPointInsufficient, Call<vt_Guild>(f, done => GuildRpcHelper.EnableGuildBuff(1, 2, done)));
                Assert.Null(Call<vt_GuildMember>(f, done => GuildRpcHelper.SelectGuildBuff(1, 1, done)));
                Assert.Equal(1, Me(f).GuildBuffLevel);
                Assert.Equal(ContentsErrorCode.GuildCannotDeactivate, Call(f, done => GuildRpcHelper.DropOutGuild(done)));

                lock (lobby) mine.Attendance[DateTime.Today.AddDays(-1)] = new System.Collections.Generic.HashSet<long> { Me(f).Row.PlayerId };
                Assert.Null(Call<GuildEntrance>(f, done => GuildRpcHelper.EnterGuild(done)));
                Assert.Equal(GuildAttendanceRewardState.Ready, Cache.Me.CachedGuildEnterance.State);
                Assert.Null(Call<GuildAttendanceRewardState>(f, done => GuildRpcHelper.GetAttedanceReward(done)));
                Assert.Equal(100, Me(f).Row.Gold);
                Assert.Equal(ContentsErrorCode.GuildRequestInvalid, Call<GuildAttendanceRewardState>(f, done => GuildRpcHelper.GetAttedanceReward(done)));

                GameServer.Lobby.Player ann = Other(f, "Ann");
                lock (lobby) lobby.SubmitGuildMember(ann, mine.Row.GuildId);
                lock (lobby) lobby.ChangeMemberGrade(Me(f), ann.Row.PlayerId, GameServer.Lobby.GradeMaster);
                Assert.Equal(ContentsErrorCode.GuildRankUnauthorized, Call<vt_Guild>(f, done => GuildRpcHelper.LevelUpGuild(3, done)));
                Assert.Null(Call(f, done => GuildRpcHelper.DropOutGuild(done)));
                Assert.Equal(new[] { ann.Row.PlayerId }, mine.Members);
            }
        }

        // A friend request (its detail seen first) accepted from the request tab, a suggested player asked (the
        // notice says so, the player leaves the suggestions), a gift sent to the new friend from its row's buttons, and a mail
        // written from them.
        [Fact]
        public void MakeFriendsAndSendAGift()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Player ann = Other(f, "Ann"), bob = Other(f, "Bob"), me = Me(f);
                lock (lobby) lobby.ProposeFriends(ann, me.Row.AccountId, me.Row.PlayerId);
                f.Click(f.Lobby, "FriendButton");
                f.RunUntil(() => f.Open<FriendForm>() != null, 3000, "the friends");
                f.Frames(2);
                f.Click(f.Open<FriendForm>().toggles[1].gameObject);
                f.RunUntil(() => FriendRow<Friend_RequestItem>(f, "Ann") != null, 3000, "Ann's request");
                // The request row's detail shows Ann's character, gear and stats.
                f.Click(FriendRow<Friend_RequestItem>(f, "Ann"), "DetailButton");
                CharacterStatInfoDetailFriendPopup detail = null;
                f.RunUntil(() => (detail = f.Open<CharacterStatInfoDetailFriendPopup>()) != null && detail.TitleLabel.text == "Ann", 3000, "Ann's detail");
                Assert.Equal(1, f.Find("Friend/Model/Dummy_Character").transform.childCount);
                Assert.Equal("Short Bow", f.Find(detail, "_Weapon/ItemCardSmall/Small/NameLabel").GetComponent<UILabel>().text);
                Assert.NotEmpty(detail.GetComponentsInChildren<StatInfoListItem>());
                Input.PressKey(KeyCode.Escape);
                f.RunUntil(() => f.Open<CharacterStatInfoDetailFriendPopup>() == null, 600, "Ann's detail closed");
                f.Click(FriendRow<Friend_RequestItem>(f, "Ann"), "AgreeButton");
                f.RunUntil(() => me.Friends.ContainsKey(ann.Row.PlayerId) && FriendRow<Friend_RequestItem>(f, "Ann") == null, 3000, "Ann a friend");

                f.Click(f.Open<FriendForm>().toggles[2].gameObject);
                f.RunUntil(() => FriendRow<Friend_SuggestItem>(f, "Bob") != null, 3000, "Bob suggested");
                Assert.Null(FriendRow<Friend_SuggestItem>(f, "Ann"));
                f.Click(FriendRow<Friend_SuggestItem>(f, "Bob"), "applyButtonObj");
                f.RunUntil(() => bob.FriendRequests.Contains(me.Row.PlayerId) && f.Open<NoticeFriendPopup>() != null, 3000, "Bob asked");
                Assert.Equal(Text(UI_MESSAGE.NoticeFriendPopup_Message_02), f.Open<NoticeFriendPopup>().msgLabel.text);
                Assert.Null(FriendRow<Friend_SuggestItem>(f, "Bob"));
                f.Click(f.Open<NoticeFriendPopup>(), "OkButton");

                f.Click(f.Open<FriendForm>().toggles[0].gameObject);
                f.RunUntil(() => FriendRow<Friend_ListItem>(f, "Ann") != null, 3000, "Ann in the friend list");
                f.Click(FriendRow<Friend_ListItem>(f, "Ann"), "detailBtnObj");
                f.RunUntil(() => f.Open<FriendDetailButtonPopup>() != null, 3000, "the friend's buttons");
                f.Frames(2);
                f.Click(f.Open<FriendDetailButtonPopup>(), "giftBtnObj");
                f.RunUntil(() => { lock (f.Server.Lobby) return ann.Gifts.Count == 1; }, 3000, "the gift sent");
                Assert.Equal(GameServer.Lobby.GoldItem, ann.Gifts[0].ItemId);
                Assert.Equal("Robin", ann.Gifts[0].SenderName);

                // A mail written to the friend from the same buttons.
                f.RunUntil(() => f.Open<FriendDetailButtonPopup>() == null, 3000, "the buttons closed");
                f.Click(FriendRow<Friend_ListItem>(f, "Ann"), "detailBtnObj");
                f.RunUntil(() => f.Open<FriendDetailButtonPopup>() != null, 3000, "the friend's buttons again");
                f.Frames(2);
                f.Click(f.Open<FriendDetailButtonPopup>(), "PostButton");
                WriteToAnn(f, "Hello", "See you in the arena");
                f.RunUntil(() => { lock (f.Server.Lobby) return ann.Mails.Count == 1; }, 3000, "the mail sent");
                Assert.Equal("See you in the arena", ann.Mails[0].Contents);
                Assert.Equal("Robin", ann.Mails[0].SenderName);
            }
        }

        // Friends have rules: no asking oneself or twice, a refused request is gone; a friend's gift waits its cool time
        // and the day has a limit; a dismissed friend is gone on both sides.
        [Fact]
        public void FriendRulesHold()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Player ann = Other(f, "Ann"), bob = Other(f, "Bob"), me = Me(f);
                long a = ann.Row.AccountId, ap = ann.Row.PlayerId;
                Assert.Equal(ContentsErrorCode.CantRequestFriendshipToMyself, Call(f, done => FriendRpcHelper.ProposeFriends(me.Row.AccountId, me.Row.PlayerId, done)));
                Assert.Null(Call(f, done => FriendRpcHelper.ProposeFriends(a, ap, done)));
                Assert.Equal(ContentsErrorCode.DoneRequestFriendship, Call(f, done => FriendRpcHelper.ProposeFriends(a, ap, done)));
                lock (lobby) lobby.ProposeFriends(bob, me.Row.AccountId, me.Row.PlayerId);
                Assert.Null(Call(f, done => FriendRpcHelper.RejectFriend(bob.Row.AccountId, bob.Row.PlayerId, done)));
                Assert.Equal(ContentsErrorCode.FriendDoesNotExist, Call(f, done => FriendRpcHelper.AcceptFriend(bob.Row.AccountId, bob.Row.PlayerId, done)));
                Assert.Equal(ContentsErrorCode.FriendDoesNotExist, Call<vt_FriendState>(f, done => FriendRpcHelper.SendGift(a, ap, done)));

                lock (lobby) lobby.AnswerFriend(ann, me.Row.AccountId, me.Row.PlayerId, true);
                Assert.Equal(ContentsErrorCode.AlreadyFriendship, Call(f, done => FriendRpcHelper.ProposeFriends(a, ap, done)));
                Assert.Null(Call<vt_FriendState>(f, done => FriendRpcHelper.SendGift(a, ap, done)));
                Assert.Equal(ContentsErrorCode.FriendGiftTimeLimit, Call<vt_FriendState>(f, done => FriendRpcHelper.SendGift(a, ap, done)));
                lock (lobby) { me.Friends[ap].LastGiftSent = DateTime.Now.AddHours(-2); me.GiftsSentToday = 10; }
                Assert.Equal(ContentsErrorCode.FriendGiftCountFull, Call<vt_FriendState>(f, done => FriendRpcHelper.SendGift(a, ap, done)));
                Assert.Null(Call(f, done => FriendRpcHelper.DimissFriends(a, ap, done)));
                Assert.Empty(me.Friends);
                Assert.Empty(ann.Friends);
            }
        }

        // The mail box's gifts taken (one by its row, the rest with take-all: gold to the purse, an item to the
        // inventory), then a player's mail read and deleted; the system's mail in its own tab.
        [Fact]
        public void ReadMailAndCollectGifts()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Player ann = Other(f, "Ann"), me = Me(f);
                lock (lobby)
                {
                    lobby.AddGift(null, me, "Welcome", "", GameServer.Lobby.GoldItem, 100, 7, GiftType.PlayerGift);
                    lobby.AddGift(ann, me, "Helmet", "", 31001, 1, 7, GiftType.PlayerGift);
                    lobby.WriteMail(ann, me, "Hello", "See you in the arena");
                    lobby.SendMail(null, me, "Maintenance", "Tonight at ten");
                }
                long gold = me.Row.Gold;
                f.Click(f.Lobby, "PostButton");
                f.RunUntil(() => GiftRow(f, "Welcome") != null && GiftRow(f, "Helmet") != null, 3000, "the gifts");
                f.Click(GiftRow(f, "Welcome"));
                f.RunUntil(() => GiftRow(f, "Welcome") == null && GiftRow(f, "Helmet") != null, 3000, "the gold taken");
                Assert.Equal(gold + 100, me.Row.Gold);
                f.Click(f.Open<PostGiftTab>(), "ReceiveAllButton");
                f.RunUntil(() => GiftRow(f, "Helmet") == null, 3000, "the helmet taken");
                Assert.Empty(me.Gifts);
                Assert.Contains(me.Items, i => i.ItemId == 31001 && i.IsNew);

                f.Click(f.Open<PostForm>().toggles[1].gameObject);
                f.RunUntil(() => MailRow(f, "Hello") != null, 3000, "Ann's mail");
                f.Click(MailRow(f, "Hello"));
                f.RunUntil(() => f.Open<PostReceivePopUp>() != null, 3000, "the mail opened");
                PostReceivePopUp mail = f.Open<PostReceivePopUp>();
                Assert.Equal("See you in the arena", mail.ReceivedEntry.text);
                Assert.Equal("Ann", mail.NickNameLabel.text);
                Assert.Equal(1, me.Mails.Single(m => m.Title == "Hello").ReadFlag);
                Assert.Null(MailRow(f, "Maintenance"));
                f.Click(mail, "DeleteButton");
                f.RunUntil(() => me.Mails.Count == 1 && MailRow(f, "Hello") == null, 3000, "the mail deleted");

                // The system's mails have their own tab.
                f.Click(f.Open<PostForm>().toggles[2].gameObject);
                f.RunUntil(() => MailRow(f, "Maintenance") != null, 3000, "the system's mail");
            }
        }

        // A mail answered from the opened mail: the writing popup addressed to its sender, a title and words typed, sent.
        [Fact]
        public void AnswerAMail()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Player ann = Other(f, "Ann");
                lock (lobby) lobby.WriteMail(ann, Me(f), "Hello", "See you in the arena");
                PostReceivePopUp mail = OpenMail(f, 1, "Hello");
                f.Click(mail, "UserReceiveButton");
                WriteToAnn(f, "Re: Hello", "Tomorrow then");
                f.RunUntil(() => ann.Mails.Count == 1 && f.Open<PostSendPopUp>() == null, 3000, "the answer sent");
                Assert.Equal("Re: Hello", ann.Mails[0].Title);
                Assert.Equal("Tomorrow then", ann.Mails[0].Contents);
                Assert.Equal("Robin", ann.Mails[0].SenderName);
            }
        }

        // Mail by name reaches that player, an unknown name is refused; gifts are paid for (gold, items) and taken once.
        [Fact]
        public void MailRulesHold()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player ann = Other(f, "Ann"), me = Me(f);
                Assert.Null(Call(f, done => MailRpcHelper.WriteMail2("ann", "Hi", "Guild tonight?", done)));
                Assert.Equal("Guild tonight?", ann.Mails.Single().Contents);
                Assert.Equal(ContentsErrorCode.UnknownUser, Call(f, done => MailRpcHelper.WriteMail2("Nobody", "Hi", "Anyone?", done)));
                Assert.Equal(ContentsErrorCode.MailSendFail, Call(f, done => MailRpcHelper.WriteMail2("Robin", "Hi", "Me", done)));
                Assert.Equal(ContentsErrorCode.NotFindReadMail, Call(f, done => MailRpcHelper.ReadMail(1, done)));

                long gold = me.Row.Gold;
                int account = (int)ann.Row.AccountId, player = (int)ann.Row.PlayerId;
                Assert.Equal(ContentsErrorCode.NotEnoughGold, Call(f, done => MailRpcHelper.SendGift(account, player, "Gold", "", GameServer.Lobby.GoldItem, (int)gold + 1, GiftType.PlayerGift, done)));
                Assert.Null(Call(f, done => MailRpcHelper.SendGift(account, player, "Gold", "", GameServer.Lobby.GoldItem, 10, GiftType.PlayerGift, done)));
                Assert.Equal(gold - 10, me.Row.Gold);
                long giftId = ann.Gifts.Single().GiftId;
                lock (f.Server.Lobby) f.Server.Lobby.ReceiveGift(ann, ann.Gifts.Single());
                Assert.Empty(ann.Gifts);
                Assert.Equal(ContentsErrorCode.NotFindGiftMail, Call<System.Collections.Generic.List<vt_PlayerItem>>(f, done => MailRpcHelper.ReceveGift(giftId, done)));
            }
        }

        // The lobby's chat: a line typed in the channel tab comes back from the server to everyone in the channel;
        // in the guild tab a line goes to the guild (and stays on its board).
        [Fact]
        public void ChatInTheChannelAndTheGuild()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby lobby = f.Server.Lobby;
                GameServer.Lobby.Guild mine;
                lock (lobby) mine = lobby.BuildGuild(Me(f), "Mine", 1, GameServer.Lobby.JoinFree);
                f.Lobby.StartCoroutine(GuildRpcHelper.SyncMyGuildInfo(Me(f).Row.PlayerId));
                f.RunUntil(() => Cache.Me.GetSelectedGuildMemberInfo() != null && Singleton<ChattingManager>.I.IsChatOn, 3000, "the guild and the channel");
                f.Click(f.Lobby, "ChatButton");
                f.RunUntil(() => f.Open<ChattingForm>() != null, 3000, "the chat");
                ChattingForm chat = f.Open<ChattingForm>();
                f.Frames(2);
                f.Type(chat, "ChatInput", "Hello world");
                f.Click(chat, "SendButton");
                f.RunUntil(() => chat.ChatLabel.text.Contains("Robin : Hello world"), 3000, "the line back from the channel");
                Assert.Equal("", chat.ChatInput.value);

                f.Click(chat.toggles[1].gameObject);
                Assert.DoesNotContain("Hello world", chat.ChatLabel.text);
                f.Type(chat, "ChatInput", "Guild time");
                f.Click(chat, "SendButton");
                f.RunUntil(() => chat.ChatLabel.text.Contains("Robin : Guild time"), 3000, "the guild's line");
                Assert.Equal("Guild time", mine.Board.Single().Message);
            }
        }

        // Chat needs a channel (a line sent after leaving it is refused, after entering another it comes back); guild chat needs a guild.
        [Fact]
        public void ChatRulesHold()
        {
            using (var f = new LobbyFixture())
            {
                var line = new ChatMessage { Text = "Hi", ChatType = ChatType.User, DateTime = DateTime.Now, SenderName = "Robin", SenderNumber = Me(f).Row.PlayerId };
                var guildLine = new GuildMessage { Message = "Hi", Type = GuildChat.GuildChat, PlayerName = "Robin", PlayerId = Me(f).Row.PlayerId };
                Assert.Equal(ContentsErrorCode.GuildMemberNotFound, Call(f, done => ChatRpcHelper.SendGuildMessage(guildLine, done)));
                Assert.Null(Call(f, done => ChatRpcHelper.LeaveChatChannel(done)));
                Assert.Equal(ContentsErrorCode.InvalidRequest, Call(f, done => ChatRpcHelper.SendChatMessage(line, done)));
                Assert.Null(Call<int>(f, done => ChatRpcHelper.EnterChatChannel(7, done)));
                int before = Singleton<ChattingManager>.I.ChatMessageList.Count;
                Assert.Null(Call(f, done => ChatRpcHelper.SendChatMessage(line, done)));
                f.RunUntil(() => Singleton<ChattingManager>.I.ChatMessageList.Count > before, 3000, "the line back");
            }
        }

        // ---- helpers

        /// <summary>A gift row of the mail box (its first label is the title).</summary>
        static GameObject GiftRow(LobbyFixture f, string title)
        {
            PostGiftTab tab = f.Open<PostGiftTab>();
            if (tab == null) return null;
            return tab.scrollContent.ItemList.Select(i => i.Target)
                .FirstOrDefault(g => g.activeInHierarchy && g.GetComponentsInChildren<UILabel>(true)[0].text == title);
        }

        /// <summary>A friend screen's row showing that player.</summary>
        static T FriendRow<T>(LobbyFixture f, string name) where T : UIScrollListBase
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(r => r.gameObject.activeInHierarchy
                && ((UILabel)typeof(T).GetField("GnameLabel").GetValue(r)).text == name);
        }

        /// <summary>The writing popup, once open, is addressed to Ann; the mail is written and sent.</summary>
        static void WriteToAnn(LobbyFixture f, string title, string text)
        {
            f.RunUntil(() => f.Open<PostSendPopUp>() != null, 3000, "the writing popup");
            PostSendPopUp write = f.Open<PostSendPopUp>();
            f.Frames(2);
            Assert.Equal("Ann", write.CharacterNameLabel.text);
            f.Type(write, "TitleInput", title);
            f.Type(write, "SubStanceInput", text);
            f.Click(write, "SendButton");
        }

        /// <summary>The lobby's mail button, the received tab of that index, the mail of that title opened.</summary>
        static PostReceivePopUp OpenMail(LobbyFixture f, int tab, string title)
        {
            f.Click(f.Lobby, "PostButton");
            f.RunUntil(() => f.Open<PostForm>() != null, 3000, "the mail box");
            f.Frames(2);
            f.Click(f.Open<PostForm>().toggles[tab].gameObject);
            f.RunUntil(() => MailRow(f, title) != null, 3000, "the mail " + title);
            f.Click(MailRow(f, title));
            f.RunUntil(() => f.Open<PostReceivePopUp>() != null, 3000, "the mail opened");
            f.Frames(2);
            return f.Open<PostReceivePopUp>();
        }

        /// <summary>A received mail's row (its first label is the title).</summary>
        static GameObject MailRow(LobbyFixture f, string title)
        {
            PostBaseReceiveTab tab = f.Open<PostBaseReceiveTab>();
            if (tab == null) return null;
            return tab.scrollContent.ItemList.Select(i => i.Target)
                .FirstOrDefault(g => g.activeInHierarchy && g.GetComponentsInChildren<UILabel>(true)[0].text == title);
        }

        static GameServer.Lobby.Player Me(LobbyFixture f)
        {
            return f.Account.Players.Last();
        }

        /// <summary>Another player, of an account of its own, made on the server.</summary>
        static GameServer.Lobby.Player Other(LobbyFixture f, string name)
        {
            GameServer.Lobby lobby = f.Server.Lobby;
            lock (lobby)
                return lobby.CreatePlayer(lobby.SignIn("Guest", "other-" + name, "EN", "KR"), BodyType.Normal, name);
        }

        /// <summary>A guild another player made (the server's own rules), that player its master.</summary>
        static GameServer.Lobby.Guild Guild(LobbyFixture f, string master, string name, int joinType)
        {
            GameServer.Lobby.Player p = Other(f, master);
            lock (f.Server.Lobby)
                return f.Server.Lobby.BuildGuild(p, name, 1, joinType);
        }

        /// <summary>A row of the guild's invitation or request popup showing that player.</summary>
        static GuildInviteRequestListItem InviteRow(LobbyFixture f, string name)
        {
            return UnityEngine.Object.FindObjectsOfType<GuildInviteRequestListItem>()
                .FirstOrDefault(r => r.gameObject.activeInHierarchy && r.NameLabel.text == name);
        }

        /// <summary>A guild list's row showing that guild.</summary>
        static GuildListItem_BeforeJoin Row(LobbyFixture f, string guild)
        {
            return UnityEngine.Object.FindObjectsOfType<GuildListItem_BeforeJoin>()
                .FirstOrDefault(r => r.gameObject.activeInHierarchy && r.NameLabel.text == guild);
        }

        static ContentsErrorCode? Build(LobbyFixture f, string name)
        {
            return Call<vt_Guild>(f, done => GuildRpcHelper.BuildGuild(name, 1, GameServer.Lobby.JoinFree, done));
        }

        /// <summary>A call of the game's RPC helpers, answered over the lobby connection: its error code, or null.</summary>
        static ContentsErrorCode? Call<T>(LobbyFixture f, Action<Action<T, Exception>> call)
        {
            bool done = false;
            Exception error = null;
            call((r, e) => { error = e; done = true; });
            f.RunUntil(() => done, 3000, "the answer");
            if (error != null && !(error is Hwal2Exception)) throw new InvalidOperationException("not the game's error", error);
            return error == null ? (ContentsErrorCode?)null : ((Hwal2Exception)error).ErrorCode;
        }

        static ContentsErrorCode? Call(LobbyFixture f, Action<Action<Exception>> call)
        {
            return Call<object>(f, done => call(e => done(null, e)));
        }

        /// <summary>The lobby's guild button, then the before-join form's tab of that index.</summary>
        static T OpenGuildTab<T>(LobbyFixture f, int tab) where T : BaseTab
        {
            f.RunUntil(() => f.Lobby.Root != null, 3000, "the lobby shown");
            f.Click(f.Lobby, "GuildButton");
            f.RunUntil(() => f.Open<GuildForm_BeforeJoin>() != null, 3000, "the guild form");
            f.Frames(2);
            f.Click(f.Open<GuildForm_BeforeJoin>().toggles[tab].gameObject);
            f.RunUntil(() => f.Open<T>() != null, 3000, typeof(T).Name);
            return f.Open<T>();
        }

        /// <summary>The joined guild's form, once its guild, members and rank have come.</summary>
        static GuildForm_AfterJoin Joined(LobbyFixture f)
        {
            f.RunUntil(() => f.Open<GuildForm_AfterJoin>() != null && f.Open<GuildForm_AfterJoin>().MyGuildMember != null, 3000, "the joined guild's form");
            return f.Open<GuildForm_AfterJoin>();
        }

        /// <summary>A UI text as the game makes it (UIHelper.GetLocalSwitchUI): the text of the language's table, formatted.</summary>
        static string Text(UI_MESSAGE id, params object[] args)
        {
            string text = LocalSwitch.GetLocalUIString((int)id);
            return args.Length > 0 ? string.Format(text, args) : text;
        }

        /// <summary>The open label popup's text.</summary>
        static string Label(LobbyFixture f)
        {
            Popup_LabelOnlyPopup popup = f.Open<Popup_LabelOnlyPopup>();
            return popup == null ? null : popup.transform.Find("Label1Basic").GetComponent<UILabel>().text;
        }

        static void ClickOk(LobbyFixture f)
        {
            f.RunUntil(() => f.Open<Popup_LabelOnlyPopup>() != null, 3000, "a popup");
            f.Click(f.Open<Popup_LabelOnlyPopup>(), "OkButton");
        }
    }
}
