/// <summary>
/// Pause direction for sounds: PAUSE is 0 and UNPAUSE is 1.
/// </summary>
public enum eSoundPauseAction
{
    PAUSE = 0,
    UNPAUSE = 1,
}
