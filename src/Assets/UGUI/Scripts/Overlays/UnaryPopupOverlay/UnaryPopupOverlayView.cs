/*
 * Overlay view for a single-button popup. It blocks interaction beneath it whenever an overlay
 * state can be obtained. On refresh it pushes the state's message and button string ids into the
 * device-specific popup view, then runs the base refresh.
 */
using UnityEngine;

public class UnaryPopupOverlayView : GuiTransitioningOverlayView<UnaryPopupOverlayState>
{
    [SerializeField] private UnaryPopupViewTabMo popupView;

    public override bool IsBlockingInteractionBelow
    {
        get
        {
            UnaryPopupOverlayState currentOverlay = ObtainState();
            return (currentOverlay != null);
        }
    }

    public override eGuiOverlayType OverlayType
    {
        get { return eGuiOverlayType.UNARY_POPUP; }
    }

    public override void RefreshView(UnaryPopupOverlayState zOverlayState)
    {
        popupView.Value.RefreshView(zOverlayState.MessageStringId, zOverlayState.ButtonLabelStringId);

        base.RefreshView(zOverlayState);
    }
}
