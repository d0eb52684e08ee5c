/// <summary>
/// What the Wi-Fi connectivity overlay shows: NONE, WIFI_SSID, WIFI_MISC or DISCONNECTED.
/// </summary>
public enum eWifiConnectivityOverlayStatus
{
    NONE = 0,
    WIFI_SSID = 1,
    WIFI_MISC = 2,
    DISCONNECTED = 3,
}
