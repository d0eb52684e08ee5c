/*
 * A GUI request with no data, dispatched by its type to the GUI processor.
 */
using UnityEngine;

public class GUIFindGameRequest : GUIRequest
{
    public GUIFindGameRequest()
    {
    }

    public override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
}
