/// <summary>
/// Sub-test lifecycle states in numeric order from READY to FINISHED, with INVALID as zero.
/// </summary>
public enum eAutomaticGamePlayerSubTestState
{
    INVALID = 0,
    READY = 1,
    RUNNING = 2,
    FINISHING = 3,
    FINISHED = 4,
}
