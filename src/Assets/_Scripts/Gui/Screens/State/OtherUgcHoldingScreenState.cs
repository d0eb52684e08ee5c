/*
 * Serialized state of OtherUgcHoldingScreen, holding one message string. The message is set at
 * construction and afterwards replaced only through the explicit
 * IWritableOtherUgcHoldingScreenState setter.
 */
using Newtonsoft.Json;

/// <summary>
/// State of OtherUgcHoldingScreen.
/// </summary>
[JsonObject( MemberSerialization.OptIn )]
public class OtherUgcHoldingScreenState : TransitioningGuiScreenState, IWritableOtherUgcHoldingScreenState
{
    [JsonProperty]
    private string message;


    /// <summary>
    /// The message is stored as given, and a null message stays null.
    /// </summary>
    public OtherUgcHoldingScreenState( string zMessage )
        : base( eGuiScreenType.OTHER_UGC_HOLDING )
    {
        message = zMessage;
    }

    public string Message
    {
        get
        {
            return message;
        }
    }

    string IWritableOtherUgcHoldingScreenState.Message
    {
        set
        {
            message = value;
        }
        get
        {
            return message;
        }
    }
}
