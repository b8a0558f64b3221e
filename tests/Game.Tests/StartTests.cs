using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class StartTests
    {
        // First steps: the boot scene's GameManager loads scene CI and adopts its CISceneManager, whose splash
        // coroutine plays the Kakao splash (its logo's fade) and the intro video to their end, then loads LoginNetTest.
        [Fact]
        public void GameManagerLoadsCiWhoseSplashPlaysToTheLoginScene()
        {
            // The device, as the player's: a phone in Korea set to English.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ko-KR");
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "starttests-" + System.Guid.NewGuid().ToString("N"));
            EngineLoop.Reset();
            EngineLoop.DataRoot = root;
            Player.Scenes.Register();
            var loaded = new System.Collections.Generic.List<string>();
            System.Action<string> onLoaded = name => loaded.Add(name);
            EngineLoop.SceneLoaded += onLoaded;
            try
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
                EngineLoop.Run(3);
                GameManager gm = UnitySingletonPersistent<GameManager>.I;
                Assert.Equal(new[] { "Main", "CI" }, loaded);
                Assert.Equal(SceneType.CI, gm.currentSceneType);
                Assert.IsType<CISceneManager>(gm.GetSceneManager());

                for (int i = 0; i < 600 && !loaded.Contains("LoginNetTest"); i++) EngineLoop.Frame();
                Assert.Equal(new[] { "Main", "CI", "LoginNetTest" }, loaded);
                // The intro video played to its end, so the next start skips it.
                Assert.Equal(1, PlayerPrefs.GetInt(IntroVideoManager.IntroVideoPlayed, 0));
            }
            finally
            {
                EngineLoop.SceneLoaded -= onLoaded;
                EngineLoop.Reset();
                EngineLoop.DataRoot = null;
                if (System.IO.Directory.Exists(root)) System.IO.Directory.Delete(root, true);
            }
        }

        // The device keeps its copy of the core sound bank from an earlier start; the boot's read of the bank
        // from the package fails (as every read inside the package does here), and the copy stays as it was.
        [Fact]
        public void FailedPackageReadKeepsTheSoundBankCopy()
        {
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "starttests-" + System.Guid.NewGuid().ToString("N"));
            EngineLoop.Reset();
            EngineLoop.DataRoot = root;
            Player.Scenes.Register();
            try
            {
                string bank = Application.persistentDataPath + "/Master_bank.bank";
                System.IO.File.WriteAllBytes(bank, new byte[] { 1, 2, 3 });
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
                for (int i = 0; i < 600 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "LoginNetTest"; i++) EngineLoop.Frame();
                Assert.Equal(new byte[] { 1, 2, 3 }, System.IO.File.ReadAllBytes(bank));
            }
            finally
            {
                EngineLoop.Reset();
                EngineLoop.DataRoot = null;
                if (System.IO.Directory.Exists(root)) System.IO.Directory.Delete(root, true);
            }
        }
    }
}
