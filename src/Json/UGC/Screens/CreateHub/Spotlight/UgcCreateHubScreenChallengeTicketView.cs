/*
 * When the displayed challenge changes, this view re-initialises the start-new button with the new
 * id and marks its layout dirty. It then refreshes the base ticket and applies the width. Its
 * start-new event comes straight from that button.
 */
using UnityEngine;

public class UgcCreateHubScreenChallengeTicketView : UgcCreateHubSwitchableVisualTicketView
{
	[SerializeField]
	private UgcCreateHubScreenStartNewChallengeButton ticketStartNewChallengeButton = null;

	public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return ticketStartNewChallengeButton.ButtonClickedEvent; } }

	public void RefreshView(UGCChallengeData zChallengeData, float zDesiredWidth)
	{
		if (currentChallengeId != zChallengeData.appChallengeId)
		{
			ticketStartNewChallengeButton.Init(zChallengeData.appChallengeId);
			FlagAsDirtySinceLastLayout();
		}
		
		base.RefreshView(zChallengeData.appChallengeId);
		
		SetWidth(zDesiredWidth);
	}
}
