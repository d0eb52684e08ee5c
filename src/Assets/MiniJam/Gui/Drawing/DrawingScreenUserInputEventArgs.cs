/// <summary>
/// Custom eventargs for any drawing screen user input
/// </summary>
public abstract class DrawingScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    /// <summary>
    /// Each subclass implements this by calling zHandler.HandleEvent(this), which gives double
    /// dispatch on the event type.
    /// </summary>
    public abstract void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler);

    /// <summary>
    /// Sealed so every drawing screen event first reaches the generic handler as a
    /// DrawingScreenUserInputEventArgs.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
