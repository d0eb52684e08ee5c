/*
 * Serializable GuiViewTabletMobileReference to a ChoosePS4ScreenButtonContainerView.
 */
using System;

[Serializable]
public class ChoosePS4ScreenButtonContainerViewTabMo : GuiViewTabletMobileReference<ChoosePS4ScreenButtonContainerView>
{

}
