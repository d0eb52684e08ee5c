/*
 * Opens or hides the Wi-Fi connectivity overlay from overlay events. SHOW_OVERLAY picks a
 * configuration by status: disconnected, the event's named SSID, or a miscellaneous network. An
 * unrecognised status still opens the overlay, with a null configuration. NONE sends nothing.
 */
using System;

public class WifiConnectivityInputHandler : InputHandler
{
	public void HandleEvent(WifiConnectivityOverlayEventArgs zE)
	{
		switch (zE.Type)
		{
			case WifiConnectivityOverlayEventArgs.eEventType.NONE:
				break;
			case WifiConnectivityOverlayEventArgs.eEventType.SHOW_OVERLAY:
				WifiConnectivityOverlayStateInitialConfiguration configuration;
				switch (zE.Status)
				{
					case eWifiConnectivityOverlayStatus.DISCONNECTED:
						configuration = WifiConnectivityOverlayStateInitialConfiguration.BuildDisconnected();
						break;
					case eWifiConnectivityOverlayStatus.WIFI_SSID:
						configuration = WifiConnectivityOverlayStateInitialConfiguration.BuildShowSSID(zE.NetworkSSID);
						break;
					case eWifiConnectivityOverlayStatus.WIFI_MISC:
						configuration = WifiConnectivityOverlayStateInitialConfiguration.BuildShowMiscSSID();
						break;
					default:
						configuration = null;
						break;
				}

				SystemInterface.ProcessRequest(
					new GuiOpenOverlayRequest(eGuiOverlayType.WIFI_CONNECTIVITY, configuration));

				break;
			case WifiConnectivityOverlayEventArgs.eEventType.HIDE_OVERLAY:
				// HIDE_OVERLAY closes the overlay without looking at the event's status.
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.WIFI_CONNECTIVITY));
				break;
		}

	}
}
