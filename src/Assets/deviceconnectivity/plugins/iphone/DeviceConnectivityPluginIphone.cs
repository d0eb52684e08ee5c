/*
 * Reports no connectivity: an empty IP address, null connection info and Wi-Fi unavailable.
 */
using UnityEngine;

public class DeviceConnectivityPluginIphone : MonoBehaviour
{
	public static string GetDeviceLocalWifiIpAddress()
	{
		return string.Empty;
	}

	public static string GetDeviceConnectionInfo()
	{
		return null;
	}

	public static bool GetDeviceWifiAvailable()
	{
		return false;
	}
}
