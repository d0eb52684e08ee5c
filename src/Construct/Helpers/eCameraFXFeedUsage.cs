/// <summary>
/// Which part of the camera feed is used: full, 4:3 or centre square.
/// </summary>
public enum eCameraFXFeedUsage
{
    FULL_FEED = 0,
    FOUR_THREE_ASPECT = 1,
    SQUARE_IN_CENTER = 2,
}
