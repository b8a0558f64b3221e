// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, styles, events) and fonts.
// Nothing is drawn: labels do nothing, buttons are never pressed, fields give back what they were given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Ignore = 11, Used = 12 }

    public struct CharacterInfo
    {
        public int index;
        public Rect uv;
        public Rect vert;
        public float width;
        public bool flipped;
    }

    public sealed class Font : Object
    {
        Font() { }
        public Material material { get; set; }
        // No glyphs are rasterised here, so no character is found.
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { info = new CharacterInfo(); return false; }
    }

    public sealed class Event
    {
        static readonly Event layout = new Event { type = EventType.Layout };
        /// <summary>
        /// Always the same fixed Layout event, and the setter is ignored; in Unity it is the event
        /// being handled.
        /// </summary>
        public static Event current { get { return layout; } set { } }
        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind; internal readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
            richText = other.richText;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
            margin = new RectOffset(other.margin.left, other.margin.right, other.margin.top, other.margin.bottom);
            padding = new RectOffset(other.padding.left, other.padding.right, other.padding.top, other.padding.bottom);
        }
        public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }

        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool richText { get; set; } = true;
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public RectOffset margin { get; set; } = new RectOffset();
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public sealed class GUISkin : ScriptableObject
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);
        public GUIStyle label { get { return GetStyle("label"); } }
        public GUIStyle button { get { return GetStyle("button"); } }
        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle s;
            // An unknown name adds a blank style to this skin, whereas Unity adds none and logs an
            // error.
            if (!styles.TryGetValue(styleName ?? "", out s)) styles[styleName ?? ""] = s = new GUIStyle { name = styleName ?? "" };
            return s;
        }
    }

    public class GUI
    {
        public delegate void WindowFunction(int id);
        static GUISkin s_Skin;
        static string focused = "";

        public static GUISkin skin
        {
            get { if (s_Skin == null) s_Skin = ScriptableObject.CreateInstance<GUISkin>(); return s_Skin; }
            set { s_Skin = value; }
        }
        public static Color color { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
        /// <summary>
        /// Never calls func and returns the rect unchanged, unlike Unity, which runs func to draw
        /// the window contents.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
        public static void DragWindow(Rect position) { }
        public static void DragWindow() { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() { return focused; }
        public static void FocusControl(string name) { focused = name ?? ""; }
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
        public static string TextField(string text, params GUILayoutOption[] options) { return text; }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("height", height); }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { return screenRect; }
    }

    public class GUIUtility
    {
        static readonly Dictionary<KeyValuePair<Type, int>, object> stateObjects = new Dictionary<KeyValuePair<Type, int>, object>();
        public static int keyboardControl { get; set; }
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector3 p = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
            GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
        // One state object per type and control id, made on first request.
        public static object GetStateObject(Type t, int controlID)
        {
            var key = new KeyValuePair<Type, int>(t, controlID);
            object o;
            if (!stateObjects.TryGetValue(key, out o)) stateObjects[key] = o = Activator.CreateInstance(t);
            return o;
        }
    }

    public class TextEditor
    {
        public int cursorIndex { get; set; }
        public int selectIndex { get; set; }
    }

    public sealed class GUIText : Behaviour { }
}
