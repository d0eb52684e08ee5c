/*
 * Party-game input event whose handshake passes itself to the handler's matching HandleEvent.
 */
using UnityEngine;

public class ProfileFlowScreenGuestToggledEventArgs : PartyGameInputEventArgs
{

	public override void PerformInputHandlerHandshake(PartyGameInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
