/// <summary>
/// The sealed handshake sends any slide-to-confirm input to the generic overlay handler. Each
/// subclass then dispatches itself to the typed SlideToConfirmOverlayInputHandler.
/// </summary>
public abstract class SlideToConfirmOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs {
	public abstract void PerformInputHandlerHandshake(SlideToConfirmOverlayInputHandler zHandler);

	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler) {
		zHandler.HandleEvent(this);
	}
}
