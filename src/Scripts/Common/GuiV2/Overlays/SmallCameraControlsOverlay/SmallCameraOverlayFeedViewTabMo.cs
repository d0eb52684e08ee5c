/*
 * Serializable tablet/mobile reference wrapper for the small camera feed view.
 */
using System;

[Serializable]
public class SmallCameraOverlayFeedViewTabMo : GuiViewTabletMobileReference<SmallCameraOverlayFeedView> {
	
}
