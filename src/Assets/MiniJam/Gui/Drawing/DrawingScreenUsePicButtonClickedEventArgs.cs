/// <summary>
/// Generic eventargs for a usePic button pressed.
/// </summary>
public class DrawingScreenUsePicButtonClickedEventArgs : DrawingScreenUserInputEventArgs
{
    /// <summary>
    /// Passing this as the concrete type picks the handler's overload for use pic clicks.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
