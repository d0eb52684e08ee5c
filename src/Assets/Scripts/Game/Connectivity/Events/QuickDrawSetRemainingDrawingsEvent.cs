/// <summary>
/// Carries a remaining-drawings count, fixed at construction. The handshake passes it to the input
/// handler's HandleEvent overload for this type.
/// </summary>
public class QuickDrawSetRemainingDrawingsEvent : ConsoleConnectivityEventArgs
{
	public QuickDrawSetRemainingDrawingsEvent(int zRemaining)
	{
		Remaining = zRemaining;
	}

	public int Remaining
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
	{
		zEventProcessor.HandleEvent(this);
	}
}
