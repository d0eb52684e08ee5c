/// <summary>
/// Phases of an in or out transition; NONE is the zero default.
/// </summary>
public enum eTransitionPhase
{
    NONE = 0,
    TRANSITIONING_IN = 1,
    IN = 2,
    TRANSITIONING_OUT = 3,
    OUT = 4,
}
