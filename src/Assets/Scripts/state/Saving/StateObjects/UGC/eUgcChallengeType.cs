/// <summary>
/// Type of Ugc challenge, drawing or writing, plus a debug value.
/// </summary>
public enum eUgcChallengeType
{
    NONE = 0,
    DRAWING = 1,
    WRITING = 2,
    DEBUG_EITHER = 3,
}
