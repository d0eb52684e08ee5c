/// <summary>
/// Carries no data. The handshake routes it to the pass-play processor's overload for this type.
/// </summary>
public class PassPlayStopDrawingRequest : PassPlayRequest
{
  public PassPlayStopDrawingRequest()
  {
  }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
