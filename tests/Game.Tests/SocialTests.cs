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

        // ---- helpers

        static GameServer.Lobby.Player Me(LobbyFixture f)
        {
            return f.Account.Players.Last();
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
