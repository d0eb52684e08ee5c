/*
 * Serializable, non-generic reference to a PassPlayPassSpriteFillButtonView; callers reach it
 * through Value.
 */
using System;

[Serializable]
public class PassPlayPassSpriteFillButtonViewTabMo: GuiViewTabletMobileReference<PassPlayPassSpriteFillButtonView>
{}
