/// <summary>
/// Carries a jokers-enabled flag that is fixed at construction. The handshake sends the event to
/// the input handler's HandleEvent overload for this type.
/// </summary>
public class SetJokersEnabledEventArgs : ConsoleConnectivityEventArgs
{
	public SetJokersEnabledEventArgs(bool zJokerEnabled)
	{
		JokerEnabled = zJokerEnabled;
	}

	public bool JokerEnabled
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
