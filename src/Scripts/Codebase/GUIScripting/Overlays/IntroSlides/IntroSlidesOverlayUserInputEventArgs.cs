/// <summary>
/// Base for intro slide input events: the sealed general handshake passes the event to the handler,
/// and each subclass dispatches itself to an IntroSlidesOverlayInputHandler.
/// </summary>
public abstract class IntroSlidesOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(IntroSlidesOverlayInputHandler zHandler);
}
