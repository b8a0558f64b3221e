// Stand-in for the NGUI toolkit: UICamera, the event source of the UI (no device: events come from Notify and the static handlers).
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

    /// <summary>
    /// A tap on the object, delivered the way NGUI's touch processing does (the stand-in has no device;
    /// the player's click command calls this): the object becomes selected, gets "OnPress" true and false,
    /// then "OnClick"; the global onPress and onClick handlers hear of each first.
    /// </summary>
    public static void Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (onPress != null) onPress(go, true);
        Notify(go, "OnPress", true);
        selectedObject = go;
        if (onPress != null) onPress(go, false);
        Notify(go, "OnPress", false);
        if (onClick != null) onClick(go);
        Notify(go, "OnClick", null);
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}
