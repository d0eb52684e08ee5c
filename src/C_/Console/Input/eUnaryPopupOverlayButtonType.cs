/// <summary>
/// Buttons on a single-button popup overlay: DISMISS_BUTTON or NONE.
/// </summary>
public enum eUnaryPopupOverlayButtonType
{
    NONE = 0,
    DISMISS_BUTTON = 1,
}
