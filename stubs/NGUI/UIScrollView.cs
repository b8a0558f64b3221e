// Stand-in for the NGUI toolkit: UIScrollView, UIDragScrollView and UICenterOnChild (content moved inside a clipped panel; moves are immediate).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public bool restrictWithinPanel = true;
    /// <summary>Where ResetPosition puts the content: (0,0) shows its top-left, (1,1) its bottom-right.</summary>
    public Vector2 relativePositionOnReset = Vector2.zero;
    public Vector2 customMovement = new Vector2(1f, 0f);

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    [System.NonSerialized] UIPanel mPanel;
    [System.NonSerialized] bool mPressed;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    /// <summary>The box around the content's widgets, in the scroll view's space.</summary>
    public virtual Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    /// <summary>Shows the content at relativePositionOnReset.</summary>
    public virtual void ResetPosition()
    {
        SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
    }

    /// <summary>Brings the content back inside the view after it changed.</summary>
    public virtual void UpdatePosition()
    {
        if (restrictWithinPanel) RestrictWithinBounds(true);
    }

    /// <summary>Scrolls to a relative position: x 0 left .. 1 right, y 0 top .. 1 bottom.</summary>
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx;
        float bottom = b.min.y + hy, top = b.max.y - hy;
        if (p.clipping == UIDrawCall.Clipping.SoftClip)
        {
            left -= p.clipSoftness.x; right += p.clipSoftness.x;
            bottom -= p.clipSoftness.y; top += p.clipSoftness.y;
        }
        float ox = Mathf.Lerp(left, right, x);
        float oy = Mathf.Lerp(top, bottom, y);
        Vector3 move = Vector3.zero;
        if (canMoveHorizontally) move.x = clip.x - ox;
        if (canMoveVertically) move.y = clip.y - oy;
        MoveRelative(move);
    }

    /// <summary>Moves the content; the clip region moves the other way so the view stays on screen.</summary>
    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            p.clipOffset = co;
        }
    }

    /// <summary>Moves the content back inside the view where it left it; true when it moved.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
        if (!canMoveHorizontally) constraint.x = 0f;
        if (!canMoveVertically) constraint.y = 0f;
        if (constraint.sqrMagnitude > 0.1f)
        {
            MoveRelative(constraint);
            return true;
        }
        return false;
    }

    /// <summary>A press on the content starts a drag, the release ends it.</summary>
    public void Press(bool pressed)
    {
        if (mPressed == pressed) return;
        mPressed = pressed;
        if (pressed)
        {
            if (onDragStarted != null) onDragStarted();
        }
        else
        {
            if (restrictWithinPanel) RestrictWithinBounds(true);
            if (onDragFinished != null) onDragFinished();
        }
    }

    /// <summary>Drags the content by a delta in the scroll view's units.</summary>
    public void Drag(Vector2 delta)
    {
        Vector3 move = Vector3.zero;
        if (canMoveHorizontally) move.x = movement == Movement.Custom ? delta.x * customMovement.x : delta.x;
        if (canMoveVertically) move.y = movement == Movement.Custom ? delta.y * customMovement.y : delta.y;
        MoveRelative(move);
    }
}

/// <summary>Passes presses and drags on its object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(transform);
    }

    void OnPress(bool pressed)
    {
        if (scrollView != null && enabled && gameObject.activeInHierarchy) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView != null && enabled && gameObject.activeInHierarchy) scrollView.Drag(delta);
    }
}

/// <summary>Centers the scroll view on the child of this object nearest to the view's center.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);
    public delegate void OnFinished();

    public OnCenterCallback onCenter;
    /// <summary>Runs once the scroll view has moved to the centered child.</summary>
    public OnFinished onFinished;

    [System.NonSerialized] UIScrollView mScrollView;
    [System.NonSerialized] GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    void Start() { Recenter(); }

    void OnEnable()
    {
        if (mScrollView != null) mScrollView.onDragFinished += OnDragFinished;
    }

    void OnDisable()
    {
        if (mScrollView != null) mScrollView.onDragFinished -= OnDragFinished;
    }

    void OnDragFinished() { if (enabled) Recenter(); }

    public void Recenter()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(transform);
            if (mScrollView == null) return;
            mScrollView.onDragFinished += OnDragFinished;
        }
        UIPanel p = mScrollView.panel;
        if (p == null) return;

        Vector3[] corners = p.worldCorners;
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
        float min = float.MaxValue;
        Transform closest = null;
        Transform trans = transform;
        for (int i = 0; i < trans.childCount; ++i)
        {
            Transform t = trans.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float sqrDist = (t.position - panelCenter).sqrMagnitude;
            if (sqrDist < min) { min = sqrDist; closest = t; }
        }
        CenterOn(closest, panelCenter);
    }

    void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target == null || mScrollView == null || mScrollView.panel == null)
        {
            mCenteredObject = null;
            return;
        }
        Transform panelTrans = mScrollView.panel.transform;
        mCenteredObject = target.gameObject;
        Vector3 localOffset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(panelCenter);
        if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
        if (!mScrollView.canMoveVertically) localOffset.y = 0f;
        localOffset.z = 0f;
        mScrollView.MoveRelative(-localOffset);
        if (onCenter != null) onCenter(mCenteredObject);
        if (onFinished != null) onFinished();
    }
}
