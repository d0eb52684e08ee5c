/*
 * Seals the GUI handshake so the request is passed as an overlay request. Subclasses implement the
 * overlay processor handshake.
 */
using UnityEngine;


public abstract class GuiOverlayRequest : GUIRequest
{
    public sealed override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
    public abstract void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor );

}
