/// <summary>
/// Tracks one connection attempt's status, IP and how it was started, and every new instance begins
/// at TRYING_TO_CONNECT. Its public members are read-only; status and IP change only through the
/// explicit IWritableDebugConsoleConnectionState implementation. Writers must therefore go through
/// that interface, and the start kind never changes after construction. Both enums use -1 for
/// INVALID.
/// </summary>
public class DebugConsoleConnectionState : IWritableDebugConsoleConnectionState
{
	public enum eConnectionStatus
	{
		NOT_TRYING = 0,
		FAILED = 1,
		TRYING_TO_CONNECT = 2,
		CONNECTED = 3,
		DISCONNECTING = 4,
		REJECT_CONNECTION = 5,
		INVALID = -1
	}

	public enum eStartedConnection
	{
		NONE = 0,
		AUTO_CONNECT = 1,
		MANUAL_IP_ENTRY = 2,
		CHOOSE_PS4 = 3,
		INVALID = -1
	}

	private eConnectionStatus status;

	private string ip;

	private eStartedConnection connectionFrom;

	public eConnectionStatus Status
	{
		get
		{
			return status;
		}
	}

	public string Ip
	{
		get
		{
			return ip;
		}
	}

	public eStartedConnection ConnectionFrom
	{
		get
		{
			return connectionFrom;
		}
	}

	string IWritableDebugConsoleConnectionState.Ip
	{
		get
		{
			return Ip;
		}
		set
		{
			ip = value;
		}
	}

	eConnectionStatus IWritableDebugConsoleConnectionState.Status
	{
		get
		{
			return status;
		}
		set
		{
			status = value;
		}
	}

	public DebugConsoleConnectionState(string zIp, eStartedConnection zConnectionType)
	{
		status = eConnectionStatus.TRYING_TO_CONNECT;
		ip = zIp;
		connectionFrom = zConnectionType;
	}
}
