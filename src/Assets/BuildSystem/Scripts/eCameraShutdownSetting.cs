/// <summary>
/// Camera shutdown setting: off, on and may time out, or not.
/// </summary>
public enum eCameraShutdownSetting
{
    TURNED_OFF = 0,
    ON_CAN_TIMEOUT = 1,
    ON_CANNOT_TIMEOUT = 2,
}
