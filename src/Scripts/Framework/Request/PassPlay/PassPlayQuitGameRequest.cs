/// <summary>
/// Carries no data. The handshake routes it to the pass-play processor's overload for this type.
/// </summary>
public class PassPlayQuitGameRequest : PassPlayRequest
{
  public PassPlayQuitGameRequest()
  {
  }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
