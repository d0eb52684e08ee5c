/*
 * Holding screen whose label is set to the state's message on each refresh, before the base
 * refresh runs.
 */
using UnityEngine;

public class OtherUgcHoldingScreenView : GuiTransitioningScreenView<OtherUgcHoldingScreenState>
{
    [SerializeField]
    private UILabel messageLabel;

    public override eGuiScreenType ScreenType => eGuiScreenType.OTHER_UGC_HOLDING;

    public override void RefreshView(OtherUgcHoldingScreenState zScreenState)
    {
        messageLabel.text = zScreenState.Message;

        base.RefreshView(zScreenState);
    }
}
