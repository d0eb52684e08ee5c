/*
 * Carries the starting ePassPlayTakePhotoScreenFlowState for the pass play take photo screen. It
 * has a single shared preset, which starts in SHOWING_FEED.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class PassPlayTakePhotoScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private ePassPlayTakePhotoScreenFlowState flowState;


    /// <summary>
    /// This constructor leaves flowState at the enum's zero value.
    /// </summary>
    public PassPlayTakePhotoScreenInitialConfiguration() { }


    public PassPlayTakePhotoScreenInitialConfiguration( ePassPlayTakePhotoScreenFlowState zFlowState )
    {
        flowState = zFlowState;
    }


    public ePassPlayTakePhotoScreenFlowState FlowState
    {
        get { return flowState; }
    }


    public static PassPlayTakePhotoScreenInitialConfiguration PassPlayPhoto = new PassPlayTakePhotoScreenInitialConfiguration( ePassPlayTakePhotoScreenFlowState.SHOWING_FEED );
}
