/// <summary>
/// Carries one stroke event to the activity processor: its stroke type and a Vector2 position. Both
/// are set in the constructor and read-only after that.
/// </summary>
public class DrawingActivityDrawRequest : ActivityRequest
{
    public UnityEngine.Vector2 Pos { get; private set; }
    public DrawingScreenDrawEventArgs.eStrokeType Type { get; private set; }

    public DrawingActivityDrawRequest(DrawingScreenDrawEventArgs.eStrokeType zType, UnityEngine.Vector2 zPos)
        : base()
    {
        this.Type = zType;
        this.Pos = zPos;
    }

    public sealed override void PerformProcessorHandshake(ActivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
