/// <summary>
/// Chat log overlay state: its view state and whether the return-to-game warning is shown.
/// </summary>
public interface IWritableChatLogOverlayState
{
    ChatLogOverlayState.eViewState ViewState
    {
        get;
        set;
    }


    bool ShowReturnToGameWarning
    {
        get;
        set;
    }
}
