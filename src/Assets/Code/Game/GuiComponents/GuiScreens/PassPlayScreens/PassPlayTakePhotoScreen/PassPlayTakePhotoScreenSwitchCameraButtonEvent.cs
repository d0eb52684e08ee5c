/// <summary>
/// Hands itself to the photo-screen handler, so the switch-camera event's own overload is chosen.
/// </summary>
public class PassPlayTakePhotoScreenSwitchCameraButtonEvent : PassPlayTakePhotoScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayTakePhotoScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
