/// <summary>
/// Carries a drawing tool size, fixed at construction, to the activity processor's ProcessRequest
/// overload for this type.
/// </summary>
public class ChangeDrawingToolSizeRequest : ActivityRequest
{
    public eDrawingToolSize ToolSize { get; private set; }

    public ChangeDrawingToolSizeRequest(eDrawingToolSize zToolSize)
        : base()
    {   
        this.ToolSize = zToolSize;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
