/*
 * Seals the GUI handshake so the request is passed as a manual IP entry request. Subclasses
 * implement that screen processor's handshake.
 */
using UnityEngine;


public abstract class ManualIpEntryScreenRequest : GUIRequest
{
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest( this );
    }
    public abstract void PerformProcessorHandshake(ManualIpEntryScreenRequestProcessor zProcessor);

}
