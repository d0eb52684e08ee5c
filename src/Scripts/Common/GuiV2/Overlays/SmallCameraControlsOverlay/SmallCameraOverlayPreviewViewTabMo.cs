/*
 * Serializable tablet/mobile reference wrapper for the small camera preview view.
 */
using System;

[Serializable]
public class SmallCameraOverlayPreviewViewTabMo : GuiViewTabletMobileReference<SmallCameraOverlayPreviewView> {
	
}
