/// <summary>
/// Quit signal that dispatches itself to AppInputHandler's QuitAppEvent overload.
/// </summary>
public class QuitAppEvent : AppEvent
{
    public sealed override void PerformHandlerHandshake(AppInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
