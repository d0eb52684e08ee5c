/*
 * Serializable non-generic form of GuiViewTabletMobileReference for BinaryObjectPopupView, read
 * through Value.
 */
using UnityEngine;

[System.Serializable]
public class BinaryObjectPopupViewTabMo : GuiViewTabletMobileReference<BinaryObjectPopupView>
{
	
}
