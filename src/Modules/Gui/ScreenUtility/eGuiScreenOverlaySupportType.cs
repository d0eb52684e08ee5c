/// <summary>
/// Overlay support kinds for a GUI screen, 0 to 3; NONE is the default.
/// </summary>
public enum eGuiScreenOverlaySupportType
{
    NONE = 0,
    SUPPORTED_IF_OPEN = 1,
    NOT_SUPPORTED = 2,
    FORCE_APPEAR = 3,
}
