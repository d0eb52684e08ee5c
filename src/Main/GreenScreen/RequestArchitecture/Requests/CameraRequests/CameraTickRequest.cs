/// <summary>
/// Carries a time value to the camera processor. Reset overwrites that value in place, so the same
/// instance can be sent again with a new time.
/// </summary>
public class CameraTickRequest : CameraRequest
{   
    float time;

    public float Time
    {
        get
        {
            return this.time;
        }
    }

    public CameraTickRequest(float zTime)
        : base()
    {
        this.time = zTime;
    }

    public void Reset(float zTime)
    {
        this.time = zTime;
    }

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
