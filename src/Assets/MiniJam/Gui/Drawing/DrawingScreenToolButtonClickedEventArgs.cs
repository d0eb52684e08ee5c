/// <summary>
/// Drawing screen button clicked eventargs class.
/// </summary>
public class DrawingScreenToolButtonClickedEventArgs : DrawingScreenUserInputEventArgs
{
    /// <summary>
    /// Stores which tool the clicked button selects, for the drawing-screen handler.
    /// </summary>
    public DrawingScreenToolButtonClickedEventArgs(eDrawingToolType zToolType)
    {
        this.ToolType = zToolType;
    }

    public eDrawingToolType ToolType { get; private set; }

    /// <summary>
    /// Sealed so no subclass can redirect which HandleEvent overload receives tool clicks.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
