/*
 * Writes the framerate text into the framerate display overlay's state, which the base class looks
 * up; nothing happens when no state of the writable framerate type comes back.
 */
using System;

public class FramerateDisplayOverlayController : GuiOverlayController
{
	private IWritableFramerateDisplayOverlayState RetrieveThisOverlayWritableState()
	{
        GuiOverlayState retrieved = RetrieveOverlayState(eGuiOverlayType.FRAMERATE_DISPLAY);
        return retrieved as IWritableFramerateDisplayOverlayState;
	}

	public void SetFramerateToShow(String zFramerateToShow)
	{
		var state = RetrieveThisOverlayWritableState();
		if (state != null) {
			state.FramerateToShow = zFramerateToShow;
		}
	}
}
