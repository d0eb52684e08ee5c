/// <summary>
/// Abstract base for connection-help input events: the generic screen-handler handshake passes the
/// event to GuiScreenInputHandler.HandleEvent as this base type, and each subclass implements the
/// typed handshake for ConnectionHelpScreenInputHandler.
/// </summary>
public abstract class ConnectionHelpScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    public abstract void PerformInputHandlerHandshake(ConnectionHelpScreenInputHandler zHandler);

    public override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
