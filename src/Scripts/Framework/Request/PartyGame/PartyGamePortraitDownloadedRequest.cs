/// <summary>
/// Carries no data. Its sealed handshake only selects the player-details processor's ProcessRequest
/// overload for this type.
/// </summary>
public class PartyGamePortraitDownloadedRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGamePortraitDownloadedRequest()
  {
  }

  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
