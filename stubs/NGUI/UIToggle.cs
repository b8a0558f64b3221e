// Stand-in for the NGUI toolkit: UIToggle, a checkbox or (with a group) a radio button; a click flips it and onChange runs.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    /// <summary>Every enabled toggle.</summary>
    public static List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange list is running.</summary>
    public static UIToggle current;

    /// <summary>Toggles sharing a non-zero group are exclusive: turning one on turns the others off.</summary>
    public int group = 0;
    /// <summary>Shown (alpha 1) while the toggle is on, hidden (alpha 0) while off.</summary>
    public UIWidget activeSprite;
    public bool startsActive = false;
    /// <summary>In a group, whether a click may turn the active toggle off.</summary>
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized] bool mIsActive = true;
    [System.NonSerialized] bool mStarted = false;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone) Set(value);
        }
    }

    public bool isColliderEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
    }

    /// <summary>The toggle of the group that is on, or null.</summary>
    public static UIToggle GetActiveToggle(int group)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            UIToggle toggle = list[i];
            if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
        }
        return null;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive, false);
    }

    void OnClick()
    {
        if (enabled && isColliderEnabled) value = !value;
    }

    public void Set(bool state) { Set(state, true); }

    /// <summary>Turns the toggle on or off; the others of its group go off, and onChange runs when it changed.</summary>
    public void Set(bool state, bool notify)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;

        if (group != 0 && state)
        {
            foreach (UIToggle cb in list.ToArray())
                if (cb != this && cb.group == group) cb.Set(false);
        }

        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

        if (notify && current == null)
        {
            UIToggle tog = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = tog; }
        }
    }
}
