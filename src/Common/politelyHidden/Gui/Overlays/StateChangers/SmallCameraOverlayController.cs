using UnityEngine;

public class SmallCameraOverlayController : GuiOverlayController
{
	private IWritableSmallCameraOverlayState RetrieveThisOverlayWritableState()
	{
		GuiOverlayState retrieved = RetrieveOverlayState(eGuiOverlayType.SMALL_CAMERA);
		var writable = retrieved as IWritableSmallCameraOverlayState;
		return writable;
	}
}
