/// <summary>
/// Camera-roll event for a cancelled pick, dispatching itself to the handler's matching overload.
/// </summary>
public class CameraRollImagePickAbortedEventArgs : CameraRollEventArgs
{
	public sealed override void PerformInputHandlerHandshake(CameraRollInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
