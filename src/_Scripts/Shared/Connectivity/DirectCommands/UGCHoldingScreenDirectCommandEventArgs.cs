/// <summary>
/// Direct command for a UGC holding screen. It carries text to show, another player's index and the
/// portrait photo controls flag, all fixed at construction, and dispatches to the input handler's
/// overload for this type.
/// </summary>
public class UGCHoldingScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    public UGCHoldingScreenDirectCommandEventArgs(string zHoldingScreenText, int zOtherPlayerIndex, bool zShowPortraitPhotoControls)
    {
        HoldingScreenText = zHoldingScreenText;
        OtherPlayerIndex = zOtherPlayerIndex;
        ShowPortraitPhotoControls = zShowPortraitPhotoControls;
    }

    public string HoldingScreenText { get; private set; }
    public int OtherPlayerIndex { get; private set; }
    public bool ShowPortraitPhotoControls { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
