/*
 * The base for GUI requests. It seals the system handshake and leaves the GUI processor handshake
 * abstract.
 */
using UnityEngine;

public abstract class GUIRequest : Request
{
    public sealed override void PerformProcessorHandshake( RequestProcessorSystem zSystem )
    {
        zSystem.ProcessRequest( this );
    }
    public abstract void PerformProcessorHandshake( GUIRequestProcessor zProcessor);


}
