/// <summary>
/// Seals the generic handshake to pass itself to HandleEvent, leaving subclasses the profile-photo
/// handler handshake.
/// </summary>
public abstract class ProfilePortraitPhotoScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(ProfilePortraitPhotoScreenInputHandler zHandler);
}
