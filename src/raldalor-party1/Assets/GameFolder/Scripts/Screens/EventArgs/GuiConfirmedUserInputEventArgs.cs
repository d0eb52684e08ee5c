/// <summary>
/// Confirmation-area input event carrying the confirmed answer string; the constructor always tags
/// its area as CONFIRMATION.
/// </summary>
public class GuiConfirmedUserInputEventArgs : GuiConfirmationAreaUserInputEventArgs
{
	public string Answer { get; private set; }

	public GuiConfirmedUserInputEventArgs(string zAnswer)
		: base(eConfirmationArea.CONFIRMATION)
	{
		Answer = zAnswer;
	}

	public override void PerformInputHandlerHandshake(PartyGameInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
