/// <summary>
/// Carries an eTutorialType, fixed at construction, to a TutorialRequestProcessor. The handshake
/// selects the processor's ProcessRequest overload for this type.
/// </summary>
public class ChangeActiveTutorialTypeRequest : TutorialRequest
{
  public ChangeActiveTutorialTypeRequest(eTutorialType zType)
  {
    TutorialType = zType;
  }

  public eTutorialType TutorialType { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(TutorialRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
