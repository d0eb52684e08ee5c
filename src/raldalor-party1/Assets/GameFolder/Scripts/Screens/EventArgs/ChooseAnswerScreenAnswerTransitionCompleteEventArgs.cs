/// <summary>
/// Payload-free event signalling that the answer cards' leaving transition has finished.
/// </summary>
public class ChooseAnswerScreenAnswerTransitionCompleteEventArgs : PartyGameInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(PartyGameInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
