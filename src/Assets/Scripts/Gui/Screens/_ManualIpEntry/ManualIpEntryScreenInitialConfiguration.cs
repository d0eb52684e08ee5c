/*
 * Carries the IP string that the manual IP entry screen starts with. The value is stored as given,
 * including null.
 */
using Newtonsoft.Json;


[JsonObject( MemberSerialization.OptIn )]
public class ManualIpEntryScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private string currentIp;


    public ManualIpEntryScreenInitialConfiguration( string zCurrentIp )
    {
        currentIp = zCurrentIp;
    }


    public string CurrentIp
    {
        get
        {
            return currentIp;
        }
    }
}
