/// <summary>
/// Simple event agrs for link sharing a generic button clicked event to the state handler.
/// This just saves us from writing lots of event args classes if the intent of the button is clear (like capture, effectspanel open etc)
/// </summary>
public class SmallCameraOverlayGenericButtonClickedEventArgs : SmallCameraOverlayUserInputEventArgs {
	/// <summary>
	/// One args class serves every button. Type tells the handler which one was clicked.
	/// </summary>
	public SmallCameraOverlayGenericButtonClickedEventArgs(eSmallCameraOverlayButtonType zType){
		Type = zType;
	}
	public eSmallCameraOverlayButtonType Type { get; private set; }

	public sealed override void PerformInputHandlerHandshake(SmallCameraOverlayInputHandler zHandler) {
		zHandler.HandleEvent(this);
	}
}
