/// <summary>
/// Base for party-continue input args. The generic GUI handshake hands the args to the screen
/// handler, and each subclass implements the party-continue handler handshake.
/// </summary>
public abstract class PartyContinueScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public abstract void PerformInputHandlerHandshake(PartyContinueScreenInputHandler zHandler);

	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
