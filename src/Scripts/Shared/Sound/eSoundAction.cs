/// <summary>
/// Commands for a sound: PLAY, STOP, PAUSE or UNPAUSE, numbered from zero.
/// </summary>
public enum eSoundAction
{
    PLAY = 0,
    STOP = 1,
    PAUSE = 2,
    UNPAUSE = 3,
}
