/// <summary>
/// Carries a float drawing timer value, fixed at construction, to the pass-play processor's
/// ProcessRequest overload for this type.
/// </summary>
public class PassPlayUpdateDrawingTimerRequest : PassPlayRequest
{
  public PassPlayUpdateDrawingTimerRequest(float zDrawingTimer)
  {
    DrawingTimer = zDrawingTimer;
  }

  public float DrawingTimer { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
