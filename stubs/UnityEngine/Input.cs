// Stand-in for the Unity engine: input devices (there are none: nothing is pressed, no touches, no tilt, unless the player presses a key or tilts the device).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
        public float updateInterval { get; set; }
        /// <summary>
        /// attitude here is always the identity rotation, and Tilt does not change it; Unity reads
        /// it from the device's gyroscope.
        /// </summary>
        public Quaternion attitude { get { return new Quaternion(0f, 0f, 0f, 1f); } }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly Gyroscope gyroField = new Gyroscope();

        static Vector3 tilt;

        // The stand-in's hook: the device's tilt, what the accelerometer reads from now on (in g, along the screen's x, y and z).
        public static void Tilt(Vector3 acceleration) { tilt = acceleration; }

        // The stand-in's hook: the key is pressed during the next frame only (down and held in it, up in the frame after).
        public static void PressKey(KeyCode key) { lock (queued) queued.Add(key); }

        internal static void BeginFrame()
        {
            up.Clear(); up.UnionWith(down); down.Clear();
            lock (queued) { down.UnionWith(queued); queued.Clear(); }
            up.ExceptWith(down);
        }
        internal static void Reset() { lock (queued) queued.Clear(); down.Clear(); up.Clear(); tilt = new Vector3(); }

        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// A name that is not a KeyCode gives None, so false, in this stub; Unity throws an
        /// ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKey(string name) { return GetKey(Parse(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return new Vector3(); } }
        public static Vector3 acceleration { get { return tilt; } }
        public static Gyroscope gyro { get { return gyroField; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

        static KeyCode Parse(string name)
        {
            KeyCode k;
            return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None;
        }
    }
}
