using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class TakePhotoScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private eTakePhotoScreenMainAreaMode mainAreaMode;

    [JsonProperty]
    private eTakePhotoScreenCaptureAreaMode captureAreaMode;

    [JsonProperty]
    private eGuiNavigationAreaMode navigationAreaMode;

    /// <summary>
    /// Leaves all three modes at their enum default values until JSON fills them.
    /// </summary>
    public TakePhotoScreenInitialConfiguration() { }


    public TakePhotoScreenInitialConfiguration( eTakePhotoScreenMainAreaMode zMainAreaState, eTakePhotoScreenCaptureAreaMode zCaptureAreaState, eGuiNavigationAreaMode zNavigationAreaMode )
    {
        mainAreaMode = zMainAreaState;
        captureAreaMode = zCaptureAreaState;
        navigationAreaMode = zNavigationAreaMode;
    }


    /// <summary>
    /// The current mode the main area of the screen should launch with.
    /// </summary>
    public eTakePhotoScreenMainAreaMode MainAreaMode
    {
        get { return mainAreaMode; }
    }


    /// <summary>
    /// The current mode the capture area of the screen should launch with.
    /// </summary>
    public eTakePhotoScreenCaptureAreaMode CaptureAreaMode
    {
        get { return captureAreaMode; }
    }


    /// <summary>
    /// The current mode the navigation area of the screen should launch with.
    /// </summary>
    public eGuiNavigationAreaMode NavigationAreaMode
    {
        get { return navigationAreaMode; }
    }


    /// <summary>
    /// A shared preset for photographing a challenge drawing. It opens with the main feed, the
    /// drawing feed in the capture area and a back button.
    /// </summary>
    public static TakePhotoScreenInitialConfiguration ChallengeDrawingPhoto = new TakePhotoScreenInitialConfiguration( eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED, eTakePhotoScreenCaptureAreaMode.DRAWING_FEED, eGuiNavigationAreaMode.SHOWING_BACK_BUTTON );
}


public static class TakePhotoScreenInitialConfigrationExtensions
{
    /// <summary>
    /// Copies the three modes into a new instance. There are no setters, so the copy differs from
    /// the original only by reference.
    /// </summary>
    public static TakePhotoScreenInitialConfiguration Clone( this TakePhotoScreenInitialConfiguration zOriginal )
    {
        TakePhotoScreenInitialConfiguration clone = new TakePhotoScreenInitialConfiguration( zOriginal.MainAreaMode, zOriginal.CaptureAreaMode, zOriginal.NavigationAreaMode );
        return clone;
    }
}
