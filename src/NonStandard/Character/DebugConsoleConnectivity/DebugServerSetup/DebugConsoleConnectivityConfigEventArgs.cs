/// <summary>
/// Input event carrying a connectivity config from the setup screen. The config is set only at
/// construction, and the sealed handshake routes the event to the debug server handler's overload
/// for this type.
/// </summary>
public class DebugConsoleConnectivityConfigEventArgs : DebugServerUserInputEventArgs
{
	public DebugConsoleConnectivityConfigEventArgs( DebugConsoleConnectivityConfig zConfig )
	{
		setupConfig = zConfig;
	}

	public DebugConsoleConnectivityConfig setupConfig { get; private set; }

	public sealed override void PerformInputHandlerHandshake( DebugServerInputHandler zHandler )
	{
		zHandler.HandleEvent( this ); 
	}
}
