/// <summary>
/// Whether the text entry screen is writing or confirming input.
/// </summary>
public enum eTextEntryScreenMode
{
    WRITING = 0,
    CONFIRMING = 1,
}
