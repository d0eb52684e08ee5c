/// <summary>
/// Confirmation event carrying its intent (PARTY_GAME from the flick, UGC from the button),
/// dispatched to the typed handler overload.
/// </summary>
public class TextEntryScreenConfirmButtonClickedEventArgs : TextEntryScreenUserInputEventArgs
{
    public TextEntryScreenConfirmButtonClickedEventArgs(eTextEntryIntent zIntent)
    {
        Intent = zIntent;
    }

    public eTextEntryIntent Intent { get; private set; }

    public override void PerformInputHandlerHandshake(TextEntryScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
