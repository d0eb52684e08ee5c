/// <summary>
/// Direction of a transition: NONE, IN or OUT, with NONE as zero.
/// </summary>
public enum eTransitionType
{
    NONE = 0,
    IN = 1,
    OUT = 2,
}
