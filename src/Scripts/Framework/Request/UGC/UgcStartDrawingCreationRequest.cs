/// <summary>
/// Carries a creation genesis and a challenge id to the UGC processor. The genesis is fixed at
/// construction, but ChallengeId has a public setter and may change afterwards.
/// </summary>
public class UgcStartDrawingCreationRequest : UGCRequest
{
  public UgcStartDrawingCreationRequest(eUgcCreationGenesis zGenesis, string zChallengeId)
  {
    Genesis = zGenesis;
    ChallengeId = zChallengeId;
  }

  public eUgcCreationGenesis Genesis { get; private set; }
  public string ChallengeId { get; set;}
  
  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
