/// <summary>
/// Carries a PassPlayState drawing timer state, fixed at construction, to the pass-play processor
/// through the handshake's overload for this exact type.
/// </summary>
public class PassPlaySetDrawingTimerRequest : PassPlayRequest
{
  public PassPlaySetDrawingTimerRequest(PassPlayState.eDrawingTimerState zTimerState)
  {
    TimerState = zTimerState;
  }

  public PassPlayState.eDrawingTimerState TimerState { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
