/// <summary>
/// Carries a target game flow state to a PassPlayRequestProcessor. The handshake passes this so
/// that the processor's overload for this type runs.
/// </summary>
public class PassPlayChangeFlowStateRequest : PassPlayRequest
{
  public PassPlayChangeFlowStateRequest(PassPlayState.eGameFlowState zFlowState)
  {
    FlowState = zFlowState;
  }

  public PassPlayState.eGameFlowState FlowState { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
