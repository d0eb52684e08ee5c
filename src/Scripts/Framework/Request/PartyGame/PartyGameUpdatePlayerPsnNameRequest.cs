/// <summary>
/// Carries a player id and the player's PSN name, both fixed at construction, to the player-details
/// processor. The sealed handshake picks the processor's overload for this type.
/// </summary>
public class PartyGameUpdatePlayerPsnNameRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameUpdatePlayerPsnNameRequest(int zPlayerId, string zPlayerPsnName)
  {
    PlayerId = zPlayerId;
    PlayerPsnName = zPlayerPsnName;
  }

  public int PlayerId { get; private set; }
  public string PlayerPsnName { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
