/// <summary>
/// Data-free direct command, dispatched through its own override to the handler's overload for this
/// type.
/// </summary>
public class UsingJokerFinishedDirectCommandEventArgs : DirectCommandEventArgs
{
    public UsingJokerFinishedDirectCommandEventArgs()
    {
    }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
