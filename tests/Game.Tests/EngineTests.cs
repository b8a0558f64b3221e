using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineTests
    {
        // Issue 3: the start runs GameManager's frames into scene CI, whose splash coroutine plays the Kakao
        // splash (its logo's fade) and the intro video to their end; then CISceneManager moves on to LoginNetTest.
        [Fact]
        public void SplashPlaysToItsEndThenTheLoginSceneLoads()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            string root = Path.Combine(Path.GetTempPath(), "enginetests-" + System.Guid.NewGuid().ToString("N"));
            EngineLoop.Reset();
            EngineLoop.DataRoot = root;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            Player.Scenes.Register();
            var loaded = new System.Collections.Generic.List<string>();
            System.Action<string> onLoaded = name => loaded.Add(name);
            EngineLoop.SceneLoaded += onLoaded;
            try
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
                for (int i = 0; i < 600 && !loaded.Contains("LoginNetTest"); i++) EngineLoop.Frame();
                Assert.Equal(new[] { "Main", "CI", "LoginNetTest" }, loaded);
                // The intro video played to its end, so the next start skips it.
                Assert.Equal(1, PlayerPrefs.GetInt(IntroVideoManager.IntroVideoPlayed, 0));
            }
            finally
            {
                EngineLoop.SceneLoaded -= onLoaded;
                Thread.CurrentThread.CurrentCulture = culture;
                EngineLoop.Reset();
                EngineLoop.DataRoot = null;
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
