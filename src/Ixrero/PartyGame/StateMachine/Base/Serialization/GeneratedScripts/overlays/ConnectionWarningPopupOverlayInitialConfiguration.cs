/*
 * Setup data for the connection warning popup, carrying only the serialized popup type.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class ConnectionWarningPopupOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
    /// <summary>
    /// Builds from a bare popup type rather than an existing configuration, which makes it the same
    /// as calling the constructor.
    /// </summary>
    public static ConnectionWarningPopupOverlayInitialConfiguration Clone(eConnectionWarningPopupType zPopupType)
    {
        return new ConnectionWarningPopupOverlayInitialConfiguration(zPopupType);
    }
    
    [JsonProperty]
    private eConnectionWarningPopupType popupType;

    public ConnectionWarningPopupOverlayInitialConfiguration(eConnectionWarningPopupType zType)
    {
        popupType = zType;
    }

    public eConnectionWarningPopupType PopupType
    {
        get
        {
            return popupType;
        }
    }
}
