/// <summary>
/// Carries a UV rectangle for cropping to the camera processor. The rect is stored exactly as
/// given, with no range check.
/// </summary>
public class CameraCropImageRequest : CameraRequest
{
    public UnityEngine.Rect UVRect { get; private set; }
    
    public CameraCropImageRequest(UnityEngine.Rect zUVRect)
        : base()
    {
        this.UVRect = zUVRect;
    }

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
