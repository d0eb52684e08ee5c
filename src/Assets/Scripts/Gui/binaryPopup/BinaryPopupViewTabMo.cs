using System;
using UnityEngine;

/// <summary>
/// Class for holding tablet/mobile referencer
/// </summary>

[Serializable]
public class BinaryPopupViewTabMo : GuiViewTabletMobileReference<BinaryPopupView> {}
