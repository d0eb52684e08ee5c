/*
 * A manual IP entry request carrying one IP string, delivered to the screen processor's overload
 * for this type.
 */
using UnityEngine;

public class ManualIpEntryScreenSetIpRequest : ManualIpEntryScreenRequest
{
    public ManualIpEntryScreenSetIpRequest(string zIp)
    {
        Ip = zIp;
    }

    public string Ip { get; private set; }

    public override void PerformProcessorHandshake( ManualIpEntryScreenRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
