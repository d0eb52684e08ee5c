/// <summary>
/// Hands itself to the photo-screen handler, so the effects event's own overload is chosen.
/// </summary>
public class PassPlayTakePhotoScreenEffectsButtonEvent : PassPlayTakePhotoScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(PassPlayTakePhotoScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
