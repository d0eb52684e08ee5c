/// <summary>
/// Carries a player id and that player's answer text, both fixed at construction, to the
/// player-details processor. The sealed handshake selects the processor's overload for this type.
/// </summary>
public class PartyGameUpdatePlayerTextEntryRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameUpdatePlayerTextEntryRequest(int zPlayerId, string zAnswerText)
  {
    PlayerId = zPlayerId;
    AnswerText = zAnswerText;
  }

  public int PlayerId { get; private set; }
  public string AnswerText { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
