/// <summary>
/// An event with no payload; its handshake sends it to the input handler's HandleEvent overload for
/// this exact type.
/// </summary>
public class ServerJoinLeaveEventArgs : ConsoleConnectivityEventArgs
{
	public ServerJoinLeaveEventArgs()
	{
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
	{
		zEventProcessor.HandleEvent(this);
	}
}
