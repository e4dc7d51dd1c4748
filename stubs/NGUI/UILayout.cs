// Stand-in for NGUI (the UI plug-in; no registry package): layout and scrolling (UIGrid, UITable, UIDraggablePanel, SpringPanel), with this project's additions to the grid and the draggable panel.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    // This project's list animation styles (used by its list components).
    public enum AnimationType { NONE, WRAP, WRAP_X, WRAP_Y, ARRANGEMENT }
    public delegate void OnNewContent(int index);

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;
    public bool sorted;
    public bool hideInactive = true;

    // This project's additions.
    public int lastSelectedChild;
    public OnNewContent dragNewContentAround;

    protected bool mStarted;
    int mReportedIndex = -1;

    protected virtual void Start() { mStarted = true; Reposition(); }

    protected virtual void Update()
    {
        if (repositionNow) { repositionNow = false; Reposition(); }
        if (dragNewContentAround != null)
        {
            UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (drag == null || !drag.isMoving)
            {
                int idx = CurIndex;
                if (idx != mReportedIndex) { mReportedIndex = idx; dragNewContentAround(idx); }
            }
        }
    }

    public List<Transform> GetChildList()
    {
        return Children(transform, hideInactive, sorted);
    }

    // The children a grid or table lays out: without the inactive ones when hideInactive, by name when sorted.
    internal static List<Transform> Children(Transform t, bool hideInactive, bool sorted)
    {
        var list = new List<Transform>();
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    // Places the children in cells: left to right then down (Horizontal) or top to bottom then
    // right (Vertical), maxPerLine per line (0 = one line), keeping each child's z.
    public virtual void Reposition()
    {
        if (!mStarted) { repositionNow = true; return; }
        int x = 0, y = 0;
        foreach (Transform child in GetChildList())
        {
            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (drag != null) drag.RefreshBounds();
    }

    // This project's paging helpers: the cell nearest the centre of the draggable panel's view.
    public int MaxIndex { get { return Mathf.Max(0, GetChildList().Count - 1); } }

    public int CurIndex
    {
        get
        {
            UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (drag == null || drag.panel == null) return 0;
            Vector4 clip = drag.panel.clipRange;
            Vector3 center = transform.InverseTransformPoint(drag.panel.transform.TransformPoint(new Vector3(clip.x, clip.y, 0f)));
            float pos = arrangement == Arrangement.Horizontal ? center.x / Mathf.Max(cellWidth, 1f) : -center.y / Mathf.Max(cellHeight, 1f);
            return Mathf.Clamp(Mathf.RoundToInt(pos), 0, MaxIndex);
        }
    }

    public void ScrollSmooth(int index) { ScrollTo(index, true, true); }

    public void scrollPanelTo(int index) { ScrollTo(index, false, false); }

    void ScrollTo(int index, bool centre, bool smooth)
    {
        List<Transform> children = GetChildList();
        if (children.Count == 0) return;
        index = Mathf.Clamp(index, 0, children.Count - 1);
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (drag == null || drag.panel == null) return;
        UIPanel panel = drag.panel;
        Vector4 clip = panel.clipRange;
        Vector3 p = panel.transform.InverseTransformPoint(children[index].position);
        Vector3 offset = Vector3.zero;
        if (centre) offset = new Vector3(clip.x - p.x, clip.y - p.y, 0f);
        else if (drag.IsHorizontally) offset.x = clip.x - clip.z * 0.5f + cellWidth * 0.5f - p.x;
        else offset.y = clip.y + clip.w * 0.5f - cellHeight * 0.5f - p.y;
        offset = Vector3.Scale(offset, drag.scale);
        if (smooth) SpringPanel.Begin(drag.gameObject, drag.transform.localPosition + offset, 13f);
        else { drag.MoveRelative(offset); drag.RestrictWithinBounds(true); }
    }
}

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();
    public enum Direction { Down, Up }

    public int columns;
    public Direction direction = Direction.Down;
    public Vector2 padding = Vector2.zero;
    public bool sorted;
    public bool hideInactive = true;
    public bool repositionNow;
    public OnReposition onReposition;

    bool mStarted;

    public List<Transform> children
    {
        get { return UIGrid.Children(transform, hideInactive, sorted); }
    }

    void Start() { mStarted = true; Reposition(); }
    void LateUpdate() { if (repositionNow) { repositionNow = false; Reposition(); } }

    // Lays the children out in rows of 'columns' (0 = one column), each cell as large as the
    // biggest widget bounds in its row and column, plus padding.
    public void Reposition()
    {
        if (!mStarted) { repositionNow = true; return; }
        List<Transform> list = children;
        int cols = columns > 0 ? columns : 1;
        var bounds = new Bounds[list.Count];
        var colWidth = new float[cols];
        var rowHeight = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; ++i)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            Vector3 s = list[i].localScale;
            b = new Bounds(Vector3.Scale(b.center, s), Vector3.Scale(b.size, s));
            bounds[i] = b;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b.size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b.size.y);
        }
        float y = 0f;
        for (int r = 0; r < rowHeight.Length; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols; ++c)
            {
                int i = r * cols + c;
                if (i >= list.Count) break;
                Bounds b = bounds[i];
                float z = list[i].localPosition.z;
                float py = direction == Direction.Down ? -y - padding.y - b.max.y : y + padding.y - b.min.y;
                list[i].localPosition = new Vector3(x + padding.x - b.min.x, py, z);
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (drag != null) drag.RefreshBounds();
        if (onReposition != null) onReposition();
    }
}

