/// <summary>
/// Reason a one-button popup shows: DISCONNECTION, PERMISSIONS_WARNING, UGC_LIMIT or UGC_DISABLED.
/// </summary>
public enum eUnaryPopupIntent
{
    DISCONNECTION = 0,
    PERMISSIONS_WARNING = 1,
    UGC_LIMIT = 2,
    UGC_DISABLED = 3,
}
