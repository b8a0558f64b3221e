// Stand-in for the NGUI toolkit: UIEventListener, delegates called from the messages NGUI sends to an object (this copy passes a parameter object).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go, object parameter);
    public delegate void BoolDelegate(GameObject go, bool state);

    /// <summary>Handed to the VoidDelegate handlers.</summary>
    public object parameter;

    public VoidDelegate onClick;
    public VoidDelegate onDragStart;
    public BoolDelegate onPress;
    public BoolDelegate onHover;

    void OnClick() { if (onClick != null) onClick(gameObject, parameter); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject, parameter); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }

    /// <summary>The object's listener, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
