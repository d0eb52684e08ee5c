/// <summary>
/// Carries an eUgcChallengeType to the UGC processor. The setter is public, so the value may change
/// after construction and before processing.
/// </summary>
public class UGCDeleteWiPRequest : UGCRequest
{  
  public UGCDeleteWiPRequest(eUgcChallengeType zChallengeType)  
  {
    ChallengeType = zChallengeType;    
  }
  
  public eUgcChallengeType ChallengeType { get; set; }  

  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)  
  {
    zProcessor.ProcessRequest(this); 
  }
}
