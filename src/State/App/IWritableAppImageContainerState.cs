/// <summary>
/// Image states for the drawing background and foreground, which can be replaced, and the outgoing
/// player portrait, which is get-only.
/// </summary>
public interface IWritableAppImageContainerState
{
    IWritableImageState DrawingBackgroundImage
    {
        get;
        set;
    }

    IWritableImageState OutgoingPlayerPortrait
    {
        get;
    }

    IWritableImageState DrawingForegroundImage
    {
        get;
        set;
    }
}
