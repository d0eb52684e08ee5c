using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Represents all info related to a category of created party UGC on the PartyUgcPickerScreen (the parent of this script).
/// Can contain things like a heading and a grid of creations.
/// </summary>
public class PartyUgcPickerScreenCreationAreaView : GuiLayoutElement
{
    /// <summary>
    /// Tablet and phone layouts are picked only from DeviceInformation.DeviceType; this aspect
    /// value only splits tablets into wide and narrow.
    /// </summary>
    const float SCREEN_ASPECT_MIDDLE = 0.67f; // Actually, this is not quite maths middle. The aspect for iPhone5 will be 0.67297..., but it
    // is still on the tablet end of things as it's got an in-between resolution. The iPhones that use this aspect(the iPhone5s)
    // are not old models, so to make it easier on everyone we will determine the tablet and mobile start here, around 0.67.

    [SerializeField] WidgetLayoutElement title;
    [SerializeField] PartyUgcPickerScreenCreationGridView creationGrid;
    [SerializeField] int numColumnsTabletWideAspect = 5;
    [SerializeField] int numColumnsTabletNarrowAspect = 4;
    [SerializeField] int numColumnsMobile = 3;

    int numColumnsInGrid = 1;

    public IListenableEvent<PartyUgcPickerScreenCreationClickedEventArgs> OnCreationClicked
    {
        get { return creationGrid.OnOpenCreationButtonClicked; }
    }

    /// <summary>
    /// Call this before the view gets refreshed for the first time, for setup that should only be done once.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        // The column count is fixed once from the main camera aspect; later aspect changes have no
        // effect until this is called again.
        numColumnsInGrid = DetermineNumCreationColumnsInGrid(Camera.main.aspect);
    }

    /// <summary>
    /// Uses the column count set in BeforeFirstRefresh; if that never ran, the grid gets one
    /// column.
    /// </summary>
    public void RefreshView(List<PartyUgcPickerScreenViewCreationInfo> zCreations, float zDesiredWidth)
    {
        creationGrid.RefreshView(zCreations, numColumnsInGrid, zDesiredWidth);
    }

    protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
    {
        base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);

        creationGrid.RefreshLayout(zOnlyPerformOnChildrenIfDirty);
    }

    public override bool IsConsideredDirtySinceLastLayout
    {
        // A dirty grid alone is enough to make the whole area need a new layout.
        get { return base.IsConsideredDirtySinceLastLayout || creationGrid.IsConsideredDirtySinceLastLayout; }
    }

    public override Vector2 LocalMinCorner
    {
        get
        {
            // Both corners are measured in this transform's local space, so the area's bounds are
            // the union of the title and the grid.
            Vector3 localTitleMinCorner = title.GetMinCorner(transform);
            Vector3 localCreationGridMinCorner = creationGrid.GetMinCorner(transform);
            
            return Vector2.Min(localTitleMinCorner, localCreationGridMinCorner);
        }
    }

    public override Vector2 LocalMaxCorner
    {
        get
        {
            Vector3 localTitleMaxCorner = title.GetMaxCorner(transform);
            Vector3 localCreationGridMaxCorner = creationGrid.GetMaxCorner(transform);

            return Vector2.Max(localTitleMaxCorner, localCreationGridMaxCorner);
        }
    }

    public override void RefreshVisibilityBasedOnRect(Rect zVisibleArea)
    {
        title.RefreshVisibilityBasedOnRect(zVisibleArea);
        creationGrid.RefreshVisibilityBasedOnRect(zVisibleArea);

        base.RefreshVisibilityBasedOnRect(zVisibleArea);
    }

    int DetermineNumCreationColumnsInGrid(float zScreenAspect)
    {
        if (DeviceInformation.DeviceType == eDeviceType.TABLET)
        {
            // The test is strictly greater than, so an aspect of 0.75 gives the wide count and
            // exactly 0.67 gives the narrow count.
            if (zScreenAspect > SCREEN_ASPECT_MIDDLE)
            {
                return numColumnsTabletWideAspect;
            }
            return numColumnsTabletNarrowAspect;
        }

        // Phones always get numColumnsMobile, whatever the aspect.
        return numColumnsMobile;
    }
}

public struct PartyUgcPickerScreenViewCreationInfo
{
    public UgcCompleteCreationState state;
    public bool isNew;

    public static int OrderNewestFirst(PartyUgcPickerScreenViewCreationInfo zA, PartyUgcPickerScreenViewCreationInfo zB)
    {
        return UgcCompleteCreationState.OrderNewestFirst(zA.state, zB.state);
    }
}
