/*
 * Groups a serialized list of children without moving them. Refreshing it refreshes every child.
 * Its bounds are the union of the layout-enabled children's corners in its own space, and it
 * counts as dirty while it or any child is. Culling applies to the group first and then, if it
 * stayed active, to each layout-enabled child.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiLayoutGroup : GuiLayoutElement
{
    [SerializeField] private List<GuiLayoutElement> children = new List<GuiLayoutElement>();


    protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
    {
        base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);
        // Unlike the automatic list, disabled children are passed here too; RefreshLayout then
        // skips their work but still clears their flags.
        for (int i = 0; i < children.Count; i++)
        {
            children[i].RefreshLayout(zOnlyPerformOnChildrenIfDirty);
        }
    }


    public override bool IsConsideredDirtySinceLastLayout
    {
        get
        {
            if (base.IsConsideredDirtySinceLastLayout) return true;
            if (CheckIfAnyChildrenAreConsideredDirtySinceLastLayout()) return true;

            return false;
        }
    }


    public override Vector2 LocalMinCorner
    {
        // With no children, or none enabled, both corners are zero, so the group has zero size at
        // its origin.
        get { return FindMinCornerAmongstChildren(); }
    }


    public override Vector2 LocalMaxCorner
    {
        get { return FindMaxCornerAmongstChildren(); }
    }


    public override void RefreshVisibilityBasedOnRect(Rect zVisibleArea)
    {
        base.RefreshVisibilityBasedOnRect(zVisibleArea);
        // If the base call hid this group, children are not visited and keep their active state.
        if (gameObject.activeSelf)
        {
            for (int i = 0; i < children.Count; i++)
            {
                GuiLayoutElement child = children[i];
                if (!child.LayoutEnabled) continue;

                children[i].RefreshVisibilityBasedOnRect(zVisibleArea);
            }
        }
    }
    
    
    private bool CheckIfAnyChildrenAreConsideredDirtySinceLastLayout()
    {
        for (int i = 0; i < children.Count; i++)
        {
            if (children[i].IsConsideredDirtySinceLastLayout)
            {
                return true;
            }
        }

        return false;
    }
    
    
    private Vector2 FindMinCornerAmongstChildren()
    {
        Vector2? minCorner = null;
        for (int i = 0; i < children.Count; i++)
        {
            GuiLayoutElement child = children[i];
            // Only LayoutEnabled is checked, so children whose objects are inactive still widen
            // the bounds.
            if (!child.LayoutEnabled) continue;

            // Corners are taken in this group's space, so each child's position and scale count.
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
        for (int i = 0; i < children.Count; i++)
        {
            GuiLayoutElement child = children[i];
            if (!child.LayoutEnabled) continue;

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
}
