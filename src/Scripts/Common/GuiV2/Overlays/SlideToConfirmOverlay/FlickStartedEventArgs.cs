/// <summary>
/// Dispatches itself to the slide-to-confirm handler's overload for this event type.
/// </summary>
public class FlickStartedEventArgs : SlideToConfirmOverlayUserInputEventArgs {
	#region Public Methods
	public override void PerformInputHandlerHandshake(SlideToConfirmOverlayInputHandler zHandler) {
		zHandler.HandleEvent(this);
	}
	#endregion
}
