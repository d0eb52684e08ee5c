/*
 * Carries the ePassPlayPassScreenState that the pass play pass screen opens with. It offers one
 * shared preset per mode, so callers can pass, for example, DrawFinish instead of building a new
 * object. PassPlayPassScreenState copies State in its constructor.
 */
using Newtonsoft.Json;


[JsonObject( MemberSerialization.OptIn )]
public class PassPlayPassScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private ePassPlayPassScreenState state;


    public PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState zState )
    {
        state = zState;
    }


    /// <summary>
    /// This constructor leaves state at the enum's zero value.
    /// </summary>
    public PassPlayPassScreenInitialConfiguration() { }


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


    /// <summary>
    /// Each preset wraps one enum member. State has no setter, so a preset's mode stays as
    /// constructed and the same instance can be handed to any number of screen pushes.
    /// </summary>
    public static PassPlayPassScreenInitialConfiguration StartGame = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.START_GAME );

    public static PassPlayPassScreenInitialConfiguration FirstDraw = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.FIRST_DRAW );

    public static PassPlayPassScreenInitialConfiguration DrawFinish = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.DRAW_FINISH );

    public static PassPlayPassScreenInitialConfiguration TwoPass = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.TWO_PASS );

    public static PassPlayPassScreenInitialConfiguration ShowDrawing = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.SHOW_DRAWING );

    public static PassPlayPassScreenInitialConfiguration TimedPass = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.TIMED_PASS );

    public static PassPlayPassScreenInitialConfiguration TimedStartDrawing = new PassPlayPassScreenInitialConfiguration( ePassPlayPassScreenState.TIMED_START_DRAWING );
}
