/// <summary>
/// Data-free direct command that overrides the base no-op handshake so that the handler's overload
/// for this type runs.
/// </summary>
public class WaitScreenToTakePhotoScreenDirectCommandEventArgs : DirectCommandEventArgs 
{
    public WaitScreenToTakePhotoScreenDirectCommandEventArgs()
    {
    }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
