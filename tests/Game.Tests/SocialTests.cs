using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Guilds, friends, mail and chat from the lobby, with other players made on the server.</summary>
    public class SocialTests
    {
        // Job 32: the lobby's guild button, the making tab: a name, create, confirm; the guild is made for its gold and shown as joined.
        [Fact]
        public void CreateAGuildFromTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                GameServer.Lobby.Player me = Me(f);
                long gold = me.Row.Gold;
                GuildMakeTab make = OpenGuildTab<GuildMakeTab>(f, 1);
                f.Type(make, "GuildNameInput", "Archers");
                f.Click(make, "MakeButton");
                ClickOk(f);
                f.RunUntil(() => Label(f) == ((int)UI_MESSAGE.GuildPopupCreateSuccess).ToString(), 3000, "the guild made");
                ClickOk(f);
                GuildForm_AfterJoin guild = Joined(f);
                Assert.Equal("Archers", guild.GuildInfo.Name);
                Assert.Equal(GameServer.Lobby.GradeMaster, guild.MyGuildMember.Grade);
                Assert.Equal(gold - 500, me.Row.Gold);
            }
        }

        // Job 33: a guild found by name and asked to join (it waits in the request tab), then a free guild of the list joined at once.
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
                f.RunUntil(() => Label(f) == ((int)UI_MESSAGE.GuildPopupRequestJoin).ToString(), 3000, "the request sent");
                ClickOk(f);
                f.Click(f.Open<GuildForm_BeforeJoin>().toggles[2].gameObject);
                f.RunUntil(() => f.Open<GuildRequestTab>() != null && Row(f, "Asking") != null, 3000, "the request listed");
                f.Click(f.Open<GuildForm_BeforeJoin>().toggles[0].gameObject);
                f.RunUntil(() => Row(f, "Open") != null, 3000, "the guild list again");
                f.Click(Row(f, "Open"), "FreeJoinBtnObj");
                f.RunUntil(() => Label(f) == ((int)UI_MESSAGE.GuildPopupSuccessJoin).ToString(), 3000, "the guild joined");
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
                f.RunUntil(() => Label(f) != null && Label(f) != ((int)UI_MESSAGE.GuildPopupCreateConfirm).ToString(), 3000, "the error popup");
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

        // ---- helpers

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
            f.Lobby.OnGuild();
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

        /// <summary>The open label popup's text (the game's texts are their ids here: the shipped message tables are empty).</summary>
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
