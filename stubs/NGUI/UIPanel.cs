// Stand-in for the NGUI toolkit: UIPanel (alpha, depth, sorting order, clip region of the widgets under it) and UIDrawCall's clipping modes.
using UnityEngine;

public class UIDrawCall
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] int mSortingOrder = 0;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int sortingOrder
    {
        get { return mSortingOrder; }
        set { mSortingOrder = value; }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    /// <summary>Clip rectangle as (center x, center y, width, height) in the panel's space, before clipOffset.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>The visible rectangle (center x, center y, width, height); an unclipped panel sees the whole screen.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping != UIDrawCall.Clipping.None)
                return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
            Vector2 size = GetViewSize();
            return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
        }
    }

    /// <summary>The size of the visible area: the clip size, or the screen in UI units.</summary>
    public Vector2 GetViewSize()
    {
        if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        UIRoot rt = root;
        float adj = rt != null ? rt.pixelSizeAdjustment : 1f;
        return new Vector2(Screen.width * adj, Screen.height * adj);
    }

    public float width { get { return GetViewSize().x; } }
    public override Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z, y1 = y0 + cr.w;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public override bool canBeAnchored { get { return mClipping != UIDrawCall.Clipping.None; } }

    /// <summary>How far a rectangle must move to lie inside the visible area (only the axes where it fits).</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        float hx = cr.z * 0.5f, hy = cr.w * 0.5f;
        Vector2 minArea = new Vector2(cr.x - hx, cr.y - hy);
        Vector2 maxArea = new Vector2(cr.x + hx, cr.y + hy);
        if (mClipping == UIDrawCall.Clipping.SoftClip)
        {
            minArea.x += mClipSoftness.x; minArea.y += mClipSoftness.y;
            maxArea.x -= mClipSoftness.x; maxArea.y -= mClipSoftness.y;
        }
        return ConstrainRect(min, max, minArea, maxArea);
    }

    static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
        // Content larger than the area only has to cover it.
        if (contentX > areaX) { float d = contentX - areaX; minArea.x -= d; maxArea.x += d; }
        if (contentY > areaY) { float d = contentY - areaY; minArea.y -= d; maxArea.y += d; }
        if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
        if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
        if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
        if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
        return offset;
    }

    /// <summary>Moves the target so that its widgets lie inside the visible area; true when it moved.</summary>
    public bool ConstrainTargetToBounds(Transform target, bool immediate)
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, target);
        Vector3 offset = CalculateConstrainOffset(b.min, b.max);
        if (offset.sqrMagnitude > 0f)
        {
            target.localPosition += offset;
            return true;
        }
        return false;
    }

    /// <summary>An anchored clipped panel takes its clip rectangle from its anchors.</summary>
    protected override void OnAnchor()
    {
        if (mClipping == UIDrawCall.Clipping.None) return;
        Vector3 pos = transform.localPosition;
        Vector4 cr = finalClipRegion;
        float left = AnchorEdge(leftAnchor, true) ?? pos.x + cr.x - 0.5f * cr.z;
        float right = AnchorEdge(rightAnchor, true) ?? pos.x + cr.x + 0.5f * cr.z;
        float bottom = AnchorEdge(bottomAnchor, false) ?? pos.y + cr.y - 0.5f * cr.w;
        float top = AnchorEdge(topAnchor, false) ?? pos.y + cr.y + 0.5f * cr.w;
        float w = Mathf.Max(2f, right - left), h = Mathf.Max(2f, top - bottom);
        mClipRange = new Vector4(Mathf.Lerp(left, right, 0.5f) - pos.x - mClipOffset.x, Mathf.Lerp(bottom, top, 0.5f) - pos.y - mClipOffset.y, w, h);
    }
}
