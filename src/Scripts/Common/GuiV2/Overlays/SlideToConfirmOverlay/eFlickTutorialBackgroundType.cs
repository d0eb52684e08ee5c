public enum eFlickTutorialBackgroundType
{
    CARD = 0,
    POLAROID = 1,
    FEED = 2,
    CLIPPING = 3,
    OVERLAY = 4,
}
