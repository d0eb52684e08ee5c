/*
 * Serializable tablet/mobile reference wrapper for the small camera controls view.
 */
using System;

[Serializable]
public class SmallCameraOverlayControlsViewTabMo : GuiViewTabletMobileReference<SmallCameraOverlayControlsView> {
	
}
