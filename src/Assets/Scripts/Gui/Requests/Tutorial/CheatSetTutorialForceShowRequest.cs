/*
 * A tutorial overlay request carrying one force-show flag, fixed at construction and handed to the
 * tutorial processor's overload for this type.
 */
using UnityEngine;

public class CheatSetTutorialForceShowRequest : TutorialOverlayRequest
{
    public CheatSetTutorialForceShowRequest( bool zForceShow) 
    {
        ForceShow = zForceShow;
    }

    public bool ForceShow { get; private set; }

    public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor) 
    {
        zProcessor.ProcessRequest( this );
    }


}
