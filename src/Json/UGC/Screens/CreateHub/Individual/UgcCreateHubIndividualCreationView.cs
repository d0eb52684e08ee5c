using UnityEngine;

public class UgcCreateHubIndividualCreationView : WidgetLayoutElement
{
	[SerializeField]
	private UgcDrawingCreationVisualsView drawingView = null;
	
	[SerializeField]
	private UgcWritingCreationVisualsView writingView = null;
	
	[SerializeField]
	private UgcCreateHubIndividualTicketView ticketView = null;

	private string ugcId = null;

	private bool haveShownImage = false;

	protected WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs> onStartNewChallengeButtonClicked =
        new WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs>();
    public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return onStartNewChallengeButtonClicked; } }

	public string UgcId
	{
		get
		{
			return ugcId;
		}
	}

	// The visibility of each view is set in 2 ways here because the visibility needs to be changed in 2 different scenarios
	// 1 - The start new is clicked, causing the fullscreen texture to be cleared because the new preview is loading
	// 2 - When the creation needs to enter or leave the visible area bounds
	public void RefreshView(UgcCompleteCreationState zChallengeState, Rect zPanelRect, float zDesiredWidth, bool zAllowActivate = true)
	{
		// Activity is sampled before and after the rect check so a change in visibility during
		// this refresh can be detected.
		bool wasActive = gameObject.activeSelf;
		RefreshVisibilityBasedOnRect(zPanelRect);
		bool isActive = gameObject.activeSelf;
		eUgcChallengeType challengeType = zChallengeState.ChallengeType;

		if (isActive)
		{
			UgcDrawingCreationVisualsView.eVisibilitySetting drawingVisibility = UgcDrawingCreationVisualsView.eVisibilitySetting.INDIVIDUAL_VIEW_NOT_VISIBLE;
			// When activation is not allowed, the drawing is still refreshed but kept hidden, and
			// haveShownImage is left as it was.
			if (zAllowActivate)
			{
				drawingVisibility = UgcDrawingCreationVisualsView.eVisibilitySetting.INDIVIDUAL_VIEW_VISIBLE_FULL_SIZE;
				haveShownImage = true;
			}

			drawingView.RefreshCreation(challengeType, zChallengeState, drawingVisibility);
			writingView.RefreshCreation(challengeType, zChallengeState);
			ticketView.RefreshView(zChallengeState.ChallengeId, zDesiredWidth, zPanelRect);
		}

		// True only when this refresh deactivated the view. A drawing that was shown earlier then
		// has its texture cleared.
		bool isNewlyVisible = (!isActive && wasActive == true);
		if (isNewlyVisible && challengeType == eUgcChallengeType.DRAWING && haveShownImage)
		{
			drawingView.ClearTexture(zChallengeState);
		}

		// Updated even while inactive, so lookups by UgcId still match views that are off screen.
		ugcId = zChallengeState.UGCId;
		
		SetWidth(zDesiredWidth);
	}

	public void ResetVisibility()
	{
		drawingView.ResetVisibility();
		drawingView.ResetVisibility();
	}
}
