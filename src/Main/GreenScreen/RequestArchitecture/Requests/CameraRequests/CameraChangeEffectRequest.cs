/// <summary>
/// Carries a camera effect, fixed at construction, to the camera request processor's ProcessRequest
/// overload for this type.
/// </summary>
public class CameraChangeEffectRequest : CameraRequest
{
    public eCameraEffect CameraEffect { get; private set; }

    public CameraChangeEffectRequest(eCameraEffect zEffect)
        : base()
    {
        this.CameraEffect = zEffect;
    }

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
