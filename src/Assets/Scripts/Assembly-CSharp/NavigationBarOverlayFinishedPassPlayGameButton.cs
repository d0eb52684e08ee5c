/*
 * Button view type that the navigation bar relayer wires to its finished-game handler.
 */
using UnityEngine;

public class NavigationBarOverlayFinishedPassPlayGameButton : GuiSimpleButtonView
{
}
