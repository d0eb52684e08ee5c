/*
 * A serializable GuiViewTabletMobileReference specialised for GuiSimpleButtonView, adding no
 * members.
 */
using System;

[Serializable]
public class GuiSimpleButtonViewTabMo : GuiViewTabletMobileReference<GuiSimpleButtonView>
{

}
