/// <summary>
/// Passes the IP carried by a set-IP request on to the manual IP entry screen.
/// </summary>
public class ManualIpEntryScreenRequestProcessor : RequestProcessor
{
    public ManualIpEntryScreenRequestProcessor()
    {
    }
    public void ProcessRequest(ManualIpEntryScreenSetIpRequest zR)
    {
        SystemInterface.GuiController.Screens.ManualIpEntryScreenController.SetIp(zR.Ip);
    }
}
