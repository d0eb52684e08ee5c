/// <summary>
/// Carries no data. The handshake only selects the pass-play processor's overload for this type.
/// </summary>
public class PassPlayStartDrawingRequest : PassPlayRequest
{
  public PassPlayStartDrawingRequest()
  {
  }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
