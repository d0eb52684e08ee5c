/*
 * Serialized state of the profile portrait photo screen, holding its current eMode. The mode comes
 * from the initial configuration and afterwards changes only through the explicit
 * IWritableProfilePortraitPhotoScreenState setter.
 */
using Newtonsoft.Json;


[JsonObject( MemberSerialization.OptIn )]
public class ProfilePortraitPhotoScreenState : TransitioningGuiScreenState, IWritableProfilePortraitPhotoScreenState
{
    [JsonProperty]
    private ProfilePortraitPhotoScreenState.eMode mode;


    public ProfilePortraitPhotoScreenState( ProfilePortraitPhotoScreenInitialConfiguration zConfiguration )
        : base( eGuiScreenType.PROFILE_PORTRAIT_PHOTO )
    {
        mode = zConfiguration.Mode;
    }


    /// <summary>
    /// Marked obsolete to warn against use outside deserialization. The mode it leaves is 0, which
    /// is FEED_NO_PHOTO.
    /// </summary>
    [System.Obsolete( "Serialization only" )]
    public ProfilePortraitPhotoScreenState() : base( eGuiScreenType.PROFILE_PORTRAIT_PHOTO ) { }



    public ProfilePortraitPhotoScreenState.eMode Mode
    {
        get
        {
            return mode;
        }
    }


    ProfilePortraitPhotoScreenState.eMode IWritableProfilePortraitPhotoScreenState.Mode
    {
        get
        {
            return mode;
        }

        set
        {
            mode = value;
        }
    }


    // === Nested Types ===
    public enum eMode
    {
        FEED_NO_PHOTO,
        PHOTO_CONFIRM,
        /// <summary>
        /// This is an alias with the same underlying value 0, so ENTER and FEED_NO_PHOTO compare
        /// equal and cannot be told apart once stored.
        /// </summary>
        ENTER = FEED_NO_PHOTO
    }
}
