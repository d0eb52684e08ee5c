/// <summary>
/// Carries an eUgcCreationGenesis value, fixed at construction, to the UGC processor through the
/// handshake's overload for this type.
/// </summary>
public class UGCDrawingChallengesWarningContinueRequest : UGCRequest
{
  public UGCDrawingChallengesWarningContinueRequest(eUgcCreationGenesis zGenesis)
  {
    Genesis = zGenesis;
  }

  public eUgcCreationGenesis Genesis { get; private set; }
  
  //----------------------------------------------------
  public override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
