/// <summary>
/// Carries a round type that is fixed at construction. The handshake passes the event to the input
/// handler's HandleEvent overload for this exact type.
/// </summary>
public class SetRoundTypeEventArgs : ConsoleConnectivityEventArgs
{
	public SetRoundTypeEventArgs(RoundTypeEnumUtil.eRoundType zRoundType)
	{
		RoundType = zRoundType;
	}

	public RoundTypeEnumUtil.eRoundType RoundType
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
