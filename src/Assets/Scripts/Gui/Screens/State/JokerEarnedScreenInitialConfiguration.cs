/*
 * Carries the joker counts before and after an award into the joker earned screen.
 * JokerEarnedScreenState copies them when it is constructed.
 */
using Newtonsoft.Json;


[JsonObject( MemberSerialization.OptIn )]
public class JokerEarnedScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private int prevJokerNum;

    [JsonProperty]
    private int curJokerNum;
    

    /// <summary>
    /// The values are stored as given. Nothing checks that zCur is larger than zPrev or that either
    /// one is non-negative.
    /// </summary>
    public JokerEarnedScreenInitialConfiguration( int zPrev, int zCur )
    {
        PrevJokerNum = zPrev;
        CurJokerNum = zCur;
    }


    public int PrevJokerNum
    {
        get
        {
            return prevJokerNum;
        }

        private set
        {
            prevJokerNum = value;
        }
    }


    public int CurJokerNum
    {
        get
        {
            return curJokerNum;
        }

        private set
        {
            curJokerNum = value;
        }
    }
}
