/*
 * Grid of creation views for one area, with each cell sized so that numPerGroup cells plus their
 * spacing fill the container width. Every view the base grid builds has its click event forwarded
 * into this grid's own event, which the area view exposes to listeners. The grid's corner bounds
 * are cached only after a layout refresh, so LocalMinCorner and LocalMaxCorner report the result
 * of the last PerformLayoutRefresh rather than the current state.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartyUgcPickerScreenCreationGridView : GuiLayoutBaseGridView<PartyUgcPickerScreenCreationView, PartyUgcPickerScreenViewCreationInfo>
{
    protected WrappedEvent<PartyUgcPickerScreenCreationClickedEventArgs> onOpenCreationButtonClicked = new WrappedEvent<PartyUgcPickerScreenCreationClickedEventArgs>();

    public IListenableEvent<PartyUgcPickerScreenCreationClickedEventArgs> OnOpenCreationButtonClicked
    {
        get { return onOpenCreationButtonClicked; }
    }

    Vector2 cachedLocalMaxCorner;
    Vector2 cachedLocalMinCorner;

    public override Vector2 LocalMaxCorner
    {
        get { return cachedLocalMaxCorner; }
    }

    public override Vector2 LocalMinCorner
    {
        get { return cachedLocalMinCorner; }
    }

    public void RefreshView(List<PartyUgcPickerScreenViewCreationInfo> zCreations, int zNumCreationsPerRow, float zContainerWidth)
    {
        // Rounds the creation count up to whole rows using the current numPerGroup. Example: 7
        // creations at 3 per row give ceil(7/3) = 3 rows, so 9 views.
        int numCreationViewsRequired = Mathf.CeilToInt((float)zCreations.Count / numPerGroup) * numPerGroup;
        BuildViewsIfNeeded(numCreationViewsRequired);

        if (numPerGroup != zNumCreationsPerRow)
        {
            numPerGroup = zNumCreationsPerRow;
        }

        // Example: container 960, spacing 10, side space 20 on each side, 3 per row gives 960 - 20
        // - 40 = 900, and 900 / 3 = 300 per creation.
        float creationWidth = CalculateCreationWidth(zContainerWidth, numPerGroup);

        RefreshCreationViews(zCreations, creationWidth);
    }
    protected override void OnViewBuilt(PartyUgcPickerScreenCreationView zViewObject)
    {
        base.OnViewBuilt(zViewObject);

        // The matching removal in OnViewDestroyed keeps a destroyed view from staying subscribed
        // to the forwarding trigger.
        zViewObject.OnCreationClicked.RegisterListener(onOpenCreationButtonClicked.Trigger);
    }

    protected override void OnViewDestroyed(PartyUgcPickerScreenCreationView zViewObject)
    {
        base.OnViewDestroyed(zViewObject);

        zViewObject.OnCreationClicked.RemoveListener(onOpenCreationButtonClicked.Trigger);
    }

    protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
    {
        base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);
        // Corners are captured right after the base layout runs, so the cached bounds match that
        // layout.
        SetCachedCorners();
    }

    void RefreshCreationViews(List<PartyUgcPickerScreenViewCreationInfo> zCreations, float zCreationWidth)
    {
        for (int i = 0; i < views.Count; ++i)
        {
            PartyUgcPickerScreenCreationView creationView = views[i];

            creationView.SetScaleToMatchWidth(zCreationWidth);

            // A view past the end of the list is refreshed with a null state and isNew false.
            bool isNew = false;
            UgcCompleteCreationState stateOfCreationToDisplay = null;
            if (i < zCreations.Count)
            {
                stateOfCreationToDisplay = zCreations[i].state;
                isNew = zCreations[i].isNew;
            }
            creationView.RefreshView(stateOfCreationToDisplay);
            creationView.RefreshNewDisplay(isNew);
        }
    }

    float CalculateCreationWidth(float zContainerWidth, int zNumPerGroup)
    {
        // There are only n - 1 gaps between n cells in a row.
        float totalBetweenElementsSpacing = spaceBetweenElements * (zNumPerGroup - 1);
        float paddingRemovedForThiingsSoCreationsCanBeDistributedEvenlyAcrossWhiteSpace =
            zContainerWidth - totalBetweenElementsSpacing - leftSideSpace - rightSideSpace;
        return paddingRemovedForThiingsSoCreationsCanBeDistributedEvenlyAcrossWhiteSpace / zNumPerGroup;
    }

    void SetCachedCorners()
    {
        cachedLocalMaxCorner = base.LocalMaxCorner;
        cachedLocalMinCorner = base.LocalMinCorner;
    }
}
