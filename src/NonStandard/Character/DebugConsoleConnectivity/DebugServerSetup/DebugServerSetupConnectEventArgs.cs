/// <summary>
/// Event with no data that asks the debug server handler to connect; the relayer triggers it right
/// after the config event.
/// </summary>
public class DebugServerSetupConnectEventArgs : DebugServerUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(DebugServerInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
