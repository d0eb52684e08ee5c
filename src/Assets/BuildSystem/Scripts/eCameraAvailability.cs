/// <summary>
/// Whether the camera stays off, stays on, or runs with shutdown.
/// </summary>
public enum eCameraAvailability
{
    NONE = 0,
    STAY_OFF = 1,
    STAY_ON = 2,
    ON_WITH_SHUTDOWN = 3,
}
