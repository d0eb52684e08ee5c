/*
 * An overlay request naming one slide action from eType. Besides the sealed overlay handshake, it
 * offers a second overload that hands it directly to an IntroSlidesOverlayRequestProcessor.
 */
using System;
using UnityEngine;



public class IntroSlidesOverlayRequest : GuiOverlayRequest
{
    public enum eType
    {
        NEXT,
        PREVIOUS,
        CLOSE
    }

    public IntroSlidesOverlayRequest( eType zType )
    {
        Type = zType;
    }

    public eType Type { get; private set; }

    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest(this);
    }

    public void PerformProcessorHandshake(IntroSlidesOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
