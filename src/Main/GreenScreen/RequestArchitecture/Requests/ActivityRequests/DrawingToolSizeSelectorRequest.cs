/// <summary>
/// Carries one of three nested eType values, NONE, ENSURE_SHOWING or ENSURE_HIDDEN, for the tool
/// size selector and dispatches to the activity processor.
/// </summary>
public class DrawingToolSizeSelectorRequest : ActivityRequest
{
    public enum eType
    {
        NONE,
        ENSURE_SHOWING,
        ENSURE_HIDDEN
    }
    
    public DrawingToolSizeSelectorRequest.eType Type { get; private set; }
    
    public DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType zType)
        : base()
    {
        this.Type = zType;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
