/*
 * Animated connection warning overlay state. It copies the popup type from its configuration, and
 * the parameterless constructor uses NONE.
 */
using Newtonsoft.Json;
using UnityEngine;

public class ConnectionWarningPopupOverlayState : TransitioningGuiOverlayState
{
    private eConnectionWarningPopupType popupType;

    public ConnectionWarningPopupOverlayState(ConnectionWarningPopupOverlayInitialConfiguration zConfig)
        : base (eGuiOverlayType.CONNECTION_WARNING)
    {
        popupType = zConfig.PopupType;
    }

    /// <summary>
    /// Used when no configuration is given. The popup type is NONE.
    /// </summary>
    public ConnectionWarningPopupOverlayState()
        : base (eGuiOverlayType.CONNECTION_WARNING)
    {
        popupType = eConnectionWarningPopupType.NONE;
    }
    
    public eConnectionWarningPopupType PopupType
    {
        get
        {
            return popupType;
        }
    }
}
