/// <summary>
/// Result of checking a system permission: NOT_TESTED, COMPATIBLE or NOT_COMPATIBLE.
/// </summary>
public enum eSystemPermissionCompatibility
{
    NOT_TESTED = 0,
    COMPATIBLE = 1,
    NOT_COMPATIBLE = 2,
}
