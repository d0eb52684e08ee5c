/*
 * A tutorial overlay request carrying one visual mode, set at construction and delivered to the
 * tutorial processor's overload for this class.
 */
using UnityEngine;

public class ChangeModeTutorialOverlayRequest : TutorialOverlayRequest
{
    public ChangeModeTutorialOverlayRequest(eTutorialVisualMode zMode)
    {
        Mode = zMode;
    }

    public eTutorialVisualMode Mode { get; private set; }

    public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
