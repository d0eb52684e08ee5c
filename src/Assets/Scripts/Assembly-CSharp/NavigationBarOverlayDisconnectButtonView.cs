/*
 * Marker subclass of the simple button view for the disconnect button.
 */
using UnityEngine;

public class NavigationBarOverlayDisconnectButtonView : GuiSimpleButtonView
{
}
