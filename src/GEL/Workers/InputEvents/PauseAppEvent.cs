/// <summary>
/// Pause signal that dispatches itself to AppInputHandler's PauseAppEvent overload.
/// </summary>
public class PauseAppEvent : AppEvent
{
    public override void PerformHandlerHandshake(AppInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
