/// <summary>
/// Carries a PassPlayState drawing state value, fixed at construction, to the pass-play processor
/// through the handshake's overload for this type.
/// </summary>
public class PassPlayDrawingRequest : PassPlayRequest
{
  public PassPlayDrawingRequest(PassPlayState.eDrawingState zDrawingState)
  {
    DrawingState = zDrawingState;
  }

  public PassPlayState.eDrawingState DrawingState { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
