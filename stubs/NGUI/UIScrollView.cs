// Stand-in for NGUI (UIScrollView, UIDragScrollView, UIScrollBar, UITable): a scroll view moves its transform and shifts
// its panel's clipOffset the other way, so the content slides under a fixed clip region; drags move it, release leaves
// momentum that dies away and then pulls the content back within bounds. UITable lays its children out in a grid.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public UIScrollBar horizontalScrollBar, verticalScrollBar;
    public Vector3 currentMomentum = Vector3.zero;
    public OnDragNotification onDragStarted, onDragFinished;

    [System.NonSerialized] private UIPanel mPanel;
    [System.NonSerialized] private bool mPressed, mDragStarted, mBoundsValid;
    [System.NonSerialized] private Bounds mBounds;

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
    public bool isDragging => mPressed && mDragStarted;
    public Bounds bounds { get { if (!mBoundsValid) { mBounds = CalculateBounds(); mBoundsValid = true; } return mBounds; } }

    // Content bounds: every widget under the scroll view, in its local space.
    protected virtual Bounds CalculateBounds()
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = transform.InverseTransformPoint(corner);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.SetMinMax(Vector3.Min(b.min, p), Vector3.Max(b.max, p));
            }
        return b;
    }

    public void InvalidateBounds() { mBoundsValid = false; }

    // The panel's clip region in the scroll view's local space (min, max).
    private bool GetView(out Vector3 zMin, out Vector3 zMax)
    {
        zMin = zMax = Vector3.zero;
        if (panel == null) return false;
        Vector3[] c = panel.worldCorners;
        zMin = transform.InverseTransformPoint(c[0]);
        zMax = transform.InverseTransformPoint(c[2]);
        return true;
    }

    private Vector3 Mask(Vector3 zV)
    {
        if (movement == Movement.Horizontal) zV.y = 0f;
        else if (movement == Movement.Vertical) zV.x = 0f;
        zV.z = 0f;
        return zV;
    }

    public void MoveRelative(Vector3 zRelative)
    {
        transform.localPosition += zRelative;
        if (panel != null) panel.clipOffset -= new Vector2(zRelative.x, zRelative.y);
        UpdateScrollbars(false);
    }

    public void MoveAbsolute(Vector3 zAbsolute)
    {
        MoveRelative(transform.InverseTransformPoint(zAbsolute) - transform.InverseTransformPoint(Vector3.zero));
    }

    /// <summary>
    /// zInstant is ignored here: the content jumps into bounds at once and momentum is zeroed. In
    /// NGUI's UIScrollView, a false zInstant instead starts a SpringPanel that eases the content
    /// back over several frames.
    /// </summary>
    public bool RestrictWithinBounds(bool zInstant)
    {
        Vector3 vMin, vMax;
        if (!GetView(out vMin, out vMax)) return false;
        Bounds b = bounds;
        Vector3 off = Vector3.zero;
        off.x = b.size.x <= vMax.x - vMin.x ? vMin.x - b.min.x : b.min.x > vMin.x ? vMin.x - b.min.x : b.max.x < vMax.x ? vMax.x - b.max.x : 0f;
        off.y = b.size.y <= vMax.y - vMin.y ? vMax.y - b.max.y : b.max.y < vMax.y ? vMax.y - b.max.y : b.min.y > vMin.y ? vMin.y - b.min.y : 0f;
        off = Mask(off);
        if (off.sqrMagnitude < 0.01f) return false;
        MoveRelative(off);
        currentMomentum = Vector3.zero;
        return true;
    }

    // zX 0..1 from left to right, zY 0..1 from top to bottom of the scrollable range.
    public void SetDragAmount(float zX, float zY, bool zUpdateScrollbars)
    {
        Vector3 vMin, vMax;
        if (!GetView(out vMin, out vMax)) return;
        Bounds b = bounds;
        float w = vMax.x - vMin.x, h = vMax.y - vMin.y;
        Vector3 rel = Vector3.zero;
        if (b.size.x > w) rel.x = vMin.x - Mathf.Lerp(b.min.x, b.max.x - w, zX);
        if (b.size.y > h) rel.y = vMax.y - Mathf.Lerp(b.max.y, b.min.y + h, zY);
        rel = Mask(rel);
        transform.localPosition += rel;
        panel.clipOffset -= new Vector2(rel.x, rel.y);
        if (zUpdateScrollbars) UpdateScrollbars(false);
    }

    public void ResetPosition()
    {
        InvalidateBounds();
        currentMomentum = Vector3.zero;
        SetDragAmount(0f, 0f, false);
        RestrictWithinBounds(true);
        UpdateScrollbars(false);
    }

    public void UpdatePosition()
    {
        InvalidateBounds();
        if (!isDragging) RestrictWithinBounds(true);
        UpdateScrollbars(false);
    }

    public void UpdateScrollbars() { UpdateScrollbars(true); }

    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
        if (recalculateBounds) InvalidateBounds();
        Vector3 vMin, vMax;
        if (!GetView(out vMin, out vMax)) return;
        Bounds b = bounds;
        SetBar(horizontalScrollBar, vMin.x - b.min.x, b.size.x, vMax.x - vMin.x);
        SetBar(verticalScrollBar, b.max.y - vMax.y, b.size.y, vMax.y - vMin.y);
    }

    private static void SetBar(UIScrollBar zBar, float zScrolled, float zContent, float zView)
    {
        if (zBar == null) return;
        zBar.barSize = zContent > zView ? zView / zContent : 1f;
        zBar.value = zContent > zView ? Mathf.Clamp01(zScrolled / (zContent - zView)) : 0f;
    }

    // Springs are not animated here: restricting moves at once, so there is never a spring to stop.
    public void DisableSpring() { }

    public void Press(bool zPressed)
    {
        if (zPressed)
        {
            mPressed = true;
            mDragStarted = false;
            currentMomentum = Vector3.zero;
            return;
        }
        bool wasDragging = isDragging;
        mPressed = mDragStarted = false;
        if (wasDragging && onDragFinished != null) onDragFinished();
        if (currentMomentum.sqrMagnitude < 0.01f) RestrictWithinBounds(false);
    }

    public void Drag()
    {
        if (!mPressed || UICamera.currentTouch == null) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector2 d = UICamera.currentTouch.delta;
        Vector3 rel = Mask(new Vector3(d.x, d.y, 0f));
        MoveRelative(rel);
        currentMomentum = Vector3.Lerp(currentMomentum, rel, 0.5f);
    }

    public void Scroll(float zDelta)
    {
        MoveRelative(Mask(new Vector3(zDelta, -zDelta, 0f) * 40f));
        RestrictWithinBounds(true);
    }

    private void LateUpdate()
    {
        if (mPressed || currentMomentum.sqrMagnitude < 0.0001f) return;
        MoveRelative(currentMomentum);
        currentMomentum = Vector3.Lerp(currentMomentum, Vector3.zero, Mathf.Clamp01(Time.deltaTime * 9f));
        if (currentMomentum.sqrMagnitude < 0.01f)
        {
            currentMomentum = Vector3.zero;
            RestrictWithinBounds(false);
        }
    }
}

