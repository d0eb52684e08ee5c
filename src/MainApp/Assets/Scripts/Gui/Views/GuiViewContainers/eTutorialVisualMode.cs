/// <summary>
/// Tutorial display modes; AUTO_OPEN and OPENED equal OPEN, FORCED equals CLOSED.
/// </summary>
public enum eTutorialVisualMode
{
    NONE = 0,
    CLOSED = 1,
    AUTO_OPEN = OPEN,
    FORCED = CLOSED,
    OPEN = 4,
    OPENED = OPEN,
    CLOSING = 6,
}
