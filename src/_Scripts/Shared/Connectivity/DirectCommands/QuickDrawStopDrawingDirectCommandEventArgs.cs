/// <summary>
/// Data-free direct command, dispatched through its own override to the handler's overload for this
/// type.
/// </summary>
public class QuickDrawStopDrawingDirectCommandEventArgs : DirectCommandEventArgs
{
    public QuickDrawStopDrawingDirectCommandEventArgs()
    {
    }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
