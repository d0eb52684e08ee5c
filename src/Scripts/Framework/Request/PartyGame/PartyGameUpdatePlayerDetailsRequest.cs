/// <summary>
/// The sealed handshake hands every subclass to the party-game processor as this one type.
/// Subclasses implement the abstract overload, which reaches the player-details processor by their
/// exact type.
/// </summary>
public abstract class PartyGameUpdatePlayerDetailsRequest : PartyGameRequest
{
  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(PartyGameRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }

  //----------------------------------------------------
  public abstract void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor);
}
