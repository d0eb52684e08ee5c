/// <summary>
/// Carries no data. Its handshake only routes it to the pass-play processor's matching overload.
/// </summary>
public class PassPlayFinishedUsingStateRequest : PassPlayRequest
{
  public PassPlayFinishedUsingStateRequest()
  {
  }
  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
