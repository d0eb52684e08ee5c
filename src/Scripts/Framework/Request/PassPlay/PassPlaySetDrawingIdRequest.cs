/// <summary>
/// Carries a drawing id string, fixed at construction, to the pass-play processor's ProcessRequest
/// overload for this type.
/// </summary>
public class PassPlaySetDrawingIdRequest : PassPlayRequest
{
  public PassPlaySetDrawingIdRequest(string zDrawingId)
  {
    DrawingId = zDrawingId;
  }

  public string DrawingId { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
