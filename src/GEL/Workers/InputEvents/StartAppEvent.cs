/// <summary>
/// Carries the initial screen type at app start and dispatches itself to AppInputHandler's
/// StartAppEvent overload.
/// </summary>
public class StartAppEvent : AppEvent
{
    public StartAppEvent(eGuiScreenType zInitialScreenType)
    {
        InitialScreenType = zInitialScreenType;
    }

    public eGuiScreenType InitialScreenType { get; private set; }

    public sealed override void PerformHandlerHandshake(AppInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
