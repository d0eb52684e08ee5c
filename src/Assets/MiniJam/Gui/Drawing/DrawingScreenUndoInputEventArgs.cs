/// <summary>
/// Generic eventargs for a user undo action.
/// </summary>
public class DrawingScreenUndoInputEventArgs : DrawingScreenUserInputEventArgs
{
    /// <summary>
    /// Records whether the undo took effect, so the handler can react to both outcomes.
    /// </summary>
    public DrawingScreenUndoInputEventArgs(bool zSuccess)
    {
        Success = zSuccess;
    }

    public bool Success { get; private set; }

    /// <summary>
    /// Passing this as the concrete type picks the handler's overload for undo events.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
