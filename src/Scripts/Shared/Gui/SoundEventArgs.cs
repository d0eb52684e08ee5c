/// <summary>
/// Base for sound input arguments. GUI handlers receive it as a whole, and each subclass dispatches
/// itself to sound handlers.
/// </summary>
public abstract class SoundEventArgs : GuiUserInputEventArgs
{
    public abstract void PerformInputHandlerHandshake(
        SoundInputHandler zHandler);

    public sealed override void PerformInputHandlerHandshake(GuiInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
