/*
 * Transitioning screen view for the connection help screen, which reports CONNECTION_HELP as its
 * screen type.
 */
using UnityEngine;


public class ConnectionHelpScreenView : GuiTransitioningScreenView<ConnectionHelpScreenState>
{
    public override eGuiScreenType ScreenType
    {
        get { return eGuiScreenType.CONNECTION_HELP; }
    }
}
