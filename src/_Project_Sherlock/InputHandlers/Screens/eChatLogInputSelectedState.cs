/// <summary>
/// Whether the chat log input is selected: DESELECTED is 0, SELECTED is 1.
/// </summary>
public enum eChatLogInputSelectedState
{
    DESELECTED = 0,
    SELECTED = 1,
}
