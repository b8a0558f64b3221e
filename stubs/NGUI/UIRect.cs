// Stand-in for the NGUI toolkit: UIRect, the anchored rectangle that widgets and panels share.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>One edge's anchor: a point between the target's two opposite sides (relative 0..1) plus pixels.</summary>
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;
        [System.NonSerialized] public UIRect rect;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            Set(relative, absolute);
        }

        /// <summary>The target's left, top, right and bottom side midpoints in relativeTo's space.</summary>
        public Vector3[] GetSides(Transform relativeTo)
        {
            if (target == null) return null;
            if (rect == null || rect.transform != target) rect = target.GetComponent<UIRect>();
            if (rect != null) return rect.GetSides(relativeTo);
            Vector3 p = relativeTo != null ? relativeTo.InverseTransformPoint(target.position) : target.position;
            return new Vector3[] { p, p, p, p };
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    [System.NonSerialized] protected bool mStarted = false;

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    public bool isAnchored
    {
        get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
    }

    public virtual bool canBeAnchored { get { return true; } }

    public abstract float alpha { get; set; }

    /// <summary>Corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
    public abstract Vector3[] localCorners { get; }

    public virtual Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = transform;
            for (int i = 0; i < 4; ++i) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }

    public UIRoot root { get { return NGUITools.FindInParents<UIRoot>(transform); } }

    /// <summary>Called when the object moved under another parent.</summary>
    public virtual void ParentHasChanged() { }

    /// <summary>Side midpoints (left, top, right, bottom) of this rectangle in relativeTo's space.</summary>
    public virtual Vector3[] GetSides(Transform relativeTo)
    {
        Vector3[] c = worldCorners;
        Vector3[] s = new Vector3[4];
        s[0] = (c[0] + c[1]) * 0.5f;
        s[1] = (c[1] + c[2]) * 0.5f;
        s[2] = (c[2] + c[3]) * 0.5f;
        s[3] = (c[3] + c[0]) * 0.5f;
        if (relativeTo != null) for (int i = 0; i < 4; ++i) s[i] = relativeTo.InverseTransformPoint(s[i]);
        return s;
    }

    /// <summary>Anchors all four edges to the target's edges, keeping no offset.</summary>
    public void SetAnchor(GameObject go)
    {
        SetAnchor(go == null ? null : go.transform);
    }

    public void SetAnchor(Transform t)
    {
        leftAnchor.Set(t, 0f, 0f);
        rightAnchor.Set(t, 1f, 0f);
        bottomAnchor.Set(t, 0f, 0f);
        topAnchor.Set(t, 1f, 0f);
        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>Anchors the edges to the target's edges with pixel offsets.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go == null ? null : go.transform;
        leftAnchor.Set(t, 0f, left);
        rightAnchor.Set(t, 1f, right);
        bottomAnchor.Set(t, 0f, bottom);
        topAnchor.Set(t, 1f, top);
        ResetAnchors();
        UpdateAnchors();
    }

    public void ResetAnchors()
    {
        leftAnchor.rect = null;
        rightAnchor.rect = null;
        bottomAnchor.rect = null;
        topAnchor.rect = null;
    }

    public void ResetAndUpdateAnchors()
    {
        ResetAnchors();
        UpdateAnchors();
    }

    public void UpdateAnchors()
    {
        if (isAnchored) OnAnchor();
    }

    /// <summary>Each edge's anchored coordinate in the parent's space, or null for an edge with no target.</summary>
    protected float? AnchorEdge(AnchorPoint a, bool horizontal)
    {
        if (a.target == null) return null;
        Vector3[] sides = a.GetSides(transform.parent);
        if (sides == null) return null;
        return horizontal
            ? Mathf.Lerp(sides[0].x, sides[2].x, a.relative) + a.absolute
            : Mathf.Lerp(sides[3].y, sides[1].y, a.relative) + a.absolute;
    }

    protected abstract void OnAnchor();

    protected virtual void Awake() { }

    protected virtual void OnEnable()
    {
        if (mStarted && updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
    }

    protected virtual void Start()
    {
        mStarted = true;
        UpdateAnchors();
    }

    /// <summary>Runs every frame: anchored rectangles follow their targets.</summary>
    public virtual void Update()
    {
        if (mStarted && updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
    }
}
