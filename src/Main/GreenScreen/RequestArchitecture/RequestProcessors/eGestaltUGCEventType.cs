/// <summary>
/// UGC event kinds numbered 0 to 4, with Create as the default.
/// </summary>
public enum eGestaltUGCEventType
{
    Create = 0,
    ShelfCurrent = 1,
    RestoreShelved = 2,
    DeleteExisting = 3,
    ViewInGallery = 4,
}
