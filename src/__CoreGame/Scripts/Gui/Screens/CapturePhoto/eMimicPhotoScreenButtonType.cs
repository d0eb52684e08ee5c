/// <summary>
/// Buttons on the mimic photo screen: CAPTURE and EFFECTS_PANEL.
/// </summary>
public enum eMimicPhotoScreenButtonType
{
    CAPTURE = 0,
    EFFECTS_PANEL = 1,
}
