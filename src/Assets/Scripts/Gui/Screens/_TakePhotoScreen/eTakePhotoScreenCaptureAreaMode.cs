/// <summary>
/// What the take-photo capture area shows; NONE is the zero default.
/// </summary>
public enum eTakePhotoScreenCaptureAreaMode
{
    NONE = 0,
    DRAWING_FEED = 1,
    DRAWING_CONFIRMATION = 2,
}
