/*
 * Builds one challenge view per challenge. It refreshes each view with the challenge type, the
 * width with this list's side spacing removed, and the creation state used for replication.
 * Open-creation and start-new events from every built view are re-raised through this list's own
 * events, so listeners register only here.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubScreenChallengeListView : GuiLayoutBaseListView<UgcCreateHubScreenChallengeView, UGCChallengeData>
{
	protected WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> onOpenCreationButtonClicked =
        new WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>();
    public IListenableEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> OnOpenCreationButtonClicked { get { return onOpenCreationButtonClicked; } }

    protected WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs> onStartNewChallengeButtonClicked =
        new WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs>();
    public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return onStartNewChallengeButtonClicked; } }

	public void RefreshView(List<UGCChallengeData> zChallenges, eUgcChallengeType zChallengeType, float zDesiredWidth, UgcCompleteCreationState zStateToRecreate)
	{
		BuildViewsIfNeeded(zChallenges.Count);

		RefreshChallengeViews(zChallenges, zChallengeType, CalculateDesiredWidthInsidePadding(zDesiredWidth), zStateToRecreate);
	}

	private void RefreshChallengeViews(List<UGCChallengeData> zChallenges, eUgcChallengeType zChallengeType, float zDesiredWidth, UgcCompleteCreationState zStateToRecreate)
	{
		// The loop runs over zChallenges, so views must hold at least that many entries after
		// BuildViewsIfNeeded.
		for (int count = 0; count < zChallenges.Count; count++)
		{
			views[count].RefreshView(zChallenges[count], zChallengeType, zDesiredWidth, zStateToRecreate);
		}
	}
	
	protected override void OnViewBuilt(UgcCreateHubScreenChallengeView zViewObject)
    {
		base.OnViewBuilt(zViewObject);
		
		zViewObject.OnOpenCreationButtonClicked.RegisterListener(onOpenCreationButtonClicked.Trigger);
		zViewObject.OnStartNewChallengeButtonClicked.RegisterListener(onStartNewChallengeButtonClicked.Trigger);
    }
	
	/// <summary>
	/// Adds nothing beyond the base layout.
	/// </summary>
	protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
	{
		base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);
	}

	private float CalculateDesiredWidthInsidePadding(float zDesiredWidthIncludingPadding)
	{
		// Example: a width of 1536 with 40 on each side leaves 1456 for each challenge view.
		return zDesiredWidthIncludingPadding - leftSideSpace - rightSideSpace;
	}
}
