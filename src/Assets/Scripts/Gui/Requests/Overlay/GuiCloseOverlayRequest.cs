/*
 * An overlay request naming one overlay type. A sealed handshake delivers it to the overlay
 * processor's overload for this class.
 */
using UnityEngine;

public class GuiCloseOverlayRequest : GuiOverlayRequest
{
    public GuiCloseOverlayRequest( eGuiOverlayType zOverlayType )
    {
        OverlayType = zOverlayType;
    }

    public eGuiOverlayType OverlayType { get; private set; }

    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
