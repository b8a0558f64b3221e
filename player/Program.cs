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
        const string Help = "commands: run [N] | click <path> | drag <path> <dx> <dy> [N] | type <path> <text> | tilt <x> <y> <z> | key escape | tree [path] | quit";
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
                case "drag":
                    Drag(Find(w[1]), w[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    break;
                case "tilt":
                    float[] g = w.Skip(1).SelectMany(a => a.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        .Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
                    Input.Tilt(new Vector3(g[0], g[1], g[2]));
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
                    if (w.Length > 1) Print(Find(w[1]).transform, w[1]);
                    else foreach (GameObject go in EngineLoop.RootObjects().Where(g => g.activeInHierarchy))
                        Print(go.transform, "/" + Step(go.transform, EngineLoop.RootObjects()));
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

        // A touch that presses on the object, moves by (dx, dy) screen pixels in N steps, one a frame
        // (default 10), and lets go.
        static void Drag(GameObject go, string[] a)
        {
            var by = new Vector2(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture));
            int steps = a.Length > 2 ? int.Parse(a[2]) : 10;
            UICamera.Press(go);
            Run(1);
            for (int i = 0; i < steps; i++)
            {
                UICamera.Drag(by / steps);
                Run(1);
            }
            UICamera.Release();
            Run(1);
        }

        // An active object by its path: names joined by '/'; a name may end in [n], the n-th (from 1) of the
        // active objects so named, among the children of the one before or, for the first name, in the whole
        // scene (among the root objects when the path starts with '/'). Without [n] the first one so named
        // that the rest of the path goes on from.
        static GameObject Find(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] steps = path.TrimStart('/').Split('/');
            IEnumerable<Transform> first = rooted ? EngineLoop.RootObjects().Select(g => g.transform)
                : UnityEngine.Object.FindObjectsOfType<Transform>();
            Transform found = Follow(first, steps, 0);
            if (found == null)
                found = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.activeInHierarchy && t.name == path);
            if (found == null) throw new ArgumentException("no active object " + path);
            return found.gameObject;
        }

        static Transform Follow(IEnumerable<Transform> among, string[] steps, int i)
        {
            var step = System.Text.RegularExpressions.Regex.Match(steps[i], @"^(.*?)(?:\[(\d+)\])?$");
            string name = step.Groups[1].Value;
            var named = among.Where(t => t != null && t.gameObject.activeInHierarchy && t.name == name).ToList();
            if (step.Groups[2].Success)
            {
                int n = int.Parse(step.Groups[2].Value);
                named = n >= 1 && n <= named.Count ? new List<Transform> { named[n - 1] } : new List<Transform>();
            }
            foreach (Transform t in named)
            {
                Transform found = i + 1 == steps.Length ? t : Follow(t.Cast<Transform>(), steps, i + 1);
                if (found != null) return found;
            }
            return null;
        }

        // The object's name in a path: with [n] when other active objects beside it have its name.
        static string Step(Transform t, IEnumerable<GameObject> beside)
        {
            var named = beside.Where(g => g.activeInHierarchy && g.name == t.name).ToList();
            return named.Count > 1 || t.name.Length == 0 ? t.name + "[" + (named.IndexOf(t.gameObject) + 1) + "]" : t.name;
        }

        // One line for each active object: its path (which click, type, drag and tree take), its scripts, its label's text.
        static void Print(Transform t, string path)
        {
            if (!t.gameObject.activeInHierarchy) return;
            UILabel label = t.GetComponent<UILabel>();
            string what = string.Join(" ", t.GetComponents<MonoBehaviour>().Select(c => c.GetType().Name));
            Console.WriteLine(path + (what.Length > 0 ? " [" + what + "]" : "")
                + (label != null && !string.IsNullOrEmpty(label.text) ? " \"" + label.text + "\"" : ""));
            var children = t.Cast<Transform>().Select(c => c.gameObject).ToList();
            foreach (Transform child in t) Print(child, path + "/" + Step(child, children));
        }
    }
}
