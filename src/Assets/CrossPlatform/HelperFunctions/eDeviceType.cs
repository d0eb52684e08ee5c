/// <summary>
/// Device type: none, mobile or tablet; NONE is zero.
/// </summary>
public enum eDeviceType
{
    NONE = 0,
    MOBILE = 1,
    TABLET = 2,
}
