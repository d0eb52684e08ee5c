/// <summary>
/// Carries question text, fixed at construction, to the UGC processor's ProcessRequest overload for
/// this type.
/// </summary>
public class UgcSetTextOnActiveWritingCreationRequest : UGCRequest
{
  public UgcSetTextOnActiveWritingCreationRequest(string zQuestionText)
  {
    QuestionText = zQuestionText;
  }

  public string QuestionText { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
