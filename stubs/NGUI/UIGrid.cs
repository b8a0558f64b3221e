// Stand-in for the NGUI toolkit: UIGrid (children in fixed-size cells) and UITable (children in rows and columns sized by their widgets).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    /// <summary>Horizontal: fill rows left to right (maxPerLine cells a row); Vertical: fill columns top to bottom.</summary>
    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    /// <summary>Cells per line, 0 for a single line.</summary>
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>
    /// This stub never reads animateSmoothly and always sets positions at once. NGUI's grid, when
    /// it is set in play mode, springs each child to its cell instead.
    /// </summary>
    public bool animateSmoothly = false;
    public bool hideInactive = false;
    public bool keepWithinPanel = false;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    /// <summary>The children to place, in the grid's sort order.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) StableSort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) StableSort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) StableSort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        else if (sorting == Sorting.Custom && onCustomSort != null) StableSort(list, onCustomSort);
        return list;
    }

    internal static void StableSort(List<Transform> list, System.Comparison<Transform> cmp)
    {
        List<Transform> copy = new List<Transform>(list);
        list.Sort((a, b) => { int c = cmp(a, b); return c != 0 ? c : copy.IndexOf(a).CompareTo(copy.IndexOf(b)); });
    }

    public void AddChild(Transform trans) { AddChild(trans, true); }

    /// <summary>Parents the transform to the grid and places the children again.</summary>
    public void AddChild(Transform trans, bool sort)
    {
        if (trans == null) return;
        trans.parent = transform;
        ResetPosition(GetChildList());
    }

    void Start() { Reposition(); }

    /// <summary>Places every child in its cell.</summary>
    public virtual void Reposition()
    {
        ResetPosition(GetChildList());
        if (keepWithinPanel) ConstrainWithinPanel();
        if (onReposition != null) onReposition();
    }

    public void ConstrainWithinPanel()
    {
        UIPanel p = NGUITools.FindInParents<UIPanel>(transform);
        if (p != null) p.ConstrainTargetToBounds(transform, true);
        UIScrollView sv = p != null ? p.GetComponent<UIScrollView>() : null;
        if (sv != null) sv.UpdatePosition();
    }

    protected void ResetPosition(List<Transform> list)
    {
        int x = 0, y = 0, maxX = 0, maxY = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            Vector3 pos = t.localPosition;
            float depth = pos.z;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            else
            {
                pos = arrangement == Arrangement.Horizontal
                    ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                    : new Vector3(cellWidth * y, -cellHeight * x, depth);
            }
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }

        // Shift everything so the block of cells sits on the grid's pivot.
        if (pivot != UIWidget.Pivot.TopLeft && arrangement != Arrangement.CellSnap)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float fx, fy;
            if (arrangement == Arrangement.Horizontal)
            {
                fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
                fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
            }
            else
            {
                fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
                fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
            }
            for (int i = 0; i < list.Count; ++i)
            {
                Transform t = list[i];
                Vector3 pos = t.localPosition;
                pos.x -= fx;
                pos.y -= fy;
                t.localPosition = pos;
            }
        }
    }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    /// <summary>Cells per row, 0 for a single column.</summary>
    public int columns = 0;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    public bool keepWithinPanel = false;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) UIGrid.StableSort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) UIGrid.StableSort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) UIGrid.StableSort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        else if (sorting == Sorting.Custom && onCustomSort != null) UIGrid.StableSort(list, onCustomSort);
        return list;
    }

    void Start() { Reposition(); }

    /// <summary>
    /// Lays the children out in rows of `columns` cells from the top-left: a column is as wide as its
    /// widest child, a row as tall as its tallest, with padding around every cell.
    /// </summary>
    public virtual void Reposition()
    {
        List<Transform> children = GetChildList();
        int cols = columns > 0 ? columns : 1;
        int rows = (children.Count + cols - 1) / cols;
        Bounds[] cell = new Bounds[children.Count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[Mathf.Max(rows, 1)];
        for (int i = 0; i < children.Count; ++i)
        {
            Transform t = children[i];
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t, !hideInactive);
            Vector3 scale = t.localScale;
            b = new Bounds(Vector3.Scale(b.center, scale), Vector3.Scale(b.size, scale));
            cell[i] = b;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b.size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b.size.y);
        }

        float y = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols; ++c)
            {
                int i = r * cols + c;
                if (i >= children.Count) break;
                Transform t = children[i];
                Bounds b = cell[i];
                Vector3 pos = t.localPosition;
                // Put the child's top-left corner at the cell's top-left corner (bottom-left going up).
                pos.x = x + padding.x - b.min.x;
                pos.y = direction == Direction.Down ? -(y + padding.y) - b.max.y : y + padding.y - b.min.y;
                t.localPosition = pos;
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }

        if (keepWithinPanel)
        {
            UIPanel p = NGUITools.FindInParents<UIPanel>(transform);
            if (p != null) p.ConstrainTargetToBounds(transform, true);
        }
        if (onReposition != null) onReposition();
    }
}
