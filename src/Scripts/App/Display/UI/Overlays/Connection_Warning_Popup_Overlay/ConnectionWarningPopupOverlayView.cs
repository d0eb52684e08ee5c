/*
 * Connection warning overlay that shows the popup matching the state's PopupType and blocks input
 * below while a state exists.
 */
using UnityEngine;

public class ConnectionWarningPopupOverlayView : GuiTransitioningOverlayView<ConnectionWarningPopupOverlayState>
{
    #region Properties

    public override bool IsBlockingInteractionBelow
    {
        get
        {
            ConnectionWarningPopupOverlayState currentState = ObtainState();
            // Blocks whenever ObtainState yields a state, whether or not any popup is visible.
            return currentState != null;
        }
    }

    public override eGuiOverlayType OverlayType
    {
        get { return eGuiOverlayType.CONNECTION_WARNING; }
    }

    #endregion

    #region Fields

    [SerializeField]
    private ConnectionWarningPopupViewContainerTabMo popup;

    #endregion

    #region Public Methods

    public override void RefreshView(ConnectionWarningPopupOverlayState zOverlayState)
    {
        // Popups are switched before the base refresh runs. Value supplies the tablet or mobile
        // container.
        popup.Value.RefreshView(zOverlayState.PopupType);
        base.RefreshView(zOverlayState);
    }

    #endregion
}
