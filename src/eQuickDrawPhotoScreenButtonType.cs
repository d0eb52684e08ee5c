/// <summary>
/// Buttons on the quick-draw photo screen: CAPTURE and EFFECTS_PANEL.
/// </summary>
public enum eQuickDrawPhotoScreenButtonType
{
    CAPTURE = 0,
    EFFECTS_PANEL = 1,
}
