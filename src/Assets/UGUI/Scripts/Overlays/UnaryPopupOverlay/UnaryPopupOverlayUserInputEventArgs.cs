/// <summary>
/// The generic overlay handler's handshake is sealed here to call that handler's HandleEvent for
/// popup input. Subclasses implement the popup-handler handshake.
/// </summary>
public abstract class UnaryPopupOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
    public abstract void PerformInputHandlerHandshake(UnaryPopupOverlayInputHandler zHandler);

    public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
