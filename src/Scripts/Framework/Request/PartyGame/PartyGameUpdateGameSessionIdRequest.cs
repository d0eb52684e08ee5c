/// <summary>
/// Carries a session id, fixed at construction, to the player-details processor. The sealed
/// handshake passes this so that the processor's overload for this exact type is picked.
/// </summary>
public class PartyGameUpdateGameSessionIdRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameUpdateGameSessionIdRequest(string zSessionId)
  {
    SessionId = zSessionId;
  }

  public string SessionId { get; private set; }

  // p--------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
  // p--------------------------------------------------
}
