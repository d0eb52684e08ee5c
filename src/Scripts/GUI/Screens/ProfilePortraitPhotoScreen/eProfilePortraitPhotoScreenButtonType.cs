public enum eProfilePortraitPhotoScreenButtonType
{
    CAPTURE = 0,
    USE_IMAGE = 1,
    EFFECTS_PANEL = 2,
    CANCEL_PIC = 3,
}
