/// <summary>
/// Base for manual IP entry events: the generic handshake is sealed, and subclasses implement the
/// screen-specific one.
/// </summary>
public abstract class ManualIpEntryScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{ 
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    { zHandler.HandleEvent(this); }

    public abstract void PerformInputHandlerHandshake(ManualIpEntryScreenInputHandler zHandler);
}
