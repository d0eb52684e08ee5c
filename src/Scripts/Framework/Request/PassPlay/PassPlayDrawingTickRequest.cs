/// <summary>
/// Carries a float delta time, fixed at construction, to the pass-play processor's ProcessRequest
/// overload for this type.
/// </summary>
public class PassPlayDrawingTickRequest : PassPlayRequest
{
  public PassPlayDrawingTickRequest(float zDeltaTime)
  {
    DeltaTime = zDeltaTime;
  }

  public float DeltaTime { get; private set; }
  
  //----------------------------------------------------
  public override void PerformProcessorHandshake(PassPlayRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
