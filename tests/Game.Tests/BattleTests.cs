using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        /// <summary>A new guest from scene Main: signed in, then a new character (standard body) named name.</summary>
        static LobbyFixture NewCharacter(string name)
        {
            LobbyFixture game = LobbyFixture.Boot();
            game.ToSignIn();
            if (game.SignInButtons()) game.SignInAsGuest();
            game.TapToStart();
            game.RunUntil(() => game.Open<CharSelectForm>() != null, 30000, "the character select");
            game.RunUntil(() =>
            {
                if (game.Find(game.Open<CharSelectForm>(), "manNotMake") != null) game.Click(game.Open<CharSelectForm>(), "manNotMake");
                return game.Open<CharacterNameInputPopup>() != null;
            }, 30000, "the name popup");
            CharacterNameInputPopup popup = game.Open<CharacterNameInputPopup>();
            game.Click(popup, "_ManProfile");
            game.Type(popup, "_ManMake/_createManName", name);
            game.Click(popup, "_ManMake/CreateButton");
            return game;
        }

        // Job 5: the new character goes from character creation into the battle tutorial (scene Pvp, in-process battle).
        [Fact]
        public void NewCharacterPlaysTheBattleTutorial()
        {
            using (LobbyFixture game = NewCharacter("Tutee"))
            {
                game.RunUntil(() => game.Scene == "Arena00" || game.Scene == "Pvp", 30000, "the tutorial's battle scene");
                game.RunUntil(() => UnityEngine.Object.FindObjectOfType<BattleTutorialPanel>() != null, 30000, "the tutorial panel");
                Assert.True(Singleton<BattleTutorial>.I.TutorialStart);
            }
        }
    }
}
