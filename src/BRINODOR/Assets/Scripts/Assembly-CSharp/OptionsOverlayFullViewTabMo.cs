/*
 * Serializable GuiViewTabletMobileReference wrapper for the full options view.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsOverlayFullViewTabMo : GuiViewTabletMobileReference<OptionsOverlayFullView>
{
}
