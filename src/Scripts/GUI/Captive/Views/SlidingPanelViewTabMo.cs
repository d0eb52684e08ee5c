using System;
using UnityEngine;

/// <summary>
/// Tablet/mobile reference to SlidingPanelView. Specific reference needed as generic ones don't serialise properly.
/// </summary>
[Serializable]
public class SlidingPanelViewTabMo : GuiViewTabletMobileReference<SlidingPanelView>
{
}
