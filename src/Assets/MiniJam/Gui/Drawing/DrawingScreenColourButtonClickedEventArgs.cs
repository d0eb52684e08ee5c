/// <summary>
/// Drawing screen button clicked eventargs class.
/// </summary>
public class DrawingScreenColourButtonClickedEventArgs : DrawingScreenUserInputEventArgs
{
    /// <summary>
    /// Stores the colour the clicked button stands for, for the drawing-screen handler to read.
    /// </summary>
    public DrawingScreenColourButtonClickedEventArgs(eDrawingColour zColour)
    {
        this.Colour = zColour;
    }

    public eDrawingColour Colour { get; private set; }

    /// <summary>
    /// Sealed so no subclass can redirect which HandleEvent overload receives colour clicks.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
