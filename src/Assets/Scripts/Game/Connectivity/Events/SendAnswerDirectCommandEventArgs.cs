/// <summary>
/// A command with no payload that sends itself to the handler's matching HandleEvent overload.
/// </summary>
public class SendAnswerDirectCommandEventArgs : DirectCommandEventArgs
{
	public SendAnswerDirectCommandEventArgs()
	{
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
