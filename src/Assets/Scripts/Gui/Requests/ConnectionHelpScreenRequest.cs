/*
 * A third dispatch stage under GUIRequest. The GUI handshake is sealed, and subclasses implement
 * the help-screen processor handshake.
 */
using UnityEngine;

public abstract class ConnectionHelpScreenRequest : GUIRequest
{
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest( this );
    }
    public abstract void PerformProcessorHandshake(ConnectionHelpScreenRequestProcessor zProcessor);
}
