/// <summary>
/// What a captured photo is for: portrait, canvases, mimic, quick draw.
/// </summary>
public enum eCapturedPhotoPurpose
{
    NONE = 0,
    PARTY_PORTRAIT = 1,
    PARTY_DRAWING_CANVAS = 2,
    PARTY_MIMIC = 3,
    PARTY_QUICK_DRAW = 4,
    PASS_PLAY_DRAWING_CANVAS = 5,
    UGC_DRAWING_CANVAS = 6,
}
