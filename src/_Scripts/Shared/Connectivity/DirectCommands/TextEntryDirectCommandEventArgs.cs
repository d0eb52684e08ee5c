/// <summary>
/// Direct command carrying title text for text entry, dispatched to the input handler's overload
/// for this type.
/// </summary>
public class TextEntryDirectCommandEventArgs : DirectCommandEventArgs
{
    public TextEntryDirectCommandEventArgs(string zTitleText)
    {
        TitleText = zTitleText;
    }

    public string TitleText { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
