public enum eTutorialVisualMode
{
    NONE = 0,
    CLOSED = 1,
    AUTO_OPEN = 2,
    FORCED = 3,
    OPEN = 4,
    OPENED = 5,
    CLOSING = 6,
}
