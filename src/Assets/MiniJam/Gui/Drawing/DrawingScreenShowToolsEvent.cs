/// <summary>
/// Generic eventargs for a show tools action.
/// </summary>
public class DrawingScreenShowToolsEvent : DrawingScreenUserInputEventArgs
{
    public DrawingScreenShowToolsEvent()
    {
        
    }

    /// <summary>
    /// Passing this as the concrete type picks the handler's overload for show tools.
    /// </summary>
    public override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
