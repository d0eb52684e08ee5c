/// <summary>
/// Tutorial kinds, NONE at zero; each other value names a tutorial.
/// </summary>
public enum eTutorialType
{
    NONE = 0,
    CREATE_HUB = 1,
    MANUAL_IP = 2,
    FLICK_CONFIRM_ANSWER = 3,
    FLICK_CONFIRM_SEND = 4,
    DRAWING = 5,
    CHAT_OPEN = 6,
    CHAT_BAR = 7,
}
