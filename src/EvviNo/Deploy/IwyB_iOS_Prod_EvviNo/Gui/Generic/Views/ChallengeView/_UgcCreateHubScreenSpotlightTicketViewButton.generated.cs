/*
 * A clicked button sends the ticket event state and challenge id stored by Init. Before Init they
 * hold the enum default and null.
 */
using UnityEngine;


public class UgcCreateHubScreenSpotlightTicketViewButton : UgcCreateHubScreenButton<UgcCreateHubScreenSpotlightTicketViewButtonEventArgs>
{
	private string challengeId;
	private UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState ticketEventState;

	public void Init(UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState zTicketEventState, string zChallengeId)
	{
		ticketEventState = zTicketEventState;
		challengeId = zChallengeId;
	}

	protected override UgcCreateHubScreenSpotlightTicketViewButtonEventArgs BuildEventArgs()
	{
		return new UgcCreateHubScreenSpotlightTicketViewButtonEventArgs(ticketEventState, challengeId);
	}
}
