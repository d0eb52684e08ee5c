/// <summary>
/// Device size classes, small to large, with UNKNOWN as zero.
/// </summary>
public enum eDeviceSize
{
    UNKNOWN = 0,
    SMALL = 1,
    MEDIUM = 2,
    LARGE = 3,
}
