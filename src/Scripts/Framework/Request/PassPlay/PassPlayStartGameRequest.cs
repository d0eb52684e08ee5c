/// <summary>
/// Carries a challenge id just like PassPlaySetChallengeIdRequest, but because it is a separate
/// type, the handshake reaches a separate processor overload.
/// </summary>
public class PassPlayStartGameRequest : PassPlayRequest
{
  public PassPlayStartGameRequest(string zChallengeId)
  {
    ChallengeId = zChallengeId;
  }

  public string ChallengeId { get; private set; }
  
  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
