/// <summary>
/// Direct command carrying a description string, stored unchecked and dispatched to the input
/// handler's overload for this type.
/// </summary>
public class TakeDrawingCanvasPhotoDirectCommandEventArgs : DirectCommandEventArgs
{
    public TakeDrawingCanvasPhotoDirectCommandEventArgs(string zDescription)
    {
        Description = zDescription;
    }

    public string Description { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
