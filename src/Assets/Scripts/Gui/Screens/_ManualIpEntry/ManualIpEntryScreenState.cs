/*
 * Serialized state of the manual IP entry screen, holding the entered IP text. It starts from the
 * string passed to the constructor and afterwards changes only through the explicit
 * IWritableManualIpEntryScreenState.Ip setter.
 */
using Newtonsoft.Json;


[JsonObject( MemberSerialization.OptIn )]
public class ManualIpEntryScreenState : TransitioningGuiScreenState, IWritableManualIpEntryScreenState
{
    [JsonProperty]
    private string ip;


    public ManualIpEntryScreenState( string zCurrentIp )
        : base( eGuiScreenType.MANUAL_IP_ENTRY )
    {
        ip = zCurrentIp;
    }


    public string Ip
    {
        get
        {
            return ip;
        }
    }


    string IWritableManualIpEntryScreenState.Ip
    {
        set
        {
            ip = value;
        }

        get
        {
            return ip;
        }
    }
}
