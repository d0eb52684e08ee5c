/// <summary>
/// Carries a player id and a new name, both fixed at construction, to the player-details processor.
/// The sealed handshake selects the processor's overload for this type.
/// </summary>
public class PartyGameUpdatePlayerNameRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameUpdatePlayerNameRequest(int zPlayerId, string zPlayerName)
  {
    PlayerId = zPlayerId;
    PlayerName = zPlayerName;
  }

  public int PlayerId { get; private set; }
  public string PlayerName { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
