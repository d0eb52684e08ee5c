/// <summary>
/// Holds a ticket event state and a challenge id, both fixed once constructed. The handshake passes
/// this object as its concrete type, so the create-hub handler's overload for this event is chosen.
/// </summary>
public class UgcCreateHubScreenSpotlightTicketViewButtonEventArgs : UgcCreateHubScreenUserInputEventArgs
{	
	public UgcCreateHubScreenSpotlightTicketViewButtonEventArgs(eTicketEventState zTicketEventState, string zChallengeId)
	{
		TicketEventState = zTicketEventState;
		ChallengeId = zChallengeId;
	}
	
	public eTicketEventState TicketEventState
	{
		get; 
		private set;
	}

	public string ChallengeId
	{
		get; 
		private set;
	}

	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public enum eTicketEventState
	{
		NONE,
		NEW_CHALLENGE,
		CONTINUE_CHALLENGE
	}
}
