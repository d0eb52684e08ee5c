/// <summary>
/// Generic eventargs for a flick confirm.
/// </summary>
public class DrawingScreenFlickConfirmEventArgs : DrawingScreenUserInputEventArgs
{
    public DrawingScreenFlickConfirmEventArgs()
    {
        
    }

    /// <summary>
    /// Passing this as the concrete type picks the handler's overload for flick confirms.
    /// </summary>
    public override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
