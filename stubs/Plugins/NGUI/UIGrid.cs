// Stand-in for NGUI's UIGrid and UITable: Reposition lays the (active) children out in cells in
// their sort order, calling the overridable Sort as NGUI does (a subclass that overrides Sort
// sorts, as its prefab's sorted flag would say).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public bool sorted;
    public OnReposition onReposition;
    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    public List<Transform> GetChildList()
    {
        List<Transform> l = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) l.Add(t);
        }
        return l;
    }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    public static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
    public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
    public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

    protected virtual void Sort(BetterList<Transform> list)
    {
        if (sorting == Sorting.Alphabetic || (sorted && sorting == Sorting.None)) list.Sort(SortByName);
        else if (sorting == Sorting.Horizontal) list.Sort(SortHorizontal);
        else if (sorting == Sorting.Vertical) list.Sort(SortVertical);
    }

    /// <summary>
    /// animateSmoothly and keepWithinPanel are not read here: children jump straight to their
    /// cells, where NGUI springs them into place when animateSmoothly is on and keeps them within
    /// the panel.
    /// </summary>
    public virtual void Reposition()
    {
        mReposition = false;
        BetterList<Transform> list = new BetterList<Transform>();
        foreach (Transform t in GetChildList()) list.Add(t);
        Sort(list);
        int x = 0, y = 0, maxX = 0, maxY = 0;
        for (int i = 0; i < list.size; ++i)
        {
            Transform t = list[i];
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        if (pivot != UIWidget.Pivot.TopLeft)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float fx, fy;
            if (arrangement == Arrangement.Horizontal) { fx = Mathf.Lerp(0f, maxX * cellWidth, po.x); fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y); }
            else { fx = Mathf.Lerp(0f, maxY * cellWidth, po.x); fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y); }
            for (int i = 0; i < list.size; ++i)
            {
                Transform t = list[i];
                Vector3 p = t.localPosition;
                t.localPosition = new Vector3(p.x - fx, p.y - fy, p.z);
            }
        }
        if (onReposition != null) onReposition();
    }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Direction { Down, Up }

    public int columns;
    public Direction direction = Direction.Down;
    public Vector2 padding = Vector2.zero;
    public bool sorted;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public OnReposition onReposition;
    bool mReposition;

    public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

    public List<Transform> children
    {
        get
        {
            List<Transform> l = new List<Transform>();
            for (int i = 0; i < transform.childCount; ++i)
            {
                Transform t = transform.GetChild(i);
                if (!hideInactive || t.gameObject.activeSelf) l.Add(t);
            }
            if (sorted || sortOverridden) Sort(l);
            return l;
        }
    }

    protected virtual void Sort(List<Transform> list) { list.Sort(UIGrid.SortByName); }

    bool sortOverridden
    {
        get
        {
            MethodInfo m = GetType().GetMethod("Sort", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(List<Transform>) }, null);
            return m != null && m.DeclaringType != typeof(UITable);
        }
    }

    protected virtual void Start()
    {
        Reposition();
        enabled = false;
    }

    protected virtual void LateUpdate()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    struct Box
    {
        public Vector3 min, max;
        public bool set;
        public Vector3 size { get { return max - min; } }
        public Vector3 center { get { return (min + max) * 0.5f; } }
        public void Add(Box b)
        {
            if (!set) { min = b.min; max = b.max; set = true; return; }
            min = new Vector3(System.Math.Min(min.x, b.min.x), System.Math.Min(min.y, b.min.y), System.Math.Min(min.z, b.min.z));
            max = new Vector3(System.Math.Max(max.x, b.max.x), System.Math.Max(max.y, b.max.y), System.Math.Max(max.z, b.max.z));
        }
    }

    /// <summary>
    /// keepWithinPanel is not read here; NGUI's UITable keeps its content inside the panel when it
    /// is set.
    /// </summary>
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> ch = children;
        int cols = columns > 0 ? ch.Count / columns + 1 : 1;
        int rows = columns > 0 ? columns : ch.Count;
        Box[,] boxes = new Box[cols, rows];
        Box[] boxRows = new Box[rows];
        Box[] boxCols = new Box[cols];
        int x = 0, y = 0;
        foreach (Transform t in ch)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t);
            Vector3 s = t.localScale;
            Box bx = new Box { min = Vector3.Scale(b.min, s), max = Vector3.Scale(b.max, s), set = true };
            boxes[y, x] = bx;
            boxRows[x].Add(bx);
            boxCols[y].Add(bx);
            if (++x >= columns && columns > 0) { x = 0; ++y; }
        }
        x = 0; y = 0;
        float xOffset = 0f, yOffset = 0f;
        foreach (Transform t in ch)
        {
            Box b = boxes[y, x], br = boxRows[x], bc = boxCols[y];
            Vector3 pos = t.localPosition;
            Vector3 ext = b.size * 0.5f, c = b.center;
            pos.x = xOffset + ext.x - c.x + b.min.x - br.min.x + padding.x;
            if (direction == Direction.Down)
                pos.y = -yOffset - ext.y - c.y + (b.max.y - b.min.y - bc.max.y + bc.min.y) * 0.5f - padding.y;
            else
                pos.y = yOffset + ext.y - c.y - (b.max.y - b.min.y - bc.max.y + bc.min.y) * 0.5f - padding.y;
            xOffset += br.size.x + padding.x * 2f;
            t.localPosition = pos;
            if (++x >= columns && columns > 0) { x = 0; ++y; xOffset = 0f; yOffset += bc.size.y + padding.y * 2f; }
        }
        if (onReposition != null) onReposition();
    }
}
