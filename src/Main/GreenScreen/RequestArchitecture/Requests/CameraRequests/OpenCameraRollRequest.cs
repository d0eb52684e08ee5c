/// <summary>
/// Carries a screen rectangle for the camera roll popover, set in the constructor, to the camera
/// processor's matching overload.
/// </summary>
public class OpenCameraRollRequest : CameraRequest
{
    public UnityEngine.Rect PopoverScreenRect { get; private set; }

	public OpenCameraRollRequest(UnityEngine.Rect zPopoverScreenRect)
        : base()
	{
        this.PopoverScreenRect = zPopoverScreenRect;
	}

    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
