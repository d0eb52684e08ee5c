/// <summary>
/// Start-button event args recording whether the button is held, dispatched to their own
/// HandleEvent overload.
/// </summary>
public class StartGameButtonUpdateTransitionEventArgs : PartyContinueScreenUserInputEventArgs
{
	public bool IsButtonHeld { get; private set; }

	public StartGameButtonUpdateTransitionEventArgs(bool zIsButtonHeld)
	{
		IsButtonHeld = zIsButtonHeld;
	}

	public sealed override void PerformInputHandlerHandshake(PartyContinueScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
