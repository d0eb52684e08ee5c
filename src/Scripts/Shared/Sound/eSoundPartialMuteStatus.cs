/// <summary>
/// Partial-mute status of a sound: NOT_MUTED, MUTED or EXCEPTION.
/// </summary>
public enum eSoundPartialMuteStatus
{
    NOT_MUTED = 0,
    MUTED = 1,
    EXCEPTION = 2,
}
