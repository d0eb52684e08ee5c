using Newtonsoft.Json;

/// <summary>
/// State object for the quick draw holding screen
/// </summary>
[JsonObject( MemberSerialization.OptIn )]
public class QuickDrawHoldingScreenState : TransitioningGuiScreenState
{
    [JsonProperty]
    private bool showToGo;


    public QuickDrawHoldingScreenState( QuickDrawHoldingScreenInitialConfiguration zConfig )
        : base( eGuiScreenType.QUICK_DRAW_HOLDING )
    {
        // A null configuration is accepted and means no "to go" counter.
        this.showToGo = zConfig != null && zConfig.ShowToGo;
    }

    /// <summary>
    /// Show the message along with a "to go" counter.
    /// </summary>
    public bool ShowToGo
    {
        get
        {
            return showToGo;
        }
    }
}
