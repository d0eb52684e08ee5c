/// <summary>
/// Direct command carrying a single Body string, dispatched to the input handler's overload for
/// this type.
/// </summary>
public class QuickDrawTakePhotoDirectCommandEventArgs : DirectCommandEventArgs
{
    public QuickDrawTakePhotoDirectCommandEventArgs(string zBody)
    {
        Body = zBody;
    }

    public string Body { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
