/*
 * Static helpers for the UDP link to one peer, which forward logging to Dbg, choose send and
 * receive start ports, and hold this side's port offset and the peer's IP in volatile static
 * fields read without locks. SetOwnPortOffset and SetPeerIP must be called before GetPeerIP or the
 * connected check can report a peer, and only offset 0 maps to that peer.
 */
using System;
using System.Net;

public static class ProjectNetworkHelpers
{
	/// <summary>
	/// -1 means no offset has been assigned; the connected check treats any value above -1 as
	/// assigned.
	/// </summary>
	private static volatile int s_ownPortOffset = -1;
	private static volatile string s_peerIP = string.Empty;

	public static void Log(object zMessage)
	{
		Dbg.Log(zMessage);
	}

	public static void LogError(object zMessage)
	{
		Dbg.LogError(zMessage);
	}

	public static bool GetIsClient()
	{
		return true;
	}

	public static int GetUDPSendStartPort()
	{
		return GetIsClient() ? NetworkConfig.UDPClientSendStartPort : NetworkConfig.UDPServerSendStartPort;
	}

	public static int GetUDPReceiveStartPort()
	{
		// The receive start port is the other side's send start port.
		return GetIsClient() ? NetworkConfig.UDPServerSendStartPort : NetworkConfig.UDPClientSendStartPort;
	}

	public static int GetOwnPortOffset()
	{
		return s_ownPortOffset;
	}

	public static void SetOwnPortOffset(int zPortOffset)
	{
		s_ownPortOffset = zPortOffset;
	}

	public static void SetPeerIP(string zIP)
	{
		// Null becomes empty, so the Length checks below never see null.
		s_peerIP = zIP ?? string.Empty;
	}

	public static bool GetPeerIP(int zPortOffset, ref string zIP)
	{
		// The volatile field is read once so the check and the returned value use the same string.
		string ip = s_peerIP;
		if (zPortOffset != 0 || ip.Length == 0) return false;
		zIP = ip;
		return true;
	}

	public static bool GetIsPeerWithPortOffsetConnected(int zPortOffset)
	{
		return zPortOffset == 0 && s_peerIP.Length > 0 && s_ownPortOffset > -1;
	}

	// The address the receive socket binds to: setting APP_UDP_BIND_IP, or every interface of this machine.
	public static IPAddress GetOwnIPAddress()
	{
		IPAddress ip;
		string setting = Environment.GetEnvironmentVariable("APP_UDP_BIND_IP");
		if (!string.IsNullOrEmpty(setting) && IPAddress.TryParse(setting, out ip)) return ip;
		return IPAddress.Any;
	}
}
