/// <summary>
/// Confirmation-area input event carrying the new joker-used toggle value; the constructor always
/// tags its area as JOKER.
/// </summary>
public class GuiUseJokerToggleInputEventArgs : GuiConfirmationAreaUserInputEventArgs
{
	public bool JokerUsed { get; private set; }

	public GuiUseJokerToggleInputEventArgs(bool zJokerUsed)
		: base(eConfirmationArea.JOKER)
	{
		JokerUsed = zJokerUsed;
	}

	public override void PerformInputHandlerHandshake(PartyGameInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
