/*
 * Base for everything the layout system places or measures. Subclasses supply local bounds through
 * LocalMinCorner and LocalMaxCorner, from which width, height, size and pivot are derived, and do
 * their work in PerformLayoutRefresh. A dirty flag lets callers skip clean elements. It is set on
 * enable, on disable or by FlagAsDirtySinceLastLayout, and cleared by RefreshLayout. Corners can
 * be expressed in another transform's space, which parents use to measure children, or in world
 * space for culling against a visible rect.
 */
using UnityEngine;

public abstract class GuiLayoutElement : MonoBehaviour
{
    private Transform cachedTransformBackingField = null;

    private bool flaggedAsDirtySinceLastLayout;

    private bool layoutEnabled = true;

    protected Rect cachedVisibleRect = new Rect();


    public abstract Vector2 LocalMinCorner { get; }

    public abstract Vector2 LocalMaxCorner { get; }


    public virtual float LocalWidth
    {
        get { return LocalMaxCorner.x - LocalMinCorner.x; }
    }

    public virtual float LocalHeight
    {
        get { return LocalMaxCorner.y - LocalMinCorner.y; }
    }

    public Vector2 LocalSize
    {
        get { return new Vector2(LocalWidth, LocalHeight); }
    }


    public virtual Vector2 PivotOffset
    {
        get
        {
            Vector2 localMinCorner = LocalMinCorner;
            Vector2 localMaxCorner = LocalMaxCorner;

            // The pivot is where the local origin lies within the bounds, as a 0 to 1 fraction;
            // min (-25, -10) and max (75, 30) give (0.25, 0.25). InverseLerp clamps, so an origin
            // outside the bounds gives 0 or 1, and a zero width or height gives 0.
            Vector2 pivotOffset = new Vector2(
                Mathf.InverseLerp(localMinCorner.x, localMaxCorner.x, 0f),
                Mathf.InverseLerp(localMinCorner.y, localMaxCorner.y, 0f));

            return pivotOffset;
        }
    }


    public bool LayoutEnabled
    {
        get { return layoutEnabled; }
        set { layoutEnabled = value; }
    }


    public Transform CachedTransform
    {
        get
        {
            // The transform is fetched once and reused afterwards.
            if (cachedTransformBackingField == null)
            {
                cachedTransformBackingField = transform;
            }

            return cachedTransformBackingField;
        }
    }


    public virtual bool IsConsideredDirtySinceLastLayout
    {
        get { return flaggedAsDirtySinceLastLayout; }
    }


    protected virtual void OnEnable()
    {
        FlagAsDirtySinceLastLayout();
    }


    protected virtual void OnDisable()
    {
        FlagAsDirtySinceLastLayout();
    }


    public void RefreshLayout(bool zOnlyPerformIfDirty = false)
    {
        if (LayoutEnabled)
        {
            if ((!zOnlyPerformIfDirty) || (IsConsideredDirtySinceLastLayout))
            {
                PerformLayoutRefresh(zOnlyPerformIfDirty);
            }
        }

        // The flag is cleared even when layout is disabled or the refresh was skipped. It is also
        // cleared after PerformLayoutRefresh, so anything flagged during the refresh is lost.
        flaggedAsDirtySinceLastLayout = false;
    }


    protected virtual void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
    {
    }


    public void FlagAsDirtySinceLastLayout()
    {
        flaggedAsDirtySinceLastLayout = true;
    }


    public Vector2 GetSize(Transform zRelativeTo)
    {
        return new Vector2(GetWidth(zRelativeTo), GetHeight(zRelativeTo));
    }


    public void SetPosition(Vector3 zPosition)
    {
        // Assigns only on change, leaving an unchanged transform untouched.
        if (CachedTransform.localPosition != zPosition)
        {
            CachedTransform.localPosition = zPosition;
        }
    }
    
    
    public float GetWidth(Transform zRelativeTo)
    {
        float x1 = GetMinCorner(zRelativeTo).x;
        float x2 = GetMaxCorner(zRelativeTo).x;

        // The two corners are transformed separately, so scale in the transforms between this
        // element and zRelativeTo is included, and a negative scale yields a negative width.
        return x2 - x1;
    }


    public float GetHeight(Transform zRelativeTo)
    {
        float y1 = GetMinCorner(zRelativeTo).y;
        float y2 = GetMaxCorner(zRelativeTo).y;

        return y2 - y1;
    }


    public Vector2 GetMinCorner(Transform zRelativeTo)
    {
        Vector2 localMinCorner = LocalMinCorner;
        Vector2 worldMinCorner = CachedTransform.TransformPoint(localMinCorner);

        // A null zRelativeTo means world space, and both paths drop z by converting to Vector2.
        if (zRelativeTo != null)
        {
            Vector2 relativeMinCorner = zRelativeTo.InverseTransformPoint(worldMinCorner);
            return relativeMinCorner;
        }

        return worldMinCorner;
    }


    public Vector2 GetMaxCorner(Transform zRelativeTo)
    {
        Vector2 localMaxCorner = LocalMaxCorner;
        Vector2 worldMaxCorner = CachedTransform.TransformPoint(localMaxCorner);

        if (zRelativeTo != null)
        {
            Vector2 relativeMaxCorner = zRelativeTo.InverseTransformPoint(worldMaxCorner);
            return relativeMaxCorner;
        }

        return worldMaxCorner;
    }


    public virtual void RefreshVisibilityBasedOnRect(Rect zVisibleArea)
    {
        var overlapsCamera = OverlapsWorldRect(zVisibleArea);
        gameObject.EnsureActive(overlapsCamera);
    }


    protected bool OverlapsWorldRect(Rect zWorldRect)
    {
        CalculateWorldRect();
        bool overlapsRect = cachedVisibleRect.Overlaps(zWorldRect);

        return overlapsRect;
    }


    private void CalculateWorldRect()
    {
        Vector3 worldMinCorner = GetMinCorner(null);
        Vector3 worldMaxCorner = GetMaxCorner(null);
        // The world bounds are kept in cachedVisibleRect, so after OverlapsWorldRect subclasses
        // can read the latest world rect.
        cachedVisibleRect.xMin = worldMinCorner.x;
        cachedVisibleRect.xMax = worldMaxCorner.x;
        cachedVisibleRect.yMin = worldMinCorner.y;
        cachedVisibleRect.yMax = worldMaxCorner.y;
    }
}
