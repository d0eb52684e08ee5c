/// <summary>
/// The sealed generic handshake routes to the handler's options overload, and subclasses then
/// dispatch themselves to an options handler.
/// </summary>
public abstract class OptionsOverlayInputEventArgs : GuiOverlayUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(OptionsOverlayInputHandler zHandler);

    protected OptionsOverlayInputEventArgs()
    {
    }
}
