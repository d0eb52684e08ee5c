/// <summary>
/// Direct command for a blank holding screen. It carries the portrait photo controls flag and
/// dispatches to the handler's overload for this type.
/// </summary>
public class BlankHoldingScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    public BlankHoldingScreenDirectCommandEventArgs(bool zShowPortraitPhotoControls)
    {
        ShowPortraitPhotoControls = zShowPortraitPhotoControls;
    }

    public bool ShowPortraitPhotoControls { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
