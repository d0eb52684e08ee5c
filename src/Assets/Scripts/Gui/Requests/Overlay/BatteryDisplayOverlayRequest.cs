/*
 * A base for overlay requests. It seals the overlay handshake and leaves the battery display
 * processor handshake to subclasses.
 */
using UnityEngine;


public abstract class BatteryDisplayOverlayRequest : GuiOverlayRequest
{
    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(BatteryDisplayOverlayRequestProcessor zProcessor);


}
