/*
 * Signals a disconnect. It carries the DisconnectSelf flag and an eDisconnectDisplayMessage value,
 * both fixed at construction, and passes itself to the input handler's overload for this type.
 */
using NetworkLibrary;

public class DisconnectFromServerEventArgs : ConsoleConnectivityEventArgs
{
    public DisconnectFromServerEventArgs(bool zDisconnectSelf, eDisconnectDisplayMessage zMessage)
    {
        DisconnectSelf = zDisconnectSelf;
        Message = zMessage;
    }

    public bool DisconnectSelf { get; private set; }
    public eDisconnectDisplayMessage Message { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
