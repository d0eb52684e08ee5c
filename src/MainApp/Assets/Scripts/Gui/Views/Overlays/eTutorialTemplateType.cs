/// <summary>
/// Tutorial template kinds numbered 0 to 5, with NONE as the default.
/// </summary>
public enum eTutorialTemplateType
{
    NONE = 0,
    PLAIN_TEXT = 1,
    CREATE_HUB = 2,
    DRAWING = 3,
    CHAT_OPEN = 4,
    CHAT_BAR = 5,
}
