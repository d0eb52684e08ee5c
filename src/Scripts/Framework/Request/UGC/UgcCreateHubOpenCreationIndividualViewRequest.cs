/// <summary>
/// Carries a creation id, fixed at construction, to the UGC processor. The sealed handshake selects
/// the overload for this type.
/// </summary>
public class UgcCreateHubOpenCreationIndividualViewRequest : UGCRequest
{
  public UgcCreateHubOpenCreationIndividualViewRequest(string zCreationId)
  {
    CreationId = zCreationId;
  }

  public string CreationId { get; private set; }

  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
