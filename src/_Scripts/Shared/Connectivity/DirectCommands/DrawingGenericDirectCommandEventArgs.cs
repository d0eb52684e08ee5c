/// <summary>
/// Direct command carrying a canvas GUID, which is stored unchecked and dispatched to the input
/// handler's overload for this type.
/// </summary>
public class DrawingGenericDirectCommandEventArgs : DirectCommandEventArgs
{
    public DrawingGenericDirectCommandEventArgs(string zCanvasGUID)
    {
        CanvasGUID = zCanvasGUID;
    }

    public string CanvasGUID { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
