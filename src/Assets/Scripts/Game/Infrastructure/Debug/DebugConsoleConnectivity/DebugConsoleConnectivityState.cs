/*
 * Holds the connection settings and search state for reaching a console or debug server. Readers
 * see get-only properties, while code holding the IWritableDebugConsoleConnectivityState interface
 * can set every field through its explicit implementations. A connection object is created from
 * whatever Ip holds at that moment and dropped by setting it to null, and HasConnection only tests
 * for that object's presence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class DebugConsoleConnectivityState : IWritableDebugConsoleConnectivityState
{
	public enum eServerObservanceState
	{
		NOT_SEARCHING = 0,
		SEARCHING = 1,
		ATTEMPTING_WIFI_DIRECT_CONNECTION = 2,
		AWAITING_RESULTS_OF_WIFI_DIRECT = 3,
		CONNECTING = 4,
	}

	public enum eActiveServer
	{
		NOT_CONNECTED = 0,
		PS4_SERVER = 1,
		DEBUG_SERVER = 2,
	}

	/// <summary>
	/// Constants that mirror two eActiveServer values so callers can compare activeServer against
	/// GameServer.PS4_SERVER or GameServer.DEBUG_SERVER.
	/// </summary>
	public static class GameServer
	{
		public const eActiveServer PS4_SERVER = eActiveServer.PS4_SERVER;
		public const eActiveServer DEBUG_SERVER = eActiveServer.DEBUG_SERVER;
	}

	/// <summary>
	/// Public field, so any code can switch it without the writable interface.
	/// </summary>
	public eActiveServer activeServer = eActiveServer.NOT_CONNECTED;

	private string ip = string.Empty;
	private int port;
	private string password = string.Empty;
	private int tcpPort;
	private string serverId = string.Empty;
	private List<AvailableConsole> availableConsoles = new List<AvailableConsole>();
	private bool ipIsValid;
	private string errorEvent = string.Empty;
	private string errorString = string.Empty;
	private DebugConsoleConnectionState connectionState;
	private eServerObservanceState serverObservanceState = eServerObservanceState.NOT_SEARCHING;

	public string Ip { get { return ip; } }
	public int Port { get { return port; } }
	public string Password { get { return password; } }
	public string ServerId { get { return serverId; } }
	public bool IpIsValid { get { return ipIsValid; } }
	public DebugConsoleConnectionState ConnectionState { get { return connectionState; } }
	public eServerObservanceState ServerObservanceState { get { return serverObservanceState; } }
	/// <summary>
	/// Wraps the live list, so it shows later adds and removes, but not a list swapped in through
	/// the writable setter.
	/// </summary>
	public ReadOnlyCollection<AvailableConsole> AvailableConsoles { get { return availableConsoles.AsReadOnly(); } }

	public ReadOnlyCollection<AvailableConsole> RunningAppConsoles
	{
		get
		{
			ConsoleConnectivityDataSingleton data = SingletonMonoBehaviour<ConsoleConnectivityDataSingleton>.Instance;
			// Builds a new filtered list on each read; with no connectivity singleton the lambda
			// yields false for every console, giving an empty result.
			return availableConsoles.FindAll(c => data != null && data.IsRunningApp(c.RunningApp)).AsReadOnly();
		}
	}

	public bool HasConnection()
	{
		return connectionState != null;
	}

	public void CreateNewConnection(DebugConsoleConnectionState.eStartedConnection zConnectionFrom)
	{
		// Uses the current ip, so set Ip through the writable interface before calling; any
		// earlier connection object is replaced.
		connectionState = new DebugConsoleConnectionState(ip, zConnectionFrom);
	}

	public void ClearConnection()
	{
		connectionState = null;
	}

	public bool IsSearchingOrTryingToConnect()
	{
		// Any observance state other than NOT_SEARCHING counts as busy even with no connection
		// object.
		if (serverObservanceState != eServerObservanceState.NOT_SEARCHING)
		{
			return true;
		}
		return connectionState != null && connectionState.Status == DebugConsoleConnectionState.eConnectionStatus.TRYING_TO_CONNECT;
	}

	string IWritableDebugConsoleConnectivityState.Ip { get { return ip; } set { ip = value; } }
	int IWritableDebugConsoleConnectivityState.Port { get { return port; } set { port = value; } }
	string IWritableDebugConsoleConnectivityState.Password { get { return password; } set { password = value; } }
	int IWritableDebugConsoleConnectivityState.TCPPort { get { return tcpPort; } set { tcpPort = value; } }
	string IWritableDebugConsoleConnectivityState.ServerId { get { return serverId; } set { serverId = value; } }
	/// <summary>
	/// The getter hands out the live list for in-place edits; the setter replaces it outright.
	/// </summary>
	List<AvailableConsole> IWritableDebugConsoleConnectivityState.AvailableConsoles { get { return availableConsoles; } set { availableConsoles = value; } }
	bool IWritableDebugConsoleConnectivityState.IpIsValid { get { return ipIsValid; } set { ipIsValid = value; } }
	string IWritableDebugConsoleConnectivityState.ErrorEvent { get { return errorEvent; } set { errorEvent = value; } }
	string IWritableDebugConsoleConnectivityState.ErrorString { get { return errorString; } set { errorString = value; } }
	DebugConsoleConnectionState IWritableDebugConsoleConnectivityState.ConnectionState { get { return connectionState; } set { connectionState = value; } }
	eServerObservanceState IWritableDebugConsoleConnectivityState.ServerObservanceState { get { return serverObservanceState; } set { serverObservanceState = value; } }
}
