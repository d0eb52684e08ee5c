/// <summary>
/// Hands itself to the photo-screen handler, so the confirm event's own overload is chosen.
/// </summary>
public class PassPlayTakePhotoScreenConfirmButtonEvent : PassPlayTakePhotoScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayTakePhotoScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
