/// <summary>
/// Carries a rejoining player's name, card id and portrait id, all fixed at construction, to a
/// PartyGamePlayerDetailsRequestProcessor. The sealed handshake passes this so that the processor's
/// ProcessRequest overload for this type is chosen.
/// </summary>
public class PartyGamePlayerRejoinDetailsUpdateRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGamePlayerRejoinDetailsUpdateRequest(string zPlayerName, string zCardId, string zPortraitId)
  {
    PlayerName = zPlayerName;
    CardId = zCardId;
    PortraitId = zPortraitId;
  }

  public string PlayerName { get; private set; }
  public string PortraitId { get; private set; }
  public string CardId { get; private set; }

  // p--------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
