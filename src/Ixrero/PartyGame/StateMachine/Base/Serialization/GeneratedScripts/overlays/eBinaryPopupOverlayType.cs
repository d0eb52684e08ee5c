/// <summary>
/// Binary popup overlay kinds; NONE is zero, so it is the default.
/// </summary>
public enum eBinaryPopupOverlayType
{
    NONE = 0,
    UGC = 1,
}
