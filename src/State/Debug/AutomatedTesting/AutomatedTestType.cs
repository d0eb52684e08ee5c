/// <summary>
/// Kinds of automated test, with explicit values that are not contiguous; INVALID is zero.
/// </summary>
public enum eAutomatedTestType
{
    INVALID = 0,
    DEBUG_GAME_RAPID_TEST = 2,
    PLAY_GAME_SOAK_TEST = 3,
    UGC_TEST = 4,
    TELDAREL = 9,
}
