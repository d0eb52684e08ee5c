/*
 * An overlay request pairing an overlay type with a transition type, both fixed at construction. A
 * sealed handshake delivers it to the overlay processor's overload for this class.
 */
using UnityEngine;

public class MarkGuiOverlayTransitionCompleteRequest : GuiOverlayRequest
{
    public MarkGuiOverlayTransitionCompleteRequest (eGuiOverlayType zOverlayType, eTransitionType zTransitionType )
    {
        OverlayType = zOverlayType;
        TransitionType = zTransitionType;
    }

    public eGuiOverlayType OverlayType { get; private set; }
    public eTransitionType TransitionType { get; private set; }

    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
