// Stand-in for the NGUI toolkit: UICamera, the event source of the UI (no device: events come from Notify and the touch calls Click, Press, Drag and Release).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    /// <summary>Every enabled UICamera, in the order they were enabled.</summary>
    public static List<UICamera> list = new List<UICamera>();

    // Global handlers, told of every event before the object itself.
    public static VoidDelegate onClick;
    public static VoidDelegate onDoubleClick;
    public static BoolDelegate onPress;
    public static VectorDelegate onDrag;
    public static KeyCodeDelegate onKey;

    static GameObject mSelected;

    /// <summary>The object that has the focus; changing it sends "OnSelect" false to the old one and true to the new one.</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) Notify(old, "OnSelect", false);
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    /// <summary>Layers whose objects get events from this camera.</summary>
    public LayerMask eventReceiverMask = -1;
    /// <summary>How far (in pixels) a touch may move and still count as a click.</summary>
    public float touchClickThreshold = 40f;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The camera of the first UICamera.</summary>
    public static Camera mainCamera
    {
        get { return list.Count > 0 ? list[0].cachedCamera : null; }
    }

    /// <summary>Sends the message to the object (when it is active), as NGUI does for every UI event.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // The touch that is down (the stand-in has one finger): the object it pressed, and whether it has moved since.
    static GameObject mPressed;
    static bool mDragStarted;

    /// <summary>
    /// A tap on the object, delivered the way NGUI's touch processing does (the stand-in has no device;
    /// the player's click command calls this): a press and a release that does not move, so a click.
    /// </summary>
    public static void Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return;
        Press(go);
        Release();
    }

    /// <summary>
    /// A touch goes down on the object (the player's drag command): it gets "OnPress" true, the global
    /// onPress hearing of it first, and becomes selected.
    /// </summary>
    public static void Press(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return;
        mPressed = go;
        mDragStarted = false;
        if (onPress != null) onPress(go, true);
        Notify(go, "OnPress", true);
        selectedObject = go;
    }

    /// <summary>
    /// The touch that is down moves by delta (screen pixels): the pressed object gets "OnDragStart" at
    /// the first move, then "OnDrag" with the delta, the global onDrag hearing of each move first.
    /// </summary>
    public static void Drag(Vector2 delta)
    {
        if (mPressed == null || delta == Vector2.zero) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            Notify(mPressed, "OnDragStart", null);
        }
        if (onDrag != null) onDrag(mPressed, delta);
        Notify(mPressed, "OnDrag", delta);
    }

    /// <summary>
    /// The touch lifts: after a drag the pressed object gets "OnDragEnd"; then "OnPress" false; a touch
    /// that did not move clicks ("OnClick"); the global onPress and onClick hear of each first.
    /// </summary>
    public static void Release()
    {
        GameObject go = mPressed;
        bool dragged = mDragStarted;
        mPressed = null;
        mDragStarted = false;
        if (ReferenceEquals(go, null)) return;
        if (dragged) Notify(go, "OnDragEnd", null);
        if (onPress != null) onPress(go, false);
        Notify(go, "OnPress", false);
        if (dragged) return;
        if (onClick != null) onClick(go);
        Notify(go, "OnClick", null);
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}
