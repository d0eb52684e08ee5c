/// <summary>
/// User-input base for the choose-answer screen; it seals the general handshake and leaves
/// subclasses to implement the screen-specific one.
/// </summary>
public abstract class ChooseAnswerScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(ChooseAnswerScreenInputHandler zHandler);
}
