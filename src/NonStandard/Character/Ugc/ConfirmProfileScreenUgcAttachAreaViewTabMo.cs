/*
 * Serializable wrapper whose Value gives the confirm profile screen its UGC attach area view.
 */
using System;

[Serializable]
public class ConfirmProfileScreenUgcAttachAreaViewTabMo : GuiViewTabletMobileReference< ConfirmProfileScreenUgcAttachAreaView > {}
