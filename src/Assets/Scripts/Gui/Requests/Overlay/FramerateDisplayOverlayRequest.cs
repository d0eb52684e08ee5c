/*
 * Seals the overlay handshake so the request is passed as a framerate display request. Subclasses
 * implement that processor's handshake.
 */
using UnityEngine;


public abstract class FramerateDisplayOverlayRequest : GuiOverlayRequest
{
    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(FramerateDisplayOverlayRequestProcessor zProcessor);


}
