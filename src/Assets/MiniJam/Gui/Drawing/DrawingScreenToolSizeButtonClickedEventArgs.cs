/// <summary>
/// Drawing screen button clicked eventargs class.
/// </summary>
public class DrawingScreenToolSizeButtonClickedEventArgs : DrawingScreenUserInputEventArgs
{
    /// <summary>
    /// Stores the size the clicked button selects, for the drawing-screen handler.
    /// </summary>
    public DrawingScreenToolSizeButtonClickedEventArgs(eDrawingToolSize zToolSize)
    {
        this.ToolSize = zToolSize;
    }

    public eDrawingToolSize ToolSize { get; private set; }

    /// <summary>
    /// Sealed so no subclass can redirect which HandleEvent overload receives size clicks.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
