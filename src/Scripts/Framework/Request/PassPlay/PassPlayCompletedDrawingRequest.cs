/// <summary>
/// Carries a UGC id, fixed at construction, to the pass-play processor's ProcessRequest overload
/// for this type.
/// </summary>
public class PassPlayCompletedDrawingRequest : PassPlayRequest
{
  public PassPlayCompletedDrawingRequest(string zUgcId)
  {
    UgcId = zUgcId;
  }

  public string UgcId { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
