/// <summary>
/// Generic eventargs for a zoom stop action.
/// </summary>
public class DrawingScreenZoomStopEventArgs : DrawingScreenUserInputEventArgs
{
    public DrawingScreenZoomStopEventArgs()
    {

    }

    public override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
