/*
 * Static entry points for recording network diagnostics, such as heartbeat timing, connection
 * state and origin, server observance, JSON traffic, wifi name and UDP activity. Every method body
 * here is empty, so calls have no effect and return immediately.
 */
using UnityEngine;

public class DebugNetworkDiagnostics: SingletonMonoBehaviour<DebugNetworkDiagnostics>
{
	public static void RecordHeartbeatTimer(float zTimer)
	{
	}
	
	public static void RecordHeartbeatActive(bool zVAlue)
	{
	}
	
	public static void RecordInGame(bool zValue)
	{
	}
	
	public static void RecordRunningDiscovery(bool zValue)
	{
	}
	
	public static void RecordJsonSend(string zValue)
	{
	}

	public static void RecordJsonReceived(string zValue)
	{
	}

	public static void RecordConnectionState(DebugConsoleConnectionState.eConnectionStatus zValue)
	{
	}
	
	
	public static void RecordConnectionOrigin(DebugConsoleConnectionState.eStartedConnection zValue)
	{
	}

	public static void RecordServerObservanceState(DebugConsoleConnectivityState.eServerObservanceState zValue)
	{
	}

	public static void RecordBadConnectionIndicatorTime(float zTime)
	{
	}


	public static void RecordWifiSSID(string zValue)
	{
	}

	public static void RecordUDPActive(bool zValue)
	{
	}
}
