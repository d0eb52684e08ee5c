/// <summary>
/// Carries an undo success flag, fixed at construction, to the activity processor's matching
/// handler.
/// </summary>
public class DrawingActivityUndoRequest : ActivityRequest
{
    public bool Success { get; private set; }

    public DrawingActivityUndoRequest(bool zSuccess)
        : base()
    {
        this.Success = zSuccess;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
