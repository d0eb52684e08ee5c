/// <summary>
/// Sends app events to InputHandlerSystem as AppEvent. Each subclass then hands itself to its typed
/// AppInputHandler.HandleEvent overload.
/// </summary>
public abstract class AppEvent : InputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }

    public abstract void PerformHandlerHandshake(AppInputHandler zHandler);
}
