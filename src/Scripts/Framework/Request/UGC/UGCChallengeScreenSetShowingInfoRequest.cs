/// <summary>
/// Carries one show-info flag, fixed at construction, to the UGC processor's ProcessRequest
/// overload for this type.
/// </summary>
public class UGCChallengeScreenSetShowingInfoRequest : UGCRequest
{
  public UGCChallengeScreenSetShowingInfoRequest(bool zShowInfo)
  {
    ShowInfo = zShowInfo;
  }

  public bool ShowInfo { get; private set; }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
