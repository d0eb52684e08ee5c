/// <summary>
/// Generic eventargs for a zoom action.
/// </summary>
public class DrawingScreenZoomStartEventArgs : DrawingScreenUserInputEventArgs
{
    public DrawingScreenZoomStartEventArgs()
    {

    }

    public override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