public class UIDraggablePanel : MonoBehaviour
{
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public delegate void OnDragFinished();

    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    // Axes the content may move on: (1,0,0) horizontal, (0,1,0) vertical.
    public Vector3 scale = new Vector3(0f, 1f, 0f);
    public Vector2 relativePositionOnReset = Vector2.zero;
    public OnDragFinished onDragFinished;
    // This project's additions: told when a drag begins; 'paused' ignores drags while set.
    public OnDragFinished onDragStart;
    public bool paused;

    UIPanel mPanel;
    Bounds mBounds;
    bool mCalculatedBounds;
    bool mPressed;
    bool mDragStarted;

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
    public bool IsHorizontally { get { return scale.x != 0f && scale.y == 0f; } }
    public bool isMoving { get { return mPressed || GetComponent<SpringPanel>() != null && GetComponent<SpringPanel>().enabled; } }

    public Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds) { mCalculatedBounds = true; mBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
            return mBounds;
        }
    }

    public bool shouldMoveHorizontally { get { return scale.x != 0f && (!disableDragIfFits || bounds.size.x > panel.clipRange.z); } }
    public bool shouldMoveVertically { get { return scale.y != 0f && (!disableDragIfFits || bounds.size.y > panel.clipRange.w); } }

    // This project's additions.
    public void RefreshBounds() { mCalculatedBounds = false; }
    public void EnsureInBounds() { RefreshBounds(); RestrictWithinBounds(true); }

    public void ScrollToEnd()
    {
        RefreshBounds();
        if (panel == null) return;
        Bounds b = bounds;
        Vector4 clip = panel.clipRange;
        Vector3 offset = Vector3.zero;
        if (scale.x != 0f && b.size.x > clip.z) offset.x = (clip.x + clip.z * 0.5f) - b.max.x;
        if (scale.y != 0f && b.size.y > clip.w) offset.y = (clip.y - clip.w * 0.5f) - b.min.y;
        if (offset != Vector3.zero) MoveRelative(offset);
        else ResetPosition();
    }

    // Moves the content by 'relative' (panel-local); the clip area moves the other way so it stays put on screen.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= relative.x;
            cr.y -= relative.y;
            panel.clipRange = cr;
        }
    }

    // Content offset that brings the content back to cover the clip area (or to its top-left when it is smaller).
    public Vector3 CalculateConstrainOffset()
    {
        if (panel == null || panel.clipping == UIDrawCall.Clipping.None) return Vector3.zero;
        Bounds b = bounds;
        Vector4 clip = panel.clipRange;
        float cMinX = clip.x - clip.z * 0.5f, cMaxX = clip.x + clip.z * 0.5f;
        float cMinY = clip.y - clip.w * 0.5f, cMaxY = clip.y + clip.w * 0.5f;
        Vector3 shift = Vector3.zero; // how far the clip would move
        if (scale.x != 0f)
        {
            if (b.size.x <= clip.z || cMinX < b.min.x) shift.x = b.min.x - cMinX;
            else if (cMaxX > b.max.x) shift.x = b.max.x - cMaxX;
        }
        if (scale.y != 0f)
        {
            if (b.size.y <= clip.w || cMaxY > b.max.y) shift.y = b.max.y - cMaxY;
            else if (cMinY < b.min.y) shift.y = b.min.y - cMinY;
        }
        return -shift;
    }

    public bool RestrictWithinBounds(bool instant)
    {
        Vector3 offset = CalculateConstrainOffset();
        if (offset.sqrMagnitude <= 0.0001f) return false;
        if (instant || dragEffect != DragEffect.MomentumAndSpring) MoveRelative(offset);
        else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
        return true;
    }

    /// <summary>
    /// updateScrollbars is ignored here because this stub has no scroll bars; NGUI's panel
    /// refreshes its scroll bars when the flag is true.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        RefreshBounds();
        if (panel == null) return;
        Bounds b = bounds;
        Vector4 clip = panel.clipRange;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx;
        float top = b.max.y - hy, bottom = b.min.y + hy;
        if (left > right) right = left;
        if (bottom > top) bottom = top;
        Vector3 target = new Vector3(Mathf.Lerp(left, right, x), Mathf.Lerp(top, bottom, y), 0f);
        Vector3 shift = new Vector3(scale.x != 0f ? target.x - clip.x : 0f, scale.y != 0f ? target.y - clip.y : 0f, 0f);
        MoveRelative(-shift);
    }

    public void ResetPosition()
    {
        RefreshBounds();
        SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
    }

    // Driven by the content's press/drag events (NGUI forwards them from the dragged items).
    public void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        mPressed = pressed;
        if (pressed)
        {
            mDragStarted = false;
            SpringPanel sp = GetComponent<SpringPanel>();
            if (sp != null) sp.enabled = false;
            RefreshBounds();
        }
        else
        {
            if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
            if (mDragStarted && onDragFinished != null) onDragFinished();
        }
    }

    /// <summary>
    /// No momentum is kept in this stub: the content moves by exactly each delta and stops on
    /// release, even with Momentum or MomentumAndSpring. NGUI's panel keeps coasting after release
    /// under those drag effects.
    /// </summary>
    public void Drag(Vector2 delta)
    {
        if (paused || !enabled || !gameObject.activeInHierarchy) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStart != null) onDragStart();
        }
        Vector3 offset = Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
        if (!shouldMoveHorizontally) offset.x = 0f;
        if (!shouldMoveVertically) offset.y = 0f;
        MoveRelative(offset);
        if (restrictWithinPanel && dragEffect == DragEffect.None) RestrictWithinBounds(true);
    }

    void OnPress(bool pressed) { Press(pressed); }
    void OnDrag(Vector2 delta) { Drag(delta); }
}

// Moves a (clipped) panel toward a target local position over frames, keeping its clip area in place.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        Vector3 delta = after - before;
        UIDraggablePanel drag = GetComponent<UIDraggablePanel>();
        if (drag != null) drag.MoveRelative(delta);
        else transform.localPosition = after;
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
