/// <summary>
/// Kinds of spoofed input: taps and drags, widget variants, screenshots, cheats.
/// </summary>
public enum eTouchSpoofType
{
    TAP = 0,
    TAP_WIDGET = 1,
    DRAG = 2,
    DRAG_WIDGET = 3,
    SCREENSHOT = 4,
    CHEAT = 5,
}
