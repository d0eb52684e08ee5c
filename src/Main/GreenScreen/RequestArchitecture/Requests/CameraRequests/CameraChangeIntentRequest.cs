/// <summary>
/// Carries a camera intent, fixed at construction, to the camera processor. Unlike most sibling
/// requests, its handshake is not sealed.
/// </summary>
public class CameraChangeIntentRequest : CameraRequest
{
    public eCameraIntent CameraIntent { get; private set; }

    public CameraChangeIntentRequest(eCameraIntent zIntent)
        : base()
    {
        this.CameraIntent = zIntent;
    }

    public override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
