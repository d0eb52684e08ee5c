/*
 * Serializable GuiViewTabletMobileReference wrapper for the connection display view.
 */
using System;
using UnityEngine;

[Serializable]
public class PartyGameConnectionStatusConnectionStatusViewTabMo : GuiViewTabletMobileReference<PartyGameConnectionStatusConnectionDisplayView>
{
}
