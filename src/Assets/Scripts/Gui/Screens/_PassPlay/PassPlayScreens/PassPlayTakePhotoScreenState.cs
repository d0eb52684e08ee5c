/*
 * Serialized state of the pass play take photo screen, holding the current flow state. The flow
 * state is copied from the initial configuration and afterwards changes only through the explicit
 * IWritablePassPlayTakePhotoScreenState setter.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class PassPlayTakePhotoScreenState : TransitioningGuiScreenState, IWritablePassPlayTakePhotoScreenState
{
    [JsonProperty]
    private ePassPlayTakePhotoScreenFlowState flowState;


    /// <summary>
    /// A null zConfig throws NullReferenceException when FlowState is read.
    /// </summary>
    public PassPlayTakePhotoScreenState( PassPlayTakePhotoScreenInitialConfiguration zConfig )
        : base( eGuiScreenType.PASS_PLAY_TAKE_PHOTO )
    {
        this.flowState = zConfig.FlowState;
    }

    public PassPlayTakePhotoScreenState() : base( eGuiScreenType.PASS_PLAY_TAKE_PHOTO ) 
    {
    }


    ePassPlayTakePhotoScreenFlowState IWritablePassPlayTakePhotoScreenState.FlowState
    {
        set
        {
            flowState = value;
        }

        get
        {
            return flowState;
        }
    }


    public ePassPlayTakePhotoScreenFlowState FlowState
    {
        get
        {
            return flowState;
        }
    }
}
