/*
 * A GUI request with no data, dispatched by type to the GUI processor.
 */
using UnityEngine;

public class GuiBackRequest : GUIRequest
{
    public GuiBackRequest()
    {
    }

    public override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
}
