/// <summary>
/// Carries a PassPlayState pause state, fixed at construction, to the pass-play processor through
/// the handshake's overload for this exact type.
/// </summary>
public class PassPlaySetPauseStateRequest : PassPlayRequest
{
  public PassPlaySetPauseStateRequest(PassPlayState.ePauseState zPauseState)
  {
    PauseState = zPauseState;
  }

  public PassPlayState.ePauseState PauseState { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
