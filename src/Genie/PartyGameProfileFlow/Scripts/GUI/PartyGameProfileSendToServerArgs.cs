/*
 * Input event that, on handshake, passes itself to the profile-flow handler's matching
 * HandleEvent.
 */
using UnityEngine;

public class PartyGameProfileSendToServerArgs : PartyGameProfileFlowEventArgs
{

	public override void PerformInputHandlerHandshake(PartyGameProfileFlowInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
