/// <summary>
/// Wi-Fi connectivity overlay state holding a status and SSID copied from its configuration. The
/// parameterless constructor leaves the SSID null, and a null configuration throws.
/// </summary>
public class WifiConnectivityOverlayState : TransitioningGuiOverlayState
{
	private eWifiConnectivityOverlayStatus status;
	private string ssid;

	public WifiConnectivityOverlayState(WifiConnectivityOverlayStateInitialConfiguration zConfig) : base(eGuiOverlayType.WIFI_CONNECTIVITY)
	{
		status = zConfig.Status;
		ssid = zConfig.ssid;
	}

	public WifiConnectivityOverlayState() : base(eGuiOverlayType.WIFI_CONNECTIVITY) { }

	public eWifiConnectivityOverlayStatus Status
	{
		get
		{
			return status;
		}
	}

	public string SSID
	{
		get
		{
			return ssid;
		}
	}
}
