/*
 * A GUI request with no data. The GUI processor picks its handler from this type alone.
 */
using UnityEngine;

public class GUIDebugServerSetupMenuRequest : GUIRequest
{
	
	
	public GUIDebugServerSetupMenuRequest()
	{
	}

    public override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }	
	
	
}
