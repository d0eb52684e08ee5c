/*
 * A GUI request carrying one name string, set once in the constructor, for the GUI processor's
 * overload of this type.
 */
using UnityEngine;

public class GUINameInputUpdateRequest : GUIRequest
{
    public GUINameInputUpdateRequest( string zName )
    {
        Name = zName;
    }

    public string Name { get; private set; }

    public override void PerformProcessorHandshake( GUIRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
