/*
 * Configuration for the Wi-Fi overlay, built through three static methods that each pair one
 * status with an SSID.
 */
using System;


public class WifiConnectivityOverlayStateInitialConfiguration : GuiOverlayInitialConfiguration
{
	/// <summary>
	/// Public field, so unlike Status it can be changed after construction.
	/// </summary>
	public string ssid;

	public WifiConnectivityOverlayStateInitialConfiguration(eWifiConnectivityOverlayStatus zStatus, string zSSID)
	{
		Status = zStatus;
		ssid = zSSID;
	}

	public eWifiConnectivityOverlayStatus Status { get; private set; }

	/// <summary>
	/// The two builders without a network name pass String.Empty as the SSID.
	/// </summary>
	public static WifiConnectivityOverlayStateInitialConfiguration BuildShowMiscSSID()
	{
		return new WifiConnectivityOverlayStateInitialConfiguration(eWifiConnectivityOverlayStatus.WIFI_MISC, String.Empty);
	}

	/// <summary>
	/// Only this builder carries a caller-supplied SSID. It is stored as given, null included.
	/// </summary>
	public static WifiConnectivityOverlayStateInitialConfiguration BuildShowSSID(string zSSID)
	{
		return new WifiConnectivityOverlayStateInitialConfiguration(eWifiConnectivityOverlayStatus.WIFI_SSID, zSSID);
	}

	public static WifiConnectivityOverlayStateInitialConfiguration BuildDisconnected()
	{
		return new WifiConnectivityOverlayStateInitialConfiguration(eWifiConnectivityOverlayStatus.DISCONNECTED, String.Empty);
	}
}
