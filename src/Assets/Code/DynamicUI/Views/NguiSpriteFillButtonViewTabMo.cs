/*
 * Serializable, non-generic reference to a NguiSpriteFillButtonView, for inspector-assigned
 * fields.
 */
using System;

[Serializable]
public class NguiSpriteFillButtonViewTabMo : GuiViewTabletMobileReference<NguiSpriteFillButtonView>
{}
