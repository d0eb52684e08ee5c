/*
 * Button for the connection warning popup whose clicks carry the eButtonType chosen in the
 * inspector. BuildEventArgs returns fresh ConnectionWarningButtonEventArgs holding that type.
 */
using UnityEngine;

public class ConnectionWarningButton : GuiGenericButtonView<ConnectionWarningButtonEventArgs>
{
    #region local

    public enum eButtonType
    {
        HELP,
        MANUAL_IP,
        DISMISS_OVERLAY,
        HELP_WIFI,
    }

    #endregion

    #region internal
    [SerializeField]
    private eButtonType buttonType;
    #endregion

    #region handlers
    protected override ConnectionWarningButtonEventArgs BuildEventArgs()
    {
        return new ConnectionWarningButtonEventArgs(buttonType);
    }
    #endregion
}
