/// <summary>
/// Carries an eUgcChallengeType, fixed at construction, to the UGC processor. Only its type
/// separates it from the other requests that carry a challenge type.
/// </summary>
public class UGCCreateChallengeAreaChangeChallengeRequest : UGCRequest
{
  public UGCCreateChallengeAreaChangeChallengeRequest(eUgcChallengeType zChallengeType)
  {
    ChallengeType = zChallengeType;
  }

  public eUgcChallengeType ChallengeType { get; private set; }

  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
