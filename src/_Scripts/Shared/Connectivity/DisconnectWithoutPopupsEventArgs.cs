/*
 * Disconnect signal carrying only the DisconnectSelf flag and no display message, dispatched to
 * its own input handler overload.
 */
using NetworkLibrary;

public class DisconnectWithoutPopupsEventArgs : ConsoleConnectivityEventArgs
{
    public DisconnectWithoutPopupsEventArgs(bool zDisconnectSelf)
    {
        DisconnectSelf = zDisconnectSelf;
    }

    public bool DisconnectSelf { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
