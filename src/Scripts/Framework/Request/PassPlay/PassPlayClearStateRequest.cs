/// <summary>
/// Carries no data. The handshake alone selects the pass-play processor's ProcessRequest overload
/// for this type.
/// </summary>
public class PassPlayClearStateRequest : PassPlayRequest
{
  public PassPlayClearStateRequest()
  {
  }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
