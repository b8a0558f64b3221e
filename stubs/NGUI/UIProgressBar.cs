// Stand-in for the NGUI toolkit: UIProgressBar and UISlider, a 0..1 value shown by a foreground widget; onChange runs when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public delegate void OnDragFinished();

    /// <summary>The bar whose onChange list is running.</summary>
    public static UIProgressBar current;

    public OnDragFinished onDragFinished;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>The widget that shows the value: a filled sprite's fillAmount follows it.</summary>
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    /// <summary>More than 1: the value snaps to that many evenly spaced steps.</summary>
    public int numberOfSteps = 0;

    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; ForceUpdate(); } }

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            float before = this.value;
            mValue = val;
            if (before == this.value) return;
            ForceUpdate();
            if (current == null && gameObject.activeInHierarchy && EventDelegate.IsValid(onChange))
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    public void ForceUpdate()
    {
        UIBasicSprite sprite = mFG as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = value;
    }

    /// <summary>The end of a drag of the bar (message "OnDragEnd").</summary>
    protected void OnDragEnd()
    {
        if (onDragFinished != null) onDragFinished();
    }
}

public class UISlider : UIProgressBar
{
    // The value when the touch went down, and how far the touch has moved since.
    float mPressValue;
    Vector2 mDragged;

    /// <summary>As when its thumb is pressed: the value stays where it is.</summary>
    void OnPress(bool isPressed)
    {
        mPressValue = value;
        mDragged = Vector2.zero;
    }

    /// <summary>
    /// As when its thumb is dragged: the value follows the touch, the distance moved (left to right)
    /// over the foreground widget's width.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (!isEnabled || mFG == null) return;
        mDragged += delta;
        value = mPressValue + mDragged.x / mFG.width;
    }

    /// <summary>Whether the slider reacts to touch: its collider (if any) and the component are enabled.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
        }
    }
}
