/*
 * Holds only a private helper that fetches the small-camera overlay state as its writable
 * interface.
 */
using UnityEngine;

public class SmallCameraOverlayController : GuiOverlayController
{
	private IWritableSmallCameraOverlayState RetrieveThisOverlayWritableState()
	{
		GuiOverlayState retrieved = RetrieveOverlayState(eGuiOverlayType.SMALL_CAMERA);
		return retrieved as IWritableSmallCameraOverlayState;
	}
}
