/// <summary>
/// Base for mimic photo input events: the generic handshake is sealed, and subclasses implement the
/// screen-specific one.
/// </summary>
public abstract class MimicPhotoScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }

    public abstract void PerformInputHandlerHandshake(MimicPhotoScreenInputHandler zHandler);
}
