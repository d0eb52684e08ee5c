public class UGCHoldingScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    public UGCHoldingScreenDirectCommandEventArgs(string zHoldingTextScreen, int zOtherPlayerIndex, bool zShowPortraitPhotoControls)
    {
        HoldingScreenText = zHoldingTextScreen;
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
