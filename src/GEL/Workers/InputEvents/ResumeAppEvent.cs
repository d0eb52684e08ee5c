/// <summary>
/// Resume signal that dispatches itself to AppInputHandler's ResumeAppEvent overload.
/// </summary>
public class ResumeAppEvent : AppEvent
{
    public override void PerformHandlerHandshake(AppInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
