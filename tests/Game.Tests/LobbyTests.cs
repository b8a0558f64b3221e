using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LobbyTests
    {
        [Fact]
        public void FixtureReachesTheLobby()
        {
            using (var f = new LobbyFixture())
            {
                Assert.NotNull(f.Lobby);
                f.Frames(300);
                Console.WriteLine("open: " + string.Join(", ", f.OpenScreens()) + " me " + Cache.Me.SelectedPlayer.PlayerName + " chain " + LobbyPopupController.isPlaying + LobbyPopupController.HaveAlreadyDone);
            }
        }

        [Fact]
        public void FixtureReachesTheLobbyAgain()
        {
            using (var f = new LobbyFixture())
            {
                Assert.NotNull(f.Lobby);
                f.Frames(300);
                Console.WriteLine("open: " + string.Join(", ", f.OpenScreens()) + " me " + Cache.Me.SelectedPlayer.PlayerName + " chain " + LobbyPopupController.isPlaying + LobbyPopupController.HaveAlreadyDone);
            }
        }
    }
}
