/*
 * Registers a cheat that reconnects to the last server address and name stored by the debug save
 * tool.
 */
using UnityEngine;

public class CheatReconnect : MonoBehaviour 
{
	void Start () 
	{
		StaticCheatObject.RegisterForCheat( "Teldarel/Reconnect", Reconnect );
	}

	private void Reconnect()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		string zServerIP = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldServerIP();
		string zServerName = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.LoadOldServerName();
		// The stored address and name are sent first, so they are in place when the CONNECT action
		// request follows.
		system.ProcessRequest( new ConsoleConnectivitySendInformationStringRequest( ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, zServerIP ) );
		system.ProcessRequest( new ConsoleConnectivitySendInformationStringRequest( ConsoleConnectivitySendInformationStringRequest.eType.SERVER_NAME, zServerName ) );
		system.ProcessRequest( new ConsoleConnectivityActionRequest( ConsoleConnectivityActionRequest.eType.CONNECT, DebugConsoleConnectionState.eStartedConnection.NONE ) );
	}
}
