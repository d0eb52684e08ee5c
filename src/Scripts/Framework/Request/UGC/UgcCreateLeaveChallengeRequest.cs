/// <summary>
/// Carries no data. The handshake routes it to the UGC processor.
/// </summary>
public class UgcCreateLeaveChallengeRequest : UGCRequest
{
  public UgcCreateLeaveChallengeRequest()
  {
  }

  public override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
