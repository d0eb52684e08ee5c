/// <summary>
/// Bit flags: ENABLED means no bit is set, and the disabling reasons combine, so 1 | 4 gives 5.
/// </summary>
[System.Flags]
public enum eEnabledUgcState
{
    ENABLED = 0,
    DISABLED_FIRST_RUN = 1,
    DISABLED_INSTALLING = 2,
    DISABLED_ONLINE = 4,
    DISABLED_UNSPECIFIED_REASON = 8,
}
