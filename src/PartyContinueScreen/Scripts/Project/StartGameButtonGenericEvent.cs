/// <summary>
/// Start-button event args identified by eType. Subclasses such as the proportion event reuse this
/// handshake to reach the same HandleEvent overload.
/// </summary>
public class StartGameButtonGenericEvent : PartyContinueScreenUserInputEventArgs
{
	public enum eType
	{
		RELEASED_BUTTON,
		FILL_COMPLETE,
		UPDATE_PROPORTION
	}

	public StartGameButtonGenericEvent.eType Type { get; private set; }

	public StartGameButtonGenericEvent(StartGameButtonGenericEvent.eType zType)
	{
		Type = zType;
	}

	public override void PerformInputHandlerHandshake(PartyContinueScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
