/// <summary>
/// Carries a UGC creation id, fixed at construction, to a UGCRequestProcessor. The sealed handshake
/// selects the overload for this type.
/// </summary>
public class RecordUgcCreationUsedInPartyGameRequest : UGCRequest
{
  public RecordUgcCreationUsedInPartyGameRequest(string zUgcCreationId)
  {
    UgcCreationId = zUgcCreationId;
  }

  public string UgcCreationId { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
