/*
 * Serializable reference to a UgcCreateHubSpotlightView, built on GuiViewTabletMobileReference.
 */
using System;

[Serializable]
public class UgcCreateHubSpotlightViewTabMo : GuiViewTabletMobileReference<UgcCreateHubSpotlightView>
{
}
