/// <summary>
/// Base for tick events that hands itself to the handler system typed as TickEventArgs, while each
/// subclass implements the TickInputHandler overload.
/// </summary>
public abstract class TickEventArgs : InputEventArgs
{
    public override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(TickInputHandler zEventHandler);
}
