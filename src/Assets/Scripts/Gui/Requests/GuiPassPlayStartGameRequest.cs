/*
 * A GUI request with no payload. Its type alone selects the GUI processor's handler.
 */
using UnityEngine;

public class GuiPassPlayStartGameRequest : GUIRequest
{
    public GuiPassPlayStartGameRequest()
    {
    }

    public override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }

}
