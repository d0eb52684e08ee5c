/// <summary>
/// Carries an AllowTimeout flag to the camera processor. Its setter is public, so unlike other
/// payloads it can change after construction.
/// </summary>
public class CameraShutdownTurnOnRequest : CameraRequest
{
    public bool AllowTimeout { get; set; }
    
    public CameraShutdownTurnOnRequest(bool zAllowTimeout)
        : base()
    {
        this.AllowTimeout = zAllowTimeout;
    }

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
