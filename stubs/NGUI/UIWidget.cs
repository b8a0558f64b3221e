// Stand-in for the NGUI toolkit: UIWidget, a sized, coloured, depth-sorted rectangle (state only, nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    [System.NonSerialized] protected UIPanel mPanel;
    [System.NonSerialized] protected bool mChanged = true;

    public Color color
    {
        get { return mColor; }
        set { if (mColor != value) { mColor = value; MarkAsChanged(); } }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { if (mColor.a != value) { mColor.a = value; MarkAsChanged(); } }
    }

    /// <summary>Changing the pivot keeps the widget where it is on screen (the position moves).</summary>
    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            Vector3 before = worldCorners[0];
            mPivot = value;
            Vector3 after = worldCorners[0];
            transform.position += before - after;
            MarkAsChanged();
        }
    }

    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }

    public int width
    {
        get { return mWidth; }
        set { SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(mWidth, value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } }
    }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    public void SetDimensions(int w, int h)
    {
        w = Mathf.Max(w, minWidth);
        h = Mathf.Max(h, minHeight);
        if (mWidth != w || mHeight != h)
        {
            mWidth = w;
            mHeight = h;
            MarkAsChanged();
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public Vector3 localCenter
    {
        get { Vector3[] c = localCorners; return Vector3.Lerp(c[0], c[2], 0.5f); }
    }

    public Vector3 worldCenter { get { return transform.TransformPoint(localCenter); } }

    /// <summary>The panel this widget belongs to: the nearest UIPanel above it.</summary>
    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(transform);
            return mPanel;
        }
    }

    /// <summary>
    /// Setting the material is ignored in this stub, unlike NGUI's UIWidget, which throws
    /// NotImplementedException because a plain widget has no material setter.
    /// </summary>
    public virtual Material material { get { return null; } set { } }

    public virtual void MarkAsChanged() { mChanged = true; }

    /// <summary>Sets the size to the natural size of the content (sprite, texture, text).</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        transform.localPosition = pos;
    }

    public override void ParentHasChanged()
    {
        base.ParentHasChanged();
        mPanel = null;
    }

    protected override void OnAnchor()
    {
        Transform t = transform;
        Vector3 pos = t.localPosition;
        Vector2 po = pivotOffset;
        float left = AnchorEdge(leftAnchor, true) ?? pos.x - po.x * mWidth;
        float right = AnchorEdge(rightAnchor, true) ?? pos.x - po.x * mWidth + mWidth;
        float bottom = AnchorEdge(bottomAnchor, false) ?? pos.y - po.y * mHeight;
        float top = AnchorEdge(topAnchor, false) ?? pos.y - po.y * mHeight + mHeight;

        Vector3 newPos = new Vector3(Mathf.Lerp(left, right, po.x), Mathf.Lerp(bottom, top, po.y), pos.z);
        int w = Mathf.FloorToInt(right - left + 0.5f);
        int h = Mathf.FloorToInt(top - bottom + 0.5f);
        if (newPos != pos) t.localPosition = newPos;
        SetDimensions(w, h);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        mPanel = null;
        mChanged = true;
    }
}
