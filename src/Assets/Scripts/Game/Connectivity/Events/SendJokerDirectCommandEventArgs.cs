/// <summary>
/// A command with no payload that sends itself to the handler's matching HandleEvent overload.
/// </summary>
public class SendJokerDirectCommandEventArgs : DirectCommandEventArgs
{
	public SendJokerDirectCommandEventArgs()
	{
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
