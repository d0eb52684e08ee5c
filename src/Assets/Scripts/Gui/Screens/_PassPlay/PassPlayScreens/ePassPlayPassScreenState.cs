/// <summary>
/// Stages of the pass-and-play pass screen; NONE is the zero default.
/// </summary>
public enum ePassPlayPassScreenState
{
    NONE = 0,
    START_GAME = 1,
    FIRST_DRAW = 2,
    DRAW_FINISH = 3,
    TWO_PASS = 4,
    SHOW_DRAWING = 5,
    TIMED_PASS = 6,
    TIMED_START_DRAWING = 7,
}
