/// <summary>
/// Direct command for the quick-draw holding screen. It carries the portrait photo controls flag,
/// an image GUID, a heading, instruction text and a player name, and dispatches to the handler's
/// overload for this type.
/// </summary>
public class QuickDrawHoldingScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    /// <summary>
    /// Arguments are stored unchecked in the order given; a caller must keep heading before
    /// instruction text, because both are strings.
    /// </summary>
    public QuickDrawHoldingScreenDirectCommandEventArgs(bool zShowPortriatPhotoControls, 
                                                        string zImageGUID,
                                                        string zHeading,
                                                        string zInstructionText,
                                                        string zPlayerName)
    {
        ShowPortraitPhotoControls = zShowPortriatPhotoControls;
        ImageGUID = zImageGUID;
        Heading = zHeading;
        // The instruction text is exposed as Description, not under its parameter name.
        Description = zInstructionText;
        PlayerName = zPlayerName;
    }

    public bool ShowPortraitPhotoControls { get; private set; }
    public string ImageGUID { get; private set; }
    public string Heading { get; private set; }
    public string Description { get; private set; }
    public string PlayerName { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
