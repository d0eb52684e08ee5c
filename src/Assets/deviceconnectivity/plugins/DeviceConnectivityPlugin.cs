/*
 * Supplies the device's local Wi-Fi IP address and network name through
 * DeviceConnectivityPluginAndroid. The IP is cached in static fields. Awake seeds it.
 * GetDeviceLocalWifiIpAddress refreshes it at most once per request period, and skips the refresh
 * while the debug console connection is still settling. GetDeviceWifiSSID checks only the cached
 * value. SetNetworkInterface switches the interface, forces the next refresh and sets two one-shot
 * flags.
 */
using UnityEngine;
using System;
using System.Net.NetworkInformation;

public class DeviceConnectivityPlugin : MonoBehaviour
{
	private static string lastIpAddress = string.Empty;
	/// <summary>
	/// Starting 6 seconds back means the first call near time 0 sees a delta of about 6, which
	/// passes the 4-second period and queries the device.
	/// </summary>
	private static float lastRequestTime = -6f;
	private static float requestPeriod = 4f;

	private const string SSID_KEY = "SSID: ";
	private const string BSSID_KEY = "BSSID: ";

	private static bool udpSendIpChanged = false;
	private static bool udpReceiveIpChanged = false;

	//optimized to only happen when asked once
	public static bool ConsumeUdpSendIpChanged()
	{
		// Returns the flag and clears it, so after one SetNetworkInterface only the first caller
		// sees true.
		bool retVal = udpSendIpChanged;
		udpSendIpChanged = false;
		return retVal;
	}

	//optimized to only happen when asked once
	public static bool ConsumeUdpReceiveIpChanged()
	{
		bool retVal = udpReceiveIpChanged;
		udpReceiveIpChanged = false;
		return retVal;
	}

	private void Awake()
	{
		string ipAddress = string.Empty;
		GetDeviceLocalWifiIpAddress(out ipAddress);
		lastIpAddress = ipAddress;
	}

	public static string GetCachedLocalWifiIpAddress()
	{
		return lastIpAddress;
	}

	public static void GetDeviceLocalWifiIpAddress(out string zIpAddress)
	{
		// While a console connection state exists and is neither CONNECTED nor FAILED, the cached
		// address is returned without a query or a timer update.
		if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState != null &&
		    SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ConnectionState != null &&
		    SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ConnectionState.Status != DebugConsoleConnectionState.eConnectionStatus.CONNECTED &&
		    SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ConnectionState.Status != DebugConsoleConnectionState.eConnectionStatus.FAILED)
		{
			zIpAddress = lastIpAddress;
			return;
		}
		float currentTime = Time.realtimeSinceStartup;
		float timeDelta = currentTime - lastRequestTime;

		// Example with the 4-second period: last query at 10.0, a call at 12.5 gives 2.5 and
		// returns the cache, while a call at 14.0 gives 4.0 and queries.
		if (timeDelta < requestPeriod)
		{
			zIpAddress = lastIpAddress;
			return;
		}
		lastRequestTime = currentTime;

		lastIpAddress = DeviceConnectivityPluginAndroid.GetDeviceLocalWifiIpAddress();

		zIpAddress = lastIpAddress;
	}

	public static bool GetDeviceWifiAvailable()
	{
		return DeviceConnectivityPluginAndroid.GetDeviceWifiAvailable();
	}

	public static string GetDeviceWifiSSID()
	{
		if (String.IsNullOrEmpty(GetCachedLocalWifiIpAddress()))
		// could check for ssid here all we wish, but it is useless..... 
		// so abort abort, if we do not even have a valid ip
		{
			return null;
		}

		string conInfo = null;
		conInfo = DeviceConnectivityPluginAndroid.GetDeviceConnectionInfo();

		if (String.IsNullOrEmpty(conInfo))
		{
			return null;
		}
		// Each line is trimmed and checked for the "SSID: " and "BSSID: " prefixes. A later
		// matching line overwrites an earlier one, and a prefix with nothing after it is skipped.
		string[] connectionList = conInfo.Split('\n');

		string ssid = string.Empty;
		string bssid = string.Empty;

		for (int i = 0; i < connectionList.Length; ++i)
		{
			string iString = connectionList[i];
			iString = iString.Trim();

			if (iString.StartsWith(SSID_KEY) && iString.Length > SSID_KEY.Length)
			{
				ssid = iString.Substring(SSID_KEY.Length, iString.Length - SSID_KEY.Length);
			}

			if (iString.StartsWith(BSSID_KEY) && iString.Length > BSSID_KEY.Length)
			{
				bssid = iString.Substring(BSSID_KEY.Length, iString.Length - BSSID_KEY.Length);
			}
		}

		// These BSSID values end the lookup with null. With no BSSID line the value stays empty
		// and the SSID, possibly empty, is still returned.
		if (bssid == "null" || bssid == "(null)" || bssid == "00:00:00:00:00:00")
		{
			return null;
		}

		// Removes one quote from each end, so Home wrapped in double quotes becomes Home.
		if (ssid.StartsWith("\""))
		{
			ssid = ssid.Remove(0, 1);
		}

		if (ssid.EndsWith("\""))
		{
			ssid = ssid.Remove(ssid.Length - 1, 1);
		}

		return ssid;
	}

	private void Start()
	{
		StaticCheatObject.RegisterForCheat("Plugins/GetIpAddress", CheatIpAddress);
		StaticCheatObject.RegisterForCheat("Plugins/UnityIpAddress", UnityIpAddress);
	}

	public static void SetNetworkInterface()
	{
		udpReceiveIpChanged = true;
		udpSendIpChanged = true;
		DeviceConnectivityPluginAndroid.SetInterface();

		// Zeroing the timestamp makes the next refresh query once realtimeSinceStartup reaches 4
		// seconds.
		lastRequestTime = 0f;
	}

	private void CheatIpAddress()
	{
		string ipAddress = string.Empty;
		GetDeviceLocalWifiIpAddress(out ipAddress);
	}

	private void UnityIpAddress()
	{
	}

	private static bool CheckIPv4(string zIp)
	{
		if (zIp.IndexOf('.') >= 0)
		{
			return true;
		}
		return false;
	}

	private static bool CheckIPv6(string zIp)
	{
		if (zIp.IndexOf(':') >= 0)
		{
			return true;
		}
		return false;
	}
}
