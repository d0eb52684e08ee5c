/// <summary>
/// Seals the generic handshake; subclasses implement the photo-screen handshake using their
/// concrete type.
/// </summary>
public abstract class PassPlayTakePhotoScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake (GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
	
	public abstract void PerformInputHandlerHandshake(PassPlayTakePhotoScreenInputHandler zHandler);
}
