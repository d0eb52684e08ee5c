using System;

public class FramerateDisplayOverlayController : GuiOverlayController
{
	private IWritableFramerateDisplayOverlayState RetrieveThisOverlayWritableState()
	{
        GuiOverlayState retrieved = RetrieveOverlayState(eGuiOverlayType.FRAMERATE_DISPLAY);
        var writable = retrieved as IWritableFramerateDisplayOverlayState;
		return writable;
	}

	public void SetFramerateToShow(String zFramerateToShow)
	{
		var state = RetrieveThisOverlayWritableState();
		if (state != null) {
			state.FramerateToShow = zFramerateToShow;
		}
	}
}
