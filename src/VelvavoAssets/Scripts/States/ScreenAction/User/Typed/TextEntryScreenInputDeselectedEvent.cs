/// <summary>
/// Argument-free input-deselected event, dispatched to the matching
/// TextEntryScreenInputHandler.HandleEvent overload.
/// </summary>
public class TextEntryScreenInputDeselectedEvent : TextEntryScreenUserInputEventArgs
{
    public TextEntryScreenInputDeselectedEvent()
    {

    }

    public override void PerformInputHandlerHandshake(TextEntryScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
