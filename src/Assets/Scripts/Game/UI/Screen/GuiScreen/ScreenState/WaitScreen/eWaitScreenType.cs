/// <summary>
/// Wait screen variants; BLANK is the only value defined here.
/// </summary>
public enum eWaitScreenType
{
    BLANK = 0,
}
