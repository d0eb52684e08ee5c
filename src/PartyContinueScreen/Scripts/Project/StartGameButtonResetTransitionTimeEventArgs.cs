/// <summary>
/// Start-button event args with no data, dispatched to their own HandleEvent overload.
/// </summary>
public class StartGameButtonResetTransitionTimeEventArgs : PartyContinueScreenUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(PartyContinueScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
