/// <summary>
/// Carries a drawing timer duration to the pass-play processor. Its setter is public, so the value
/// can change after construction and before processing.
/// </summary>
public class PassPlaySetDrawingTimerDurationRequest : PassPlayRequest
{
  public PassPlaySetDrawingTimerDurationRequest(float zDrawingTimerDuration)
  {
    DrawingTimerDuration = zDrawingTimerDuration;
  }

  public float DrawingTimerDuration { get; set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
