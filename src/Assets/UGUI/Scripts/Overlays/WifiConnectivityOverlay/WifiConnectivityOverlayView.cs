/*
 * Wifi connectivity overlay view that fills its label once per showing. BeforeFirstRefresh clears
 * the set flag. The first RefreshView after that picks a string id from the state's status and
 * puts the SSID into slot 0. Later refreshes run only the base refresh.
 */
using UnityEngine;

public class WifiConnectivityOverlayView : GuiTransitioningOverlayView<WifiConnectivityOverlayState>
{
    #region Variables and Properties

    [SerializeField] private SlottedDynamicLocalisedLabelTabMo label;

    [SerializeField] private string disconnectedStringId;
    [SerializeField] private string connectedStringId;
    [SerializeField] private string miscConnectedStringId;

    /// <summary>
    /// True once Setup has run since the last BeforeFirstRefresh. The label therefore stays as
    /// first set for this showing, even if the state's status or SSID changes.
    /// </summary>
    private bool set;

    #endregion

    #region Methods

    public override eGuiOverlayType OverlayType { get { return eGuiOverlayType.WIFI_CONNECTIVITY; } }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
        set = false;
    }

    public override void RefreshView(WifiConnectivityOverlayState zOverlayState)
    {
        base.RefreshView(zOverlayState);

        if (!set)
        {
            Setup(zOverlayState);
        }
    }

    private void Setup(WifiConnectivityOverlayState zOverlayState)
    {
        set = true;

        // A status outside the three cases below leaves copyId as string.Empty when SetText runs.
        string copyId = string.Empty;

        switch (zOverlayState.Status)
        {
            case eWifiConnectivityOverlayStatus.DISCONNECTED:

                copyId = disconnectedStringId;

                break;

            case eWifiConnectivityOverlayStatus.WIFI_SSID:
                copyId = connectedStringId;
                break;

            case eWifiConnectivityOverlayStatus.WIFI_MISC:
                copyId = miscConnectedStringId;
                break;
        }

        label.Value.SetText(copyId);
        label.Value.SetSlotContent(0, zOverlayState.SSID);
    }
    
    #endregion
}
