using Newtonsoft.Json;


/// <summary>
/// Serialized state of the pass play pass screen.  What we are showing on screen.  Includes the mode we are in as well
/// as any strings that may be passed through the screen.
/// </summary>
[JsonObject( MemberSerialization.OptIn)]
public class PassPlayPassScreenState : TransitioningGuiScreenState, IWritablePassPlayPassScreenState
{
    [JsonProperty]
    private ePassPlayPassScreenState state;


    /// <summary>
    /// Copies the starting state from the configuration, which must not be null. Later changes go
    /// only through the writable interface.
    /// </summary>
    public PassPlayPassScreenState( PassPlayPassScreenInitialConfiguration zConfig )
        : base( eGuiScreenType.PASS_PLAY_PASS )
    {
        state = zConfig.State;
    }


    /// <summary>
    /// Leaves state at the enum's default value until JSON fills the field.
    /// </summary>
    public PassPlayPassScreenState() : base( eGuiScreenType.PASS_PLAY_PASS ) { }


    /// <summary>
    /// The messaging and state of the pass play pass screen.  ( First draw, draw done, two pass color, etc)
    /// </summary>
    public ePassPlayPassScreenState State
    {
        get
        {
            return state;
        }
    }


    ePassPlayPassScreenState IWritablePassPlayPassScreenState.State
    {
        set
        {
            state = value;
        }

        get
        {
            return state;
        }
    }
}
