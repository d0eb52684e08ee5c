/// <summary>
/// IP address kinds; INVALID is the zero value, so it is the default.
/// </summary>
public enum eIpAddressType
{
    INVALID = 0,
    IPV4 = 1,
    IPV6 = 2,
}
