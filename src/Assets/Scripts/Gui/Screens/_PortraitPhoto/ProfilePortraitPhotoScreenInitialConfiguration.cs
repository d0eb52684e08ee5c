/// <summary>
/// Carries the starting eMode for the profile portrait photo screen. Its presets cover the two
/// cases: PortraitExists opens in PHOTO_CONFIRM and PortraitDoesNotExist opens in FEED_NO_PHOTO.
/// </summary>
public class ProfilePortraitPhotoScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    /// <summary>
    /// Only the constructor sets this field; there is no setter.
    /// </summary>
    private ProfilePortraitPhotoScreenState.eMode mode;


    public ProfilePortraitPhotoScreenInitialConfiguration( ProfilePortraitPhotoScreenState.eMode zMode )
    {
        mode = zMode;
    }


    public ProfilePortraitPhotoScreenState.eMode Mode
    {
        get
        {
            return mode;
        }
    }


    public static ProfilePortraitPhotoScreenInitialConfiguration PortraitExists = new ProfilePortraitPhotoScreenInitialConfiguration( ProfilePortraitPhotoScreenState.eMode.PHOTO_CONFIRM );

    public static ProfilePortraitPhotoScreenInitialConfiguration PortraitDoesNotExist = new ProfilePortraitPhotoScreenInitialConfiguration( ProfilePortraitPhotoScreenState.eMode.FEED_NO_PHOTO );
}
