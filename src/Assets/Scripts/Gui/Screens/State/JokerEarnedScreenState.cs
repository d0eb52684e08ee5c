/*
 * Serialized state of the joker earned screen, holding the previous and current joker counts
 * copied from JokerEarnedScreenInitialConfiguration. The private setters stop outside code from
 * changing them after construction.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class JokerEarnedScreenState : TransitioningGuiScreenState
{
    [JsonProperty]
    private int previousJokerCount;

    [JsonProperty]
    private int currentJokerCount;

    public JokerEarnedScreenState( JokerEarnedScreenInitialConfiguration zConfig ) : base( eGuiScreenType.JOKER_EARNED )
    {
        PreviousJokerCount = zConfig.PrevJokerNum;
        CurrentJokerCount = zConfig.CurJokerNum;
    }

    /// <summary>
    /// This parameterless form leaves both counts at 0.
    /// </summary>
    public JokerEarnedScreenState() : base( eGuiScreenType.JOKER_EARNED ) { }


    public int PreviousJokerCount
    {
        get
        {
            return previousJokerCount;
        }

        private set
        {
            previousJokerCount = value;
        }
    }

    public int CurrentJokerCount
    {
        get
        {
            return currentJokerCount;
        }

        private set
        {
            currentJokerCount = value;
        }
    }
}
