/// <summary>
/// Confirmation area modes: showing tools, showing confirm flick, tools hidden.
/// </summary>
public enum eDrawingScreenConfirmationAreaMode
{
    SHOWING_TOOLS = 0,
    SHOWING_CONFIRM_FLICK = 1,
    HIDE_TOOLS = 2,
}
