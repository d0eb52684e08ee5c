/// <summary>
/// Turns a picked camera-roll image id into a harvest request; aborted picks are ignored.
/// </summary>
public class CameraRollInputHandler : InputHandler
{
	public void HandleEvent(CameraRollImagePickedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new HarvestCameraRollPhotoRequest(zE.ImageId));
	}

	public void HandleEvent(CameraRollImagePickAbortedEventArgs zE)
	{
	}
}
