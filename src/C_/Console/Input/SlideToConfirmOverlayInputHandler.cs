/// <summary>
/// Closes the slide-to-confirm overlay when a flick starts and reopens it when the flick stops,
/// configured with the construction carried by the stop event.
/// </summary>
public class SlideToConfirmOverlayInputHandler : InputHandler
{
	public SlideToConfirmOverlayInputHandler()
	{
	}

	public void HandleEvent(FlickStartedEventArgs zE)
	{
		base.SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.SLIDE_TO_CONFIRM));
	}

	public void HandleEvent(FlickStoppedEventArgs zE)
	{
		SlideToConfirmOverlayInitialConfiguration zInitialConfiguration = new SlideToConfirmOverlayInitialConfiguration(zE.Construction);
		base.SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.SLIDE_TO_CONFIRM, zInitialConfiguration));
	}
}
