/*
 * A tutorial overlay request carrying one tutorial type, fixed in the constructor and dispatched
 * to the tutorial processor's overload for this type.
 */
using UnityEngine;

public class ChangeTutorialTypeOverlayRequest : TutorialOverlayRequest
{
    public ChangeTutorialTypeOverlayRequest(eTutorialType zTutorialType)
    {
        TutorialType = zTutorialType;
    }

    public eTutorialType TutorialType { get; private set; }

    public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
