/// <summary>
/// Event raised by the enter-IP-address button; it passes itself to the handler, so the handler's
/// HandleEvent overload for this exact type is the one called.
/// </summary>
public class ConnectionHelpScreenIpAddressEventArgs : ConnectionHelpScreenUserInputEventArgs
{
    public override void PerformInputHandlerHandshake(ConnectionHelpScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
