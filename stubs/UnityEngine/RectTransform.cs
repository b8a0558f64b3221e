// Stand-in for the Unity engine: the rectangle placement of a UI object (anchored position and size; no layout pass).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 size = new Vector2(100f, 100f);
        Vector2 pivotField = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Anchors are ignored here; Unity measures this from the anchors.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get { return size; } set { size = value; } }
        public Vector2 pivot { get { return pivotField; } set { pivotField = value; } }
        public Rect rect { get { return new Rect(-pivotField.x * size.x, -pivotField.y * size.y, size.x, size.y); } }

        internal override void CopyLocal(Transform from)
        {
            base.CopyLocal(from);
            RectTransform r = from as RectTransform;
            if (r == null) return;
            size = r.size; pivotField = r.pivotField; anchorMin = r.anchorMin; anchorMax = r.anchorMax;
        }
    }
}
