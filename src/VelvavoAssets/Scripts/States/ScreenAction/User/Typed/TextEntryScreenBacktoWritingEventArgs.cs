/// <summary>
/// Argument-free back-to-writing event, dispatched to the matching
/// TextEntryScreenInputHandler.HandleEvent overload.
/// </summary>
public class TextEntryScreenBacktoWritingEventArgs : TextEntryScreenUserInputEventArgs
{
    public TextEntryScreenBacktoWritingEventArgs()
    {

    }

    public override void PerformInputHandlerHandshake(TextEntryScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
