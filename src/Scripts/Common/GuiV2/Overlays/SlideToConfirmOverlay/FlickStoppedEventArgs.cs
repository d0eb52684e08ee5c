/// <summary>
/// Called when the user stops flicking the card up, passing up that construction intent for further
/// processing within the controller.
/// </summary>
public class FlickStoppedEventArgs : SlideToConfirmOverlayUserInputEventArgs {
	/// <summary>
	/// Set once in the constructor. Carries the construction to the handler.
	/// </summary>
	public FlickTutorialConstruction Construction { get; private set; }
	public FlickStoppedEventArgs(FlickTutorialConstruction zConstruction){
		Construction = zConstruction;
	}

	#region Public Methods
	public override void PerformInputHandlerHandshake(SlideToConfirmOverlayInputHandler zHandler) {
		zHandler.HandleEvent(this);
	}
	#endregion
}
