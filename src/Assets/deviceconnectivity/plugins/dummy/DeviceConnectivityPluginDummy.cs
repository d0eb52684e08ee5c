/*
 * Simulates connectivity. The IP comes from Unity's Network.player, Wi-Fi always reads available,
 * and connection info is built from the static debug fields in the BSSID and SSID line format that
 * GetDeviceWifiSSID parses. It returns null when connected is false.
 */
using UnityEngine;

public class DeviceConnectivityPluginDummy : MonoBehaviour
{
	public static bool connected = true;
	public static string debugSSID = "test";
	public static string debugBSSID = "testBSSID";

	public static string GetDeviceLocalWifiIpAddress()
	{
		string ipAddress = Network.player.ipAddress;
		return ipAddress;
	}

	public static bool GetDeviceWifiAvailable()
	{
		return true;
	}

	public static string GetDeviceConnectionInfo()
	{
		if (!connected)
		{
			return null;
		}

		string info = "DebugInfo\n";
		info = info + "BSSID: " + debugBSSID + "\n";
		info = info + "SSID: " + debugSSID;
		return info;
	}
}
