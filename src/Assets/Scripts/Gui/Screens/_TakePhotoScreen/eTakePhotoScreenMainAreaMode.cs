/// <summary>
/// Whether the take-photo main area shows the live feed or captured image.
/// </summary>
public enum eTakePhotoScreenMainAreaMode
{
    SHOWING_MAIN_FEED = 0,
    SHOWING_CAPTURED_IMAGE = 1,
}
