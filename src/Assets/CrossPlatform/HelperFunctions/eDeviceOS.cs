/// <summary>
/// Device operating systems, with UNKNOWN as the zero default.
/// </summary>
public enum eDeviceOS
{
    UNKNOWN = 0,
    ANDROID = 1,
    IOS = 2,
    WINPHONE = 3,
    MAC = 4,
    WINDOWS = 5,
    LINUX = 6,
}
