/// <summary>
/// Base for text-entry events: the sealed generic handshake passes this to GuiScreenInputHandler,
/// and subclasses implement the typed one.
/// </summary>
public abstract class TextEntryScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    public abstract void PerformInputHandlerHandshake( TextEntryScreenInputHandler zHandler );

    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent( this );
    }
}
