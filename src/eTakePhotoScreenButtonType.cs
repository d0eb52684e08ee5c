/// <summary>
/// The seven take-photo screen buttons, numbered 0 to 6 in declaration order.
/// </summary>
public enum eTakePhotoScreenButtonType
{
    CAPTURE = 0,
    EFFECTS_PANEL = 1,
    SWITCH_CAMERA = 2,
    USE_PIC = 3,
    EDIT_PICTURE = 4,
    USE_PIC_FLICK = 5,
    CANCEL_PHOTO = 6,
}
