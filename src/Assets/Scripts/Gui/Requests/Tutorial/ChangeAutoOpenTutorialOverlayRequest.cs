/*
 * A tutorial overlay request carrying one auto-open flag, fixed at construction, for the tutorial
 * processor's overload of this type.
 */
using UnityEngine;

public class ChangeAutoOpenTutorialOverlayRequest : TutorialOverlayRequest
{
  public ChangeAutoOpenTutorialOverlayRequest(bool zAutoOpen)
  {
    AutoOpen = zAutoOpen;
  }

  public bool AutoOpen { get; private set; }

  public override void PerformProcessorHandshake(TutorialOverlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
