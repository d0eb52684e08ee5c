/// <summary>
/// Hands itself to the photo-screen handler, so the retake event's own overload is chosen.
/// </summary>
public class PassPlayTakePhotoScreenRetakePhotoButtonEvent : PassPlayTakePhotoScreenUserInputEventArgs 
{
	public override void PerformInputHandlerHandshake (PassPlayTakePhotoScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
