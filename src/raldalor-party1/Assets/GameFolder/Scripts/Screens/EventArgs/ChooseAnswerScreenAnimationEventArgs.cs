/// <summary>
/// Animation event base for the choose-answer screen; the general handshake is sealed, and
/// subclasses supply the screen-specific overload.
/// </summary>
public abstract class ChooseAnswerScreenAnimationEventArgs : GuiScreenAnimationEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(ChooseAnswerScreenInputHandler zHandler);
}
