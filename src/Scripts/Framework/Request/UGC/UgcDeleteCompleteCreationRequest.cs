/// <summary>
/// Carries a UGC id, fixed at construction, to the UGC processor's ProcessRequest overload for this
/// type.
/// </summary>
public class UgcDeleteCompleteCreationRequest : UGCRequest
{
  public UgcDeleteCompleteCreationRequest(string zUGCId)
  {
    UGCId = zUGCId;
  }

  public string UGCId { get; private set; }

  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
