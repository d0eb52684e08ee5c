using System;

/// <summary>
/// Overlay button area tablet/mobule reference holder class.
/// </summary>

[Serializable]
public class CameraEffectsPanelOverlayButtonAreaViewTabMo : GuiViewTabletMobileReference<CameraEffectsPanelOverlayButtonAreaView>
{
}
