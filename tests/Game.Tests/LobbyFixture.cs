// The shared start for the tests: the server stand-in and the player's scenes, driven from scene Main as a user would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// A session of the game started from scene Main with the server stand-in (as player/Program.cs
    /// starts it), signed in as a guest whose character has finished the tutorial, standing in the
    /// lobby with LobbyMainForm2 open. new LobbyFixture() goes all the way; Boot() only starts it, and
    /// the steps (ToSignIn, SignInAsGuest, TapToStart, ToLobby) take it on from there.
    /// Frames run without pacing; the waits poll frames until a condition holds.
    /// </summary>
    public sealed class LobbyFixture : IDisposable
    {
        public GameServer.Server Server { get; private set; }
        /// <summary>The device's guest id (PlayerPrefs "platformpid"), new for each fixture.</summary>
        public string GuestId { get; private set; }
        /// <summary>The account prepared for the guest (Prepare), if any.</summary>
        public GameServer.Lobby.Account Account { get; private set; }

        /// <summary>Started and signed in as a guest with one character that has finished the tutorial, in the lobby.</summary>
        public LobbyFixture() : this(true)
        {
            Prepare("Robin");
            ToSignIn();
            // The game signs in guests on its own (scene Main's GameManager is set for guests only);
            // the buttons show only when that failed.
            if (SignInButtons()) SignInAsGuest();
            TapToStart();
            ToLobby();
        }

        LobbyFixture(bool boot)
        {
            // The device, as the player's: a phone in Korea set to English.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ko-KR");
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            // The region follows the culture (the runtime keeps the first one it worked out).
            foreach (var cached in typeof(System.Globalization.RegionInfo).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(System.Globalization.RegionInfo)))
                cached.SetValue(null, null);
            EngineLoop.Reset();
            // The device's own folders first: the game's statics made again below take their paths from it.
            EngineLoop.DataRoot = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            ForgetGame();
            GuestId = "guest-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            PlayerPrefs.SetString("platformpid", GuestId);
            Server = GameServer.Server.Start();
            Server.UseAsProxy();
            Player.Scenes.Register();
            EngineLoop.SceneLoaded += OnSceneLoaded;
        }

        /// <summary>Only started: the server runs, the device knows its guest id, nothing loaded yet (Load() loads scene Main).</summary>
        public static LobbyFixture Boot()
        {
            return new LobbyFixture(true);
        }

        /// <summary>
        /// The guest's account made on the server before its first sign-in, with a character of each
        /// name (made by the server's own CreatePlayer, the last one selected), all tutorials finished.
        /// </summary>
        public GameServer.Lobby.Account Prepare(params string[] names)
        {
            GameServer.Lobby lobby = Server.Lobby;
            lock (lobby)
            {
                Account = lobby.SignIn("Guest", GuestId, "EN", "KR");
                foreach (string name in names)
                    lobby.CreatePlayer(Account, BodyType.Normal, name);
                Account.Row.IsFinishedTutorial = true;
                Account.Row.FinishedTutorial = Enum.GetValues(typeof(TutorialCode)).Cast<int>().Aggregate(0, (a, b) => a | b);
            }
            return Account;
        }

        /// <summary>One more character on the prepared account (the server's CreatePlayer), now its last selected.</summary>
        public GameServer.Lobby.Player AddCharacter(string name, BodyType body)
        {
            lock (Server.Lobby)
                return Server.Lobby.CreatePlayer(Account, body, name);
        }

        /// <summary>
        /// The app closed and started again on the same device: the engine and the game's statics
        /// start anew, the device's saved data (PlayerPrefs, downloads) and the server stay. Load()
        /// or ToSignIn() goes on from scene Main.
        /// </summary>
        public void Relaunch()
        {
            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.Disconnect();
            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Disconnect();
            EngineLoop.SceneLoaded -= OnSceneLoaded;
            EngineLoop.Reset();
            ForgetGame();
            Scene = null;
            Server.UseAsProxy();
            Player.Scenes.Register();
            EngineLoop.SceneLoaded += OnSceneLoaded;
        }

        // ---- the start, step by step

        /// <summary>Scene Main is loaded; the boot goes on from the next frame.</summary>
        public void Load()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        }

        /// <summary>
        /// From Main to the sign-in screen: the patch question (first start) answered OK, the terms
        /// (first start) agreed; then SocialConnectView shows its sign-in buttons or, once the guest
        /// signed in on its own, waits for a tap to start.
        /// </summary>
        public SocialConnectView ToSignIn()
        {
            Load();
            RunStartUntil(() => SignInButtons() || TapToStartShown(), "the sign-in buttons or the tap to start");
            return Open<SocialConnectView>();
        }

        /// <summary>Runs frames until the condition holds, answering the start's questions (patch OK, terms agreed) when they are asked.</summary>
        public void RunStartUntil(Func<bool> condition, string what, int maxFrames = 30000)
        {
            RunUntil(() =>
            {
                if (PatchQuestion() != null) Click(PatchQuestion(), "OkButton");
                else if (Open<LoginAgreement>() != null && Find(Open<LoginAgreement>(), "Button") != null) Click(Open<LoginAgreement>(), "Button");
                return condition();
            }, maxFrames, what);
        }

        /// <summary>The patch question ("Download N files?") on the loading screen, when open.</summary>
        public Popup_LabelOnlyPopup PatchQuestion()
        {
            Popup_LabelOnlyPopup popup = Open<Popup_LabelOnlyPopup>();
            GameObject label = Find(popup, "Label1Basic");
            return label != null && Open<PatchLoadingView>() != null && Find(popup, "OkButton") != null ? popup : null;
        }

        /// <summary>The sign-in screen shows its sign-in buttons (the guest's among them).</summary>
        public bool SignInButtons()
        {
            SocialConnectView view = Open<SocialConnectView>();
            return SignInStep() is SocialLoginState && Find(view, "ConnectButton/GuestBtn") != null && Find(view, "TouchScreen") == null;
        }

        /// <summary>The sign-in screen waits for a tap to start.</summary>
        public bool TapToStartShown()
        {
            SocialConnectView view = Open<SocialConnectView>();
            return SignInStep() is TouchStandByState && Find(view, "TouchScreen") != null && Find(view, "ConnectButton") == null;
        }

        /// <summary>The sign-in screen's step (SocialViewContext's state: SocialLoginState, TouchStandByState ...).</summary>
        public SocialViewState SignInStep()
        {
            SocialViewContext context = Open<SocialViewContext>();
            return context == null ? null : (SocialViewState)typeof(SocialViewContext)
                .GetField("state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(context);
        }

        /// <summary>Guest sign-in from the sign-in buttons; the screen then waits for a tap.</summary>
        public void SignInAsGuest()
        {
            Click(Open<SocialConnectView>(), "ConnectButton/GuestBtn");
            // The guest sign-in's question (OK / cancel), answered OK.
            Click(Open<Popup_LabelOnlyPopup>(), Find(Open<Popup_LabelOnlyPopup>(), "PermissionButton/LinkButton") != null ? "PermissionButton/LinkButton" : "OkButton");
            RunUntil(TapToStartShown, 30000, "the tap to start");
        }

        /// <summary>The tap to start; the game joins and goes to scene LobbyNew.</summary>
        public void TapToStart()
        {
            SocialConnectView view = Open<SocialConnectView>();
            Click(view, "TouchScreen");
            RunUntil(() => Scene == "LobbyNew", 30000, "scene LobbyNew");
        }

        /// <summary>
        /// In scene LobbyNew until the lobby's main form is open and its greeting popups have started
        /// (LobbyPopupController), then until nothing new opens for a while.
        /// </summary>
        public LobbyMainForm ToLobby()
        {
            RunUntil(() => Lobby != null, 30000, "the lobby's main form");
            RunUntil(() => LobbyPopupController.isPlaying || LobbyPopupController.HaveAlreadyDone, 30000, "the lobby's popups");
            Settle();
            return Lobby;
        }

        /// <summary>The store's message that the market's products could not be asked for, when open.</summary>
        public Popup_LabelOnlyPopup BillingMessage()
        {
            string text = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.queryInventoryFailed), (long)StoreManager.eErrorCode.InvenError);
            Popup_LabelOnlyPopup popup = Open<Popup_LabelOnlyPopup>();
            GameObject label = Find(popup, "Label1Basic");
            return label != null && label.GetComponent<UILabel>().text == text ? popup : null;
        }

        /// <summary>Runs frames until the game's waiting view (shown while a call to the server runs) is gone.</summary>
        public void WaitForServer(int maxFrames = 30000)
        {
            RunUntil(() => Open<LoadingView>() == null, maxFrames, "the server's answer");
        }

        /// <summary>Runs frames until the open forms and popups stay the same for `quiet` frames (at most maxFrames).</summary>
        public void Settle(int quiet = 30, int maxFrames = 3000)
        {
            string last = null;
            int same = 0;
            for (int i = 0; i < maxFrames && same < quiet; i++)
            {
                string now = string.Join(",", OpenScreens());
                same = now == last ? same + 1 : 0;
                last = now;
                Frames(1);
                System.Threading.Thread.Sleep(1);
            }
        }

        // ---- what the user sees

        public string Scene { get; private set; }

        /// <summary>The lobby's main form (LobbyMainForm2), when open.</summary>
        public LobbyMainForm Lobby { get { return Open<LobbyMainForm>(); } }

        /// <summary>The open (active) form or popup of the type, the last opened when there are several.</summary>
        public T Open<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(c => c.gameObject.activeInHierarchy);
        }

        /// <summary>Every open form and popup, by type name (a label popup with its text): what a user sees now.</summary>
        public IEnumerable<string> OpenScreens()
        {
            return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                .Where(b => (b is BaseForm || b is BaseDialog) && b.gameObject.activeInHierarchy)
                .Select(b => b.GetType().Name + (b is Popup_LabelOnlyPopup && Find(b, "Label1Basic") != null ? " \"" + Find(b, "Label1Basic").GetComponent<UILabel>().text + "\"" : "")).ToList();
        }

        /// <summary>
        /// An active object: by its full path (GameObject.Find), else the first whose path ends with
        /// the given one ("Parent/Child" or just a name); null when none.
        /// </summary>
        public GameObject Find(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go != null && go.activeInHierarchy) return go;
            return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
                .FirstOrDefault(g => g.activeInHierarchy && EndsWithPath(g.transform, path));
        }

        /// <summary>An active object under a form or popup, by its path below it.</summary>
        public GameObject Find(Component under, string path)
        {
            Transform t = under == null ? null : under.transform.Find(path);
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        static bool EndsWithPath(Transform t, string path)
        {
            string[] parts = path.Split('/');
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != parts[i]) return false;
            return true;
        }

        /// <summary>A click as the player gives it (a touch: UICamera.Click presses, releases and clicks), then one frame.</summary>
        public void Click(string path)
        {
            Click(Require(Find(path), path));
        }

        public void Click(Component under, string path)
        {
            Click(Require(Find(under, path), (under == null ? "?" : under.name) + "/" + path));
        }

        public void Click(GameObject go)
        {
            UICamera.Click(go);
            Frames(1);
        }

        /// <summary>Text typed into an input and submitted, as the player does, then one frame.</summary>
        public void Type(string path, string text)
        {
            Type(Require(Find(path), path), text);
        }

        public void Type(Component under, string path, string text)
        {
            Type(Require(Find(under, path), (under == null ? "?" : under.name) + "/" + path), text);
        }

        public void Type(GameObject go, string text)
        {
            UIInput input = go.GetComponent<UIInput>();
            input.value = text;
            input.Submit();
            Frames(1);
        }

        /// <summary>
        /// A drag as the player gives it (UICamera.Press, Drag and Release): pressed, moved by (dx, dy) screen
        /// pixels in steps, one a frame, let go, then one frame.
        /// </summary>
        public void Drag(GameObject go, float dx, float dy, int steps = 10)
        {
            UICamera.Press(go);
            Frames(1);
            for (int i = 0; i < steps; i++)
            {
                UICamera.Drag(new Vector2(dx, dy) / steps);
                Frames(1);
            }
            UICamera.Release();
            Frames(1);
        }

        GameObject Require(GameObject go, string path)
        {
            if (go == null) throw new InvalidOperationException("no active object " + path + "; scene " + Scene + ", open: " + string.Join(", ", OpenScreens()));
            return go;
        }

        /// <summary>The active tree under an object, one line each (name, components, label text), as the player's "tree" shows it.</summary>
        public string Tree(Component under)
        {
            var text = new System.Text.StringBuilder();
            Tree(under.transform, 0, text);
            return text.ToString();
        }

        static void Tree(Transform t, int depth, System.Text.StringBuilder text)
        {
            if (!t.gameObject.activeInHierarchy) return;
            UILabel label = t.GetComponent<UILabel>();
            string what = string.Join(" ", t.GetComponents<MonoBehaviour>().Select(c => c.GetType().Name));
            text.Append(new string(' ', depth * 2)).Append(t.name).Append(what.Length > 0 ? " [" + what + "]" : "")
                .Append(label != null && !string.IsNullOrEmpty(label.text) ? " \"" + label.text + "\"" : "").Append('\n');
            foreach (Transform child in t) Tree(child, depth + 1, text);
        }

        // ---- frames

        /// <summary>Runs n frames, without pacing.</summary>
        public void Frames(int n)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame();
        }

        /// <summary>
        /// Runs frames until the condition holds (checked before each frame); false after maxFrames.
        /// While the condition waits on the network, frames go on as fast as they run.
        /// </summary>
        public bool RunUntil(Func<bool> condition, int maxFrames = 1000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                EngineLoop.Frame();
                // A frame that only polls: the processor goes to the server's threads for a moment.
                System.Threading.Thread.Sleep(1);
            }
            return condition();
        }

        /// <summary>RunUntil, failing with what is open when the condition does not come.</summary>
        public void RunUntil(Func<bool> condition, int maxFrames, string what)
        {
            if (!RunUntil(condition, maxFrames))
                throw new TimeoutException("no " + what + " after " + maxFrames + " frames; scene " + Scene + ", open: " + string.Join(", ", OpenScreens())
                    + (SignInStep() != null ? ", sign-in step " + SignInStep().GetType().Name : ""));
        }

        // ---- end

        void OnSceneLoaded(string name) { Scene = name; }

        public void Dispose()
        {
            EngineLoop.SceneLoaded -= OnSceneLoaded;
            Server.Stop();
            EngineLoop.Reset();
            ForgetGame();
            try { System.IO.Directory.Delete(EngineLoop.DataRoot, true); } catch (Exception) { }
        }

        /// <summary>
        /// What the game keeps in statics is forgotten (its plain singletons: Rpc, UIManager ...; Cache;
        /// the server connections; the lobby's popup chain ...), so the next session starts as a new
        /// process would: each static field of the game's types goes back to its initial value.
        /// </summary>
        static void ForgetGame()
        {
            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Lobby.Disconnect();
            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.Battle.Disconnect();
            const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            foreach (Type type in typeof(Cache).Assembly.GetTypes())
            {
                if (type.IsInterface || type.IsEnum || type.ContainsGenericParameters) continue;
                // Its plain singleton (Singleton<T>, whether or not T derives from it) and its scene singleton.
                if (type.IsClass)
                    typeof(Singleton<>).MakeGenericType(type).GetMethod("ReleaseInstance").Invoke(null, null);
                if (typeof(MonoBehaviour).IsAssignableFrom(type))
                    foreach (Type holder in new[] { typeof(UnitySingleton<>), typeof(UnitySingletonPersistent<>) })
                        holder.MakeGenericType(type).GetField("s_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
                var fields = type.GetFields(statics).Where(f => !f.IsLiteral).ToList();
                if (fields.Count == 0) continue;
                try
                {
                    foreach (var field in fields)
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                    type.TypeInitializer?.Invoke(null, null);
                }
                catch (Exception e)
                {
                    Console.WriteLine("LobbyFixture: statics of " + type + " not reset: " + (e.InnerException ?? e).Message);
                }
            }
        }
    }
}
