/*
 * An overlay request naming one option action from eType. Its sealed handshake passes it to the
 * overlay processor, and a second overload passes it straight to an
 * OptionsOverlayRequestProcessor.
 */
using System;
using UnityEngine;


public class OptionsOverlayRequest : GuiOverlayRequest
{
    public enum eType
    {
        NONE,
        DO_SOMETHING,
        GO_FULL_SCREEN,
        GO_TOP_BAR_ONLY
    }

    public OptionsOverlayRequest( eType zType )
    {
        Type = zType;
    }

    public eType Type { get; private set; }

    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }

    public void PerformProcessorHandshake( OptionsOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
}
