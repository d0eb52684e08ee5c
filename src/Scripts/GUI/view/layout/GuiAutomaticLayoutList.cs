/*
 * Lays registered children out one after another along a single axis. PerformLayoutRefresh first
 * refreshes each layout-enabled child so their sizes are current. PositionChildren then walks the
 * list from GetStartingPosition, placing each included child with its near edge at a running
 * position. The running position jumps to that child's far edge, and CalculatePositionOfNextChild
 * adds the spacing. The bounds are the union of the included children's corners, widened by the
 * side and buffer spaces, and the list counts as dirty whenever any child is.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GuiAutomaticLayoutList : GuiLayoutElement
{
    public enum eType
    {
        VERTICAL,
        HORIZONTAL
    }

    public enum eDirection
    {
        POSITIVE,
        NEGATIVE
    }


    [SerializeField] protected eType layoutType = eType.VERTICAL;

    [SerializeField] protected eDirection layoutDirection = eDirection.POSITIVE;

    [SerializeField] protected float spaceBetweenElements = 0f;

    [SerializeField] protected float leftSideSpace = 0f;
    [SerializeField] protected float rightSideSpace = 0f;
    [SerializeField] protected float topBufferSpace = 0f;
    [SerializeField] protected float bottomBufferSpace = 0f;

    /// <summary>
    /// When true, children inactive in the hierarchy are left out of positioning and bounds, though
    /// RefreshChildrenLayout still refreshes them.
    /// </summary>
    [SerializeField] private bool excludeInactivesFromLayout = false;

    protected List<GuiLayoutElement> childElements = new List<GuiLayoutElement>();


    public void RegisterChildElement(GuiLayoutElement zChildElement)
    {
        // There is no duplicate check, so a child added twice is positioned twice, keeps the later
        // position and leaves its earlier slot empty.
        childElements.Add(zChildElement);
        FlagAsDirtySinceLastLayout();
    }


    public void ClearChildElements()
    {
        childElements.Clear();
        FlagAsDirtySinceLastLayout();
    }

    
    protected void RefreshChildrenLayout(bool zOnlyPerformIfDirty)
    {
        for (int i = 0; i < childElements.Count; i++)
        {
            GuiLayoutElement child = childElements[i];
            if (!child.LayoutEnabled) continue;

            childElements[i].RefreshLayout(zOnlyPerformIfDirty);
        }
    }


    protected void PositionChildren()
    {
        Vector3 positionForNearEdgeOfChild = GetStartingPosition();
        int includedChildCount = 0;
        for (int i = 0; i < childElements.Count; i++)
        {
            GuiLayoutElement child = childElements[i];
            if (!ShouldIncludeChildInLayout(child)) continue;

            Vector3 positionOfFarEdgeOfChild;
            PositionChildElement(child, positionForNearEdgeOfChild, out positionOfFarEdgeOfChild);
            // The index passed is the number of included children placed so far, so skipped
            // children do not affect grouping in subclasses.
            positionForNearEdgeOfChild = CalculatePositionOfNextChild(positionOfFarEdgeOfChild, child.GetSize(transform), ++includedChildCount);
        }
    }


    protected virtual Vector3 CalculatePositionOfNextChild(Vector3 zPositionOfFarEdgeOfThisChild, Vector2 zPreviousChildSize,
        int zItemIndex)
    {
        // For example, a vertical POSITIVE list with spacing 5 moves from a far edge at y 30 to
        // the next near edge at y 35.
        Vector3 firstElementPivotOffset = GetUnitVector(layoutType, layoutDirection) * spaceBetweenElements;
        Vector3 nextPosition = zPositionOfFarEdgeOfThisChild + firstElementPivotOffset;
        return nextPosition;
    }


    protected virtual Vector3 GetStartingPosition()
    {
        switch (layoutType)
        {
            case eType.HORIZONTAL:
            default:
                // A horizontal list always starts at -topBufferSpace in y, and a vertical one
                // always at leftSideSpace in x; only the main axis depends on direction.
                return new Vector3((layoutDirection == eDirection.POSITIVE) ? leftSideSpace : -rightSideSpace,
                    -topBufferSpace);
            case eType.VERTICAL:
                return new Vector3(leftSideSpace,
                    (layoutDirection == eDirection.POSITIVE) ? bottomBufferSpace : -topBufferSpace);
        }
    }

    protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
    {
        base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);
        RefreshChildrenLayout(zOnlyPerformOnChildrenIfDirty);
        PositionChildren();
    }


    public override Vector2 LocalMinCorner
    {
        get { return FindMinCornerAmongstChildren() - new Vector2(leftSideSpace, bottomBufferSpace); }
    }


    public override Vector2 LocalMaxCorner
    {
        get { return FindMaxCornerAmongstChildren() + new Vector2(rightSideSpace, topBufferSpace); }
    }


    public override void RefreshVisibilityBasedOnRect(Rect zVisibleArea)
    {
        base.RefreshVisibilityBasedOnRect(zVisibleArea);
        // The base call may have just deactivated this object as off-screen, in which case
        // children are not visited and keep their previous active state.
        if (gameObject.activeSelf)
        {
            for (int i = 0; i < childElements.Count; i++)
            {
                GuiLayoutElement child = childElements[i];
                if (!child.LayoutEnabled) continue;

                child.RefreshVisibilityBasedOnRect(zVisibleArea);
            }
        }
    }


    public override bool IsConsideredDirtySinceLastLayout
    {
        get
        {
            // This is evaluated before the base check, so every child is polled on every read.
            bool anyChildIsDirty = CheckIfAnyChildrenAreConsideredDirtySinceLastLayout();
            return base.IsConsideredDirtySinceLastLayout || anyChildIsDirty;
        }
    }


    private bool ShouldIncludeChildInLayout(GuiLayoutElement zChildElement)
    {
        bool isSetToIgnore = (excludeInactivesFromLayout) && (!zChildElement.gameObject.activeInHierarchy);
        return zChildElement.LayoutEnabled && (!isSetToIgnore);
    }


    private bool CheckIfAnyChildrenAreConsideredDirtySinceLastLayout()
    {
        for (int i = 0; i < childElements.Count; i++)
        {
            if (childElements[i].IsConsideredDirtySinceLastLayout)
            {
                return true;
            }
        }

        return false;
    }


    private Vector3 CalculateExtensionCausedByChildElement(GuiLayoutElement zChildElement)
    {
        switch (layoutType)
        {
            case eType.VERTICAL:
                int verticalLayoutSign = GetSignForDirection(layoutDirection);
                // The extension is signed by direction; for example, a 20-high child in a NEGATIVE
                // vertical list gives (0, -20, 0).
                return new Vector3(0f, verticalLayoutSign * zChildElement.GetHeight(transform), 0f);
            case eType.HORIZONTAL:
                int horizontalLayoutSign = GetSignForDirection(layoutDirection);
                return new Vector3(horizontalLayoutSign * zChildElement.GetWidth(transform), 0f, 0f);
            default:
                // Any other layout type yields zero extension, so the child takes no space.
                layoutType.LogUnhandledError();
                return Vector3.zero;
        }
    }

    public void PositionChildElement(GuiLayoutElement zChildElement, Vector3 zPositionForNearEdge,
        out Vector3 zPositionOfFarEdge)
    {
        // Take a horizontal POSITIVE list, a child of width 100 with pivot x 0.25 and a near edge
        // at x 10. The extension is (100, 0, 0), the child is set at x 35 and the far edge is 110.
        // In a NEGATIVE list the pivot flips to 0.75, so the child's right edge touches the near
        // edge. On the cross axis the extension is 0, so the child's origin sits exactly at the
        // running coordinate.
        Vector3 childExtension = CalculateExtensionCausedByChildElement(zChildElement);
        Vector2 pivotOffsetAdjusted = ConvertPivotOffsetToMatchDirection(zChildElement.PivotOffset,
            childExtension.normalized);

        Vector3 pivotOffset = Vector3.Scale(childExtension, pivotOffsetAdjusted);
        zChildElement.SetPosition(zPositionForNearEdge + pivotOffset);
        zPositionOfFarEdge = zPositionForNearEdge + childExtension;
    }


    protected static int GetSignForDirection(eDirection zDirection)
    {
        switch (zDirection)
        {
            case eDirection.POSITIVE:
                return 1;
            case eDirection.NEGATIVE:
                return -1;
            // Unknown values log an error and fall back to 1.
            default:
                zDirection.LogUnhandledError();
                return 1;
        }
    }


    public static Vector3 GetUnitVector(eType zLayoutType, eDirection zLayoutDirection)
    {
        int sign = GetSignForDirection(zLayoutDirection);
        switch (zLayoutType)
        {
            case eType.VERTICAL:
                return new Vector3(0f, sign, 0f);
            case eType.HORIZONTAL:
                return new Vector3(sign, 0f, 0f);
            // Unknown layout types log an error and return Vector3.one rather than an axis.
            default:
                zLayoutType.LogUnhandledError();
                return Vector3.one;
        }
    }


    private Vector2 FindMinCornerAmongstChildren()
    {
        // The nullable lets the first included child seed the minimum; with none included,
        // Vector2.zero is returned.
        Vector2? minCorner = null;
        for (int i = 0; i < childElements.Count; i++)
        {
            GuiLayoutElement child = childElements[i];
            if (!ShouldIncludeChildInLayout(child)) continue;

            Vector2 childMinCorner = child.GetMinCorner(transform);
            if (minCorner != null)
            {
                minCorner = Vector2.Min(minCorner.Value, childMinCorner);
            }
            else
            {
                minCorner = childMinCorner;
            }
        }

        return minCorner != null ? minCorner.Value : Vector2.zero;
    }


    private Vector2 FindMaxCornerAmongstChildren()
    {
        Vector2? maxCorner = null;
        for (int i = 0; i < childElements.Count; i++)
        {
            GuiLayoutElement child = childElements[i];
            if (!ShouldIncludeChildInLayout(child)) continue;

            Vector2 childMaxCorner = child.GetMaxCorner(transform);
            if (maxCorner != null)
            {
                maxCorner = Vector2.Max(maxCorner.Value, childMaxCorner);
            }
            else
            {
                maxCorner = childMaxCorner;
            }
        }

        return maxCorner != null ? maxCorner.Value : Vector2.zero;
    }


    private static Vector2 ConvertPivotOffsetToMatchDirection(Vector2 zPivotOffsetFromBottomLeft, Vector2 zDirection)
    {
        // A negative direction mirrors the pivot fraction, so the offset is taken from the child's
        // max edge, which faces the start of a negative layout.
        float x = (zDirection.x >= 0f) ? (zPivotOffsetFromBottomLeft.x) : (1f - zPivotOffsetFromBottomLeft.x);
        float y = (zDirection.y >= 0f) ? (zPivotOffsetFromBottomLeft.y) : (1f - zPivotOffsetFromBottomLeft.y);
        return new Vector2(x, y);
    }
}
