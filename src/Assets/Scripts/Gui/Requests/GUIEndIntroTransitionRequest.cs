/*
 * A screen request with no data, dispatched by type to the screen processor's overload.
 */
using UnityEngine;

public class GUIEndIntroTransitionRequest : GuiScreenRequest
{
    public GUIEndIntroTransitionRequest ()
    {
    }

    public override void PerformProcessorHandshake( GuiScreenRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
