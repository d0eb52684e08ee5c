/// <summary>
/// Event raised by the Wi-Fi Direct button; it passes itself to the handler, so the handler's
/// overload for this exact type is the one called.
/// </summary>
public class ConnectionHelpScreenWiFiDirectEventArgs : ConnectionHelpScreenUserInputEventArgs
{
    public override void PerformInputHandlerHandshake(ConnectionHelpScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
