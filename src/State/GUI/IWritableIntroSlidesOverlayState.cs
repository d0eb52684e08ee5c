/// <summary>
/// Holds which intro slide is showing, as an integer index.
/// </summary>
public interface IWritableIntroSlidesOverlayState
{
    int CurrentSlideIndex
    {
        get;
        set;
    }
}
