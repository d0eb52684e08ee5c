/// <summary>
/// Unlike ChangeActiveTutorialTypeRequest, it carries no tutorial type. The handshake routes it to
/// its own processor overload.
/// </summary>
public class ChangeActiveTutorialTypeToPreviousRequest : TutorialRequest
{
  public ChangeActiveTutorialTypeToPreviousRequest()
  {
  }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(TutorialRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
