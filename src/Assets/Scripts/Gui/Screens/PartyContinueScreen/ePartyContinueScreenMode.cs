/// <summary>
/// Whether the party continue screen shows its start or continue button.
/// </summary>
public enum ePartyContinueScreenMode
{
    SHOWING_START_BUTTON = 0,
    SHOWING_CONTINUE_BUTTON = 1,
}
