/*
 * A framerate display request carrying one float to show. A sealed handshake delivers it to the
 * framerate display processor's overload for this type.
 */
using UnityEngine;

public class UpdateFramerateDisplayValueRequest : FramerateDisplayOverlayRequest
{
    public UpdateFramerateDisplayValueRequest( float zFramerateToShow )
    {
        FramerateToShow = zFramerateToShow;
    }
    public float FramerateToShow { get; private set; }

    public sealed override void PerformProcessorHandshake( FramerateDisplayOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
}
