/// <summary>
/// Direct command carrying only the portrait photo controls flag, dispatched to the input handler's
/// overload for this type.
/// </summary>
public class LookAtTVHoldingScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    public LookAtTVHoldingScreenDirectCommandEventArgs(bool zShowPortraitPhotoControls)
    {
        ShowPortraitPhotoControls = zShowPortraitPhotoControls;
    }

    public bool ShowPortraitPhotoControls { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
