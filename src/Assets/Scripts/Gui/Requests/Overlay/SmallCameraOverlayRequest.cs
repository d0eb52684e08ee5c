/*
 * An overlay request whose eType has NONE as its only value. It can be handed to the overlay
 * processor or directly to a SmallCameraOverlayRequestProcessor.
 */
using System;
using UnityEngine;


public class SmallCameraOverlayRequest : GuiOverlayRequest
{
    public enum eType
    {
        NONE
    }

    public SmallCameraOverlayRequest( eType zType )
    {
        Type = zType;
    }

    public eType Type { get; private set; }

    public sealed override void PerformProcessorHandshake(GuiOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

    public void PerformProcessorHandshake(SmallCameraOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
