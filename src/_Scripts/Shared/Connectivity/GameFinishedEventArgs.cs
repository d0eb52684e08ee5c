/// <summary>
/// Data-free event whose type alone selects the handler's overload for this type.
/// </summary>
public class GameFinishedEventArgs : ConsoleConnectivityEventArgs
{
    public GameFinishedEventArgs()
    {
    }
    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
