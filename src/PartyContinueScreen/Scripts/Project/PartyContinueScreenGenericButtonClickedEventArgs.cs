/// <summary>
/// Event args for a party-continue button. They carry which button was used and dispatch themselves
/// to the matching HandleEvent overload.
/// </summary>
public class PartyContinueScreenGenericButtonClickedEventArgs : PartyContinueScreenUserInputEventArgs
{
	public ePartyContinueScreenButtonType Type { get; private set; }

	public PartyContinueScreenGenericButtonClickedEventArgs(ePartyContinueScreenButtonType zType)
	{
		Type = zType;
	}

	public sealed override void PerformInputHandlerHandshake(PartyContinueScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
