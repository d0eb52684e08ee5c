/// <summary>
/// Carries a camera facing direction, set once in the constructor, to the camera request
/// processor's matching ProcessRequest overload.
/// </summary>
public class CameraChangeFacingDirectionRequest : CameraRequest
{
    public eCameraFacingDirection FacingDirection { get; private set; }

    public CameraChangeFacingDirectionRequest(eCameraFacingDirection zFacingDirection)
        : base()
    {
        this.FacingDirection = zFacingDirection;
    }

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);   
    }
}
