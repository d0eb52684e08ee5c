/// <summary>
/// Carries the chosen drawing tool type, set once in the constructor, to the activity processor's
/// matching overload.
/// </summary>
public class ChangeDrawingToolRequest : ActivityRequest
{
    public eDrawingToolType ToolType { get; private set; }

    public ChangeDrawingToolRequest(eDrawingToolType zToolType)
        : base()
    {
        this.ToolType = zToolType;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
