/// <summary>
/// Holds the current mode of the profile portrait photo screen.
/// </summary>
public interface IWritableProfilePortraitPhotoScreenState
{
    ProfilePortraitPhotoScreenState.eMode Mode { get; set; }
}
