/// <summary>
/// Carries a UGC creation id, set once at construction, to a
/// PartyGamePlayerDetailsRequestProcessor. The sealed handshake selects that processor's
/// ProcessRequest overload for this type.
/// </summary>
public class PartyGameSetProfileUgcAttachmentRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameSetProfileUgcAttachmentRequest(string zUgcCreationId)
  {
    UgcCreationId = zUgcCreationId;
  }

  public string UgcCreationId { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
