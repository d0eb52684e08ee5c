/// <summary>
/// Carries a player id and that player's remaining joker count, both fixed at construction, to the
/// player-details processor. The sealed handshake hands this to the processor's ProcessRequest
/// overload for this type.
/// </summary>
public class PartyGameUpdateJokersRemainingRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameUpdateJokersRemainingRequest(int zPlayerId, int zJokersRemaining)
  {
    PlayerId = zPlayerId;
    JokersRemaining = zJokersRemaining;
  }

  public int PlayerId { get; private set; }
  public int JokersRemaining { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
  //----------------------------------------------------
}
