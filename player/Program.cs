// The start: does the engine's part (scenes, frame loop) and reads a person's commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        const string Help = "commands: run [N] | click <path> | type <path> <text> | key escape | tree [path] | quit";
        static readonly HashSet<MonoBehaviour> shown = new HashSet<MonoBehaviour>();

        public static int Main(string[] args)
        {
            // The device: a phone in Korea set to English (the game offers guest sign-in only in Korea).
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            // The game's servers, on this machine: the client's HTTP goes through the stand-in's port (the lobby's
            // address comes from its service-info answer). GAME_SERVER names a running server program's port;
            // without it the player starts its own.
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server))
                GameServer.Server.Start().UseAsProxy();
            else
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(server);
            Scenes.Register();
            EngineLoop.SceneLoaded += name => Console.WriteLine("scene: " + name);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
            Console.WriteLine(Help);
            string line;
            while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    if (!Command(words)) break;
                }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            return 0;
        }

        static bool Command(string[] w)
        {
            switch (w[0])
            {
                case "run":
                    Run(w.Length > 1 ? int.Parse(w[1]) : 1);
                    break;
                case "click":
                    UICamera.Click(Find(w[1]));
                    Run(1);
                    break;
                case "type":
                    UIInput input = Find(w[1]).GetComponent<UIInput>();
                    input.value = w.Length > 2 ? w[2] : "";
                    input.Submit();
                    Run(1);
                    break;
                case "key":
                    Input.PressKey(KeyCode.Escape);
                    Run(1);
                    break;
                case "tree":
                    foreach (GameObject go in w.Length > 1 ? new[] { Find(w[1]) } : EngineLoop.RootObjects())
                        Print(go.transform, 0);
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine(Help);
                    break;
            }
            return true;
        }

        // Runs frames, printing each form or popup that opens.
        public static void Run(int frames)
        {
            // Frames keep the engine's pace (one fixed step of real time each), so the game's timeouts
            // measure what they would on a device.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < frames && !EngineLoop.QuitRequested; i++)
            {
                EngineLoop.Frame();
                int ahead = (int)((i + 1) * EngineLoop.FixedStep * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0) System.Threading.Thread.Sleep(ahead);
                var open = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                    .Where(b => (b is BaseForm || b is BaseDialog) && b.gameObject.activeInHierarchy).ToList();
                foreach (MonoBehaviour b in open)
                    if (shown.Add(b)) Console.WriteLine((b is BaseForm ? "form: " : "popup: ") + b.GetType().Name);
                shown.IntersectWith(open);
            }
        }

        static GameObject Find(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go == null)
                go = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
                    .FirstOrDefault(g => g.activeInHierarchy && g.name == path);
            if (go == null) throw new ArgumentException("no active object " + path);
            return go;
        }

        static void Print(Transform t, int depth)
        {
            if (!t.gameObject.activeInHierarchy) return;
            UILabel label = t.GetComponent<UILabel>();
            string what = string.Join(" ", t.GetComponents<MonoBehaviour>().Select(c => c.GetType().Name));
            Console.WriteLine(new string(' ', depth * 2) + t.name + (what.Length > 0 ? " [" + what + "]" : "")
                + (label != null && !string.IsNullOrEmpty(label.text) ? " \"" + label.text + "\"" : ""));
            foreach (Transform child in t) Print(child, depth + 1);
        }
    }
}
