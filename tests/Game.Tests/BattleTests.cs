using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        // ---- the way in: a new guest from scene Main, through character creation

        sealed class Session : IDisposable
        {
            public readonly GameServer.Server Server;
            readonly string dataRoot;

            public Session()
            {
                EngineLoop.Reset();
                // The device: a phone in Korea set to English, as the player's (guests sign in only in Korea).
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ko-KR");
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                dataRoot = Path.Combine(Path.GetTempPath(), "battle-tests-" + Guid.NewGuid().ToString("N"));
                EngineLoop.DataRoot = dataRoot;
                Server = GameServer.Server.Start();
                Server.UseAsProxy();
                Player.Scenes.Register();
                UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
            }

            public void Dispose()
            {
                EngineLoop.Reset();
                Server.Stop();
                try { Directory.Delete(dataRoot, true); } catch (Exception) { }
            }
        }

        /// <summary>Runs frames until the condition holds (network answers arrive on their own threads).</summary>
        static void RunUntil(Func<bool> done, string what, int seconds = 60)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                if (done()) return;
                EngineLoop.Frame();
                System.Threading.Thread.Sleep(1);
            }
            Assert.True(done(), "waited for " + what);
        }

        static GameObject Active(string name)
        {
            return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
                .FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        static void Click(string name)
        {
            RunUntil(() => Active(name) != null, name);
            Active(name).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame();
        }

        /// <summary>Clicks until the next object shows (a click while the screen still loads is not taken).</summary>
        static void Click(string name, string next)
        {
            RunUntil(() =>
            {
                if (Active(next) != null) return true;
                GameObject go = Active(name);
                if (go != null) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                EngineLoop.Run(30);
                return Active(next) != null;
            }, next + " after " + name);
        }

        static T Shown<T>() where T : MonoBehaviour
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(b => b.gameObject.activeInHierarchy);
        }

        /// <summary>From scene Main: the patch question, the terms, the guest's touch screen, then a new character named name.</summary>
        static void SignInAndCreateCharacter(string name)
        {
            Click("OkButton");
            Click("Button");
            Click("TouchScreen");
            Click("manNotMake", "_ManProfile");
            Click("_ManProfile", "_createManName");
            UIInput input = Active("_createManName").GetComponent<UIInput>();
            input.value = name;
            input.Submit();
            Click("CreateButton");
        }

        // Job 5: the new character goes from character creation into the battle tutorial (scene Pvp, in-process battle).
        [Fact]
        public void NewCharacterPlaysTheBattleTutorial()
        {
            using (var session = new Session())
            {
                SignInAndCreateCharacter("Tutee" + DateTime.Now.Ticks % 10000);
                RunUntil(() => SceneManagerName() == "Pvp", "scene Pvp");
                RunUntil(() => Singleton<GameStateManager>.I.NowState == GameStateManager.GameState.BATTLE, "battle state");
            }
        }

        static string SceneManagerName()
        {
            return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        }
    }
}
