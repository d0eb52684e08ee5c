/*
 * Base for components that talk to the console. Subclasses must implement sending answers, text
 * entries, joker use and chat messages, starting and continuing the game, and connecting and
 * disconnecting. SendBackImageUsePic is optional and does nothing by default. The concrete setters
 * write connection details straight into the writable console connectivity state, fetched from
 * StateManager on each call.
 */
using UnityEngine;

public abstract class ConsoleConnectivityController : MonoBehaviour
{
	public abstract void SendTextEntry( string zTextEntry );

	public abstract void SendAnswer( string zAnswer );

	public abstract void SendJokerUsed( bool zJokerConsumed );

	public abstract void Continue();

	public abstract void StartGame();

	public abstract void Connect(string zIp, int zPort, string zPassword, DebugConsoleConnectionState.eStartedConnection zConnectionFrom);
	public abstract void Disconnect();

	public abstract void SendChatLogMessage(int zPlayerId, string zMessage, long zTimestamp);

	/// <summary>
	/// Default does nothing, so only subclasses that override it send anything.
	/// </summary>
	public virtual void SendBackImageUsePic()
	{
	}

	public void SetConsoleIPAddress( string zIpAddress )
	{
		// Each setter changes exactly one field and checks nothing; setting the IP doesn't change
		// IpIsValid, which has its own setter.
		IWritableDebugConsoleConnectivityState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableConsoleConnectivityState;
		writableState.Ip = zIpAddress;
	}

	public void SetConsoleName( string zConsoleName )
	{
		IWritableDebugConsoleConnectivityState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableConsoleConnectivityState;
		writableState.ServerId = zConsoleName;
	}

	public void SetValidConsoleIPAddress( bool zIsValid )
	{
		IWritableDebugConsoleConnectivityState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableConsoleConnectivityState;
		writableState.IpIsValid = zIsValid;
	}

	public void SetServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState zState)
	{
		IWritableDebugConsoleConnectivityState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableConsoleConnectivityState;
		writableState.ServerObservanceState = zState;
	}
}
