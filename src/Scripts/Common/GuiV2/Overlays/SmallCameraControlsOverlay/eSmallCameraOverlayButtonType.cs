public enum eSmallCameraOverlayButtonType
{
    CAPTURE_BUTTON = 0,
    EFFECTS_BUTTON = 1,
    OPEN_PANEL_BUTTON = 2,
    CLOSE_PANEL_BUTTON = 3,
}
