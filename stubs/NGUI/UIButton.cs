// Stand-in for the NGUI toolkit: UIWidgetContainer and UIButton (runs its onClick list when the object gets the "OnClick" message).
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour { }

public class UIButton : UIWidgetContainer
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    /// <summary>Run when the button is pressed down (message "OnPress" true).</summary>
    public List<EventDelegate> onPressed = new List<EventDelegate>();
    /// <summary>Run when the button is let go (message "OnPress" false).</summary>
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    /// <summary>
    /// Whether the button reacts: the component is enabled and its collider, if it has one, too.
    /// Setting it switches the collider when there is one, else the component.
    /// </summary>
    public virtual bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try { EventDelegate.Execute(onClick); }
            finally { current = null; }
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled) return;
        EventDelegate.Execute(isPressed ? onPressed : onRelease);
    }
}
