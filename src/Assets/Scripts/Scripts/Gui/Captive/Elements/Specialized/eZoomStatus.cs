/// <summary>
/// Zoom direction currently in progress, or NOT_ZOOMING at zero.
/// </summary>
public enum eZoomStatus
{
    NOT_ZOOMING = 0,
    ZOOMING_IN = 1,
    ZOOMING_OUT = 2,
}
