/// <summary>
/// Seals the generic handshake to pass itself to HandleEvent; subclasses implement the quick-draw
/// handler handshake.
/// </summary>
public abstract class QuickDrawPhotoScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

    public abstract void PerformInputHandlerHandshake(QuickDrawPhotoScreenInputHandler zHandler);
}
