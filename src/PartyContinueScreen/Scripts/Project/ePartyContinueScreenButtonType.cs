/// <summary>
/// Continue screen button kinds, 0 to 2, with CONTINUE as the default.
/// </summary>
public enum ePartyContinueScreenButtonType
{
    CONTINUE = 0,
    START_GAME = 1,
    START_GAME_BUTTON_FIRST_CLICK = 2,
}
