/// <summary>
/// Text entry screen state: why text is being entered, and the current mode.
/// </summary>
public interface IWritableTextEntryScreenState : IWritableGuiScreenState
{
    eTextEntryScreenIntent Intent { get; set; }
    eTextEntryScreenMode CurrentMode { get; set; }
}
