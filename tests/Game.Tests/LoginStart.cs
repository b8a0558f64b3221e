using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The start as the player makes it: a phone in Korea set to English, the server stand-in answering the
    /// game's HTTP and lobby, the player's scenes from Main on, with its own data root. Dispose ends it.
    /// </summary>
    sealed class LoginStart : IDisposable
    {
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
        readonly string root = Path.Combine(Path.GetTempPath(), "logintests-" + Guid.NewGuid().ToString("N"));
        public readonly GameServer.Server Server;

        public LoginStart()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            EngineLoop.Reset();
            EngineLoop.DataRoot = root;
            Server = GameServer.Server.Start();
            Server.UseAsProxy();
            Player.Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        }

        /// <summary>
        /// Runs frames until the condition holds. The server answers on its own threads meanwhile, and the game
        /// times its waits for it on the frame clock: that clock may run ahead of real time by at most
        /// MaxLead seconds, so a wait for the network times out only when the network is really that late.
        /// </summary>
        public void RunUntil(Func<bool> condition, string what, int seconds = 90)
        {
            var clock = Stopwatch.StartNew();
            float start = Time.unscaledTime;
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("not reached: " + what + "; scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
                        + ", open: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                            .Where(b => (b is BaseForm || b is BaseDialog) && b.gameObject.activeInHierarchy).Select(b => b.GetType().Name)));
                double lead = Time.unscaledTime - start - clock.Elapsed.TotalSeconds;
                if (lead > MaxLead) Thread.Sleep((int)((lead - MaxLead) * 1000) + 1);
                EngineLoop.Frame();
            }
        }

        const double MaxLead = 2.0;

        /// <summary>The open popup or form of this type, or null.</summary>
        public static T Open<T>() where T : MonoBehaviour
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(b => b.gameObject.activeInHierarchy);
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            Server.Stop();
            EngineLoop.DataRoot = null;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }
}
