/// <summary>
/// Input event whose handshake hands itself to the profile-flow handler's HandleEvent.
/// </summary>
public class ProfileFlowScreenDisconnectInputEventArgs : PartyGameProfileFlowEventArgs
{

	public override void PerformInputHandlerHandshake(PartyGameProfileFlowInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
