/*
 * A grid of creation cells for one challenge, padded out to full rows. It rounds the creation
 * count up to a multiple of numPerGroup and rebuilds cells only when that total changes. Each cell
 * is sized so numPerGroup cells fit across the container width. Cells past the data are refreshed
 * with null. Each cell's click event is forwarded through this list's own event, wired when the
 * cell is built and unwired when it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubScreenChallengeCreationListView : GuiLayoutBaseGridView<UgcCreateHubScreenCreationView, UgcCompleteCreationState>
{
    protected WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> onOpenCreationButtonClicked = new WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>();

    public IListenableEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> OnOpenCreationButtonClicked { get { return onOpenCreationButtonClicked; } }

    public void RefreshView(List<UgcCompleteCreationState> zCreations, float zContainerWidth)
    {
        // We ask for multiple of numPerGroup because we want our list to always reflect the state of the group
        int numCreationsRequired = Mathf.CeilToInt(zCreations.Count / (float)numPerGroup) * numPerGroup;
        // With numPerGroup 3 and 4 creations, CeilToInt(4 / 3.0) is 2, so 6 cells are needed; 0
        // creations gives 0 cells.
        BuildViewsIfNeeded(numCreationsRequired);

        float creationWidth = CalculateCreationWidth(zContainerWidth, numPerGroup);

        RefreshCreationViews(zCreations, creationWidth);
    }
    
    protected override void OnViewBuilt(UgcCreateHubScreenCreationView zViewObject)
    {
        base.OnViewBuilt(zViewObject);
        // Forwarding by method group lets a parent listen to one event instead of to every cell.
        zViewObject.OnCreationClicked.RegisterListener(onOpenCreationButtonClicked.Trigger);
    }

    protected override void OnViewDestroyed(UgcCreateHubScreenCreationView zViewObject)
    {
        base.OnViewDestroyed(zViewObject);
        zViewObject.OnCreationClicked.RemoveListener(onOpenCreationButtonClicked.Trigger);
    }

    private void RefreshCreationViews(List<UgcCompleteCreationState> zCreations, float zCreationWidth)
    {
        for (int i = 0; i < views.Count; ++i)
        {
            // Every cell is rescaled on each refresh, including padding cells, so all cells in a
            // row keep the same width.
            views[i].SetScaleToMatchWidth(zCreationWidth);
            if (i < zCreations.Count)
            {
                views[i].RefreshView(zCreations[i]);
            }
            else
            {
                // Padding cells beyond the creation count are refreshed with null rather than left
                // showing stale data.
                views[i].RefreshView(null);
            }
        }
    }

    private float CalculateCreationWidth(float zContainerWidth, int zNumPerGroup)
    {
        // There are numPerGroup − 1 gaps between cells. For example, a 1000-wide container with
        // spacing 20, 3 per group and side spaces of 30 each gives 1000 − 40 − 60 = 900, so each
        // cell is 300 wide.
        float totalSpaceInBetweenCreations = spaceBetweenElements * (zNumPerGroup - 1);
        float spaceAvailableForCreations = zContainerWidth - totalSpaceInBetweenCreations - leftSideSpace - rightSideSpace;
        return spaceAvailableForCreations / zNumPerGroup;
    }
}
