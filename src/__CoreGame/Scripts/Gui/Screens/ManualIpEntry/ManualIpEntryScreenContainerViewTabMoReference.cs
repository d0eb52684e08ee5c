/*
 * Serializable concrete GuiViewTabletMobileReference for the manual IP container view, read
 * through Value.
 */
using System;
using UnityEngine;

[Serializable]
public class ManualIpEntryScreenContainerViewTabMo : GuiViewTabletMobileReference<ManualIpEntryScreenContainerView>
{ }
