/// <summary>
/// Input event asking to show or hide the wifi connectivity overlay, carrying a connection status
/// and network SSID. Its two handshakes, one to the input handler system and one to a wifi
/// connectivity handler, each call that handler's HandleEvent with this type.
/// </summary>
public class WifiConnectivityOverlayEventArgs : InputEventArgs
{
    public enum eEventType
    {
        NONE,
        SHOW_OVERLAY,
        HIDE_OVERLAY
    }

    public WifiConnectivityOverlayEventArgs(eEventType zType, eWifiConnectivityOverlayStatus zStatus, string zNetwork)
    {
        Type = zType;
        Status = zStatus;
        NetworkSSID = zNetwork;
    }

    public eEventType Type { get; private set; }

    public eWifiConnectivityOverlayStatus Status { get; private set; }

    public string NetworkSSID { get; private set; }

    public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }

    public void PerformInputHandlerHandshake(WifiConnectivityInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }
}
