using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class StartTests
    {
        // Job 1, first step: the boot scene's GameManager loads scene CI and adopts its CISceneManager.
        [Fact]
        public void GameManagerLoadsCiAndAdoptsItsSceneManager()
        {
            // The device, as the player's: a phone in Korea set to English.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ko-KR");
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            EngineLoop.Reset();
            Player.Scenes.Register();
            string loaded = null;
            System.Action<string> onLoaded = name => loaded = name;
            EngineLoop.SceneLoaded += onLoaded;
            try
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
                EngineLoop.Run(3);
                GameManager gm = UnitySingletonPersistent<GameManager>.I;
                Assert.Equal("CI", loaded);
                Assert.Equal(SceneType.CI, gm.currentSceneType);
                Assert.IsType<CISceneManager>(gm.GetSceneManager());
            }
            finally { EngineLoop.SceneLoaded -= onLoaded; }
        }
    }
}
