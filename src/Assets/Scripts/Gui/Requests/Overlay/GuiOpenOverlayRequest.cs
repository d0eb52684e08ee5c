/*
 * An overlay request with an overlay type and an optional configuration that defaults to null. It
 * is dispatched through a sealed handshake to its own overlay processor overload.
 */
using UnityEngine;

public class GuiOpenOverlayRequest : GuiOverlayRequest
{
    public GuiOpenOverlayRequest( eGuiOverlayType zOverlayType, GuiOverlayInitialConfiguration zInitialConfig = null )
    {
        OverlayType = zOverlayType;
        InitialConfiguration = zInitialConfig;
    }

    public eGuiOverlayType OverlayType { get; private set; }
    public GuiOverlayInitialConfiguration InitialConfiguration { get; private set; }

    public sealed override void PerformProcessorHandshake( GuiOverlayRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
