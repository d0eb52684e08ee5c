/*
 * A GUI request carrying one identifier string, set at construction and delivered to the GUI
 * processor through its overload for this type.
 */
using UnityEngine;

public class ClearGuiBlockingAsyncProcessRequest : GUIRequest
{
    public ClearGuiBlockingAsyncProcessRequest(string zIdentifier)
    {
        Identifier = zIdentifier;
    }

    public string Identifier { get; private set; }

    public override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
