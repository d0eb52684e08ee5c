/// <summary>
/// Base for direct commands. Nothing is dispatched unless a subclass overrides the handshake.
/// </summary>
public class DirectCommandEventArgs : ConsoleConnectivityEventArgs
{
    public DirectCommandEventArgs()
    {
    }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        //No Default Behaviour
    }
}
