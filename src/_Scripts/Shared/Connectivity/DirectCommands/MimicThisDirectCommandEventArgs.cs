/// <summary>
/// Direct command carrying an image GUID, dispatched to the input handler's overload for this type.
/// </summary>
public class MimicThisDirectCommandEventArgs : DirectCommandEventArgs
{
    public MimicThisDirectCommandEventArgs(string zImageGUID)
    {
        ImageGUID = zImageGUID;
    }

    public string ImageGUID { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
