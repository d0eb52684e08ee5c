/// <summary>
/// All ControlIputEvent child classes must implement a function that takes
/// their handler type, and calls zHandler.HandleEvent(this), which ensures we have maximum type detail for links
/// between the view and the controller's input handler.
/// </summary>
public abstract class SmallCameraOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs {
	public abstract void PerformInputHandlerHandshake(SmallCameraOverlayInputHandler zHandler);

	/// <summary>
	/// Sealed so the general handler entry always forwards to HandleEvent with the SmallCamera
	/// type.
	/// </summary>
	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler) {
		zHandler.HandleEvent(this);
	}
}
