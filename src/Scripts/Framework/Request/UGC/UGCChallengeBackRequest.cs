/// <summary>
/// Carries no data. The sealed handshake routes it to the UGC processor's matching overload.
/// </summary>
public class UGCChallengeBackRequest : UGCRequest
{
  public UGCChallengeBackRequest()
  {
  }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
