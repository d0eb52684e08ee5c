/// <summary>
/// Handles debug server events by first marking the debug server as the active server in the shared
/// console connectivity state. It then issues either a plain connect request or a request carrying
/// the event's setup config.
/// </summary>
public class DebugServerInputHandler : InputHandler
{
	public void HandleEvent(DebugServerSetupConnectEventArgs zE)
	{
		SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer = DebugConsoleConnectivityState.GameServer.DEBUG_SERVER;
		SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONNECT, DebugConsoleConnectionState.eStartedConnection.NONE));
	}

	public void HandleEvent(DebugConsoleConnectivityConfigEventArgs zE)
	{
		SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer = DebugConsoleConnectivityState.GameServer.DEBUG_SERVER;
		SystemInterface.ProcessRequest(new ConsoleConnectivityDebugConfigRequest(zE.setupConfig));
	}
}
