/// <summary>
/// Camera-roll event carrying the id of the stored picked image, dispatching itself to the
/// handler's matching overload.
/// </summary>
public class CameraRollImagePickedEventArgs : CameraRollEventArgs
{
	public string ImageId { get; private set; }
	public CameraRollImagePickedEventArgs(string zImageId)
	{
		ImageId = zImageId;
	}

	public sealed override void PerformInputHandlerHandshake(CameraRollInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
