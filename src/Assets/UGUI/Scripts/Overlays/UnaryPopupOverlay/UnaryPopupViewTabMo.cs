/*
 * Serializable reference to the tablet or mobile variant of UnaryPopupView.
 */
using System;


[Serializable]
public class UnaryPopupViewTabMo : GuiViewTabletMobileReference<UnaryPopupView>
{
}
