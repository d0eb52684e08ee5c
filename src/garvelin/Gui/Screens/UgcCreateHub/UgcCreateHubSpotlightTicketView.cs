/*
 * Refreshes the base ticket for a challenge, then sets up its button to continue a shelved
 * challenge or to start a new one, passing along the challenge id.
 */
using UnityEngine;

public class UgcCreateHubSpotlightTicketView : UgcCreateHubTicketView
{
	[SerializeField]
	private UgcCreateHubScreenSpotlightTicketViewButton ticketViewButton;

	public void RefreshView(bool zIsShelved, string zChallengeId)
	{
		RefreshView(zChallengeId);
		UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState zState = UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState.NEW_CHALLENGE;
		if (zIsShelved)
		{
			zState = UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState.CONTINUE_CHALLENGE;
		}
		ticketViewButton.Init(zState, zChallengeId);
	}
}