public class UIDragScrollView : MonoBehaviour
{
    [SerializeField] private UIScrollView mScrollView;

    public UIScrollView scrollView
    {
        get { if (mScrollView == null) mScrollView = GetComponentInParent<UIScrollView>(); return mScrollView; }
        set { mScrollView = value; }
    }

    protected virtual void OnPress(bool pressed) { if (enabled && scrollView != null) scrollView.Press(pressed); }
    protected virtual void OnDrag(Vector2 delta) { if (enabled && scrollView != null) scrollView.Drag(); }
    protected virtual void OnScroll(float delta) { if (enabled && scrollView != null) scrollView.Scroll(delta); }
}

/// <summary>
/// Here this is only two plain fields. Setting value or barSize moves no thumb, fires no change
/// event and does not scroll the view. NGUI's UIScrollBar redraws its foreground, notifies
/// listeners and drives its scroll view when dragged.
/// </summary>
public class UIScrollBar : MonoBehaviour
{
    public float value;
    public float barSize = 1f;
}

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;
    public OnReposition onReposition;

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    private void Start() { Reposition(); }
    private void LateUpdate() { if (repositionNow) Reposition(); }

    // Children fill rows of `columns` cells (one row when 0), top-left first; each cell fits its widgets plus padding.
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
        Bounds[] b = new Bounds[list.Count];
        float[] colW = new float[cols];
        float[] rowH = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            b[i] = ChildBounds(list[i]);
            colW[i % cols] = Mathf.Max(colW[i % cols], b[i].size.x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].size.y);
        }
        float y = 0f;
        for (int r = 0; r < rowH.Length; r++)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < list.Count; c++)
            {
                int i = r * cols + c;
                Vector3 p = list[i].localPosition;
                list[i].localPosition = new Vector3(x + padding.x - b[i].min.x, y - padding.y - b[i].max.y, p.z);
                x += colW[c] + padding.x * 2f;
            }
            y -= rowH[r] + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }

    private static Bounds ChildBounds(Transform zChild)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in zChild.GetComponentsInChildren<UIWidget>())
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = zChild.InverseTransformPoint(corner);
                p = Vector3.Scale(p, zChild.localScale);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.SetMinMax(Vector3.Min(b.min, p), Vector3.Max(b.max, p));
            }
        return b;
    }
}
