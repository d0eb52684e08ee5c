/*
 * Holding screen that resets the shared background view's UV before its first refresh and keeps
 * its container active on every refresh.
 */
using UnityEngine;

public class LookAtTvHoldingScreenView : GuiTransitioningScreenView<LookAtTvHoldingScreenState>
{
    [SerializeField]
    private GameObject lookAtTvContainer;

    public override eGuiScreenType ScreenType => eGuiScreenType.LOOK_AT_TV_HOLDING;

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ResetUV();
    }

    public override void RefreshView(LookAtTvHoldingScreenState zScreenState)
    {
        lookAtTvContainer.EnsureActive(true);

        base.RefreshView(zScreenState);
    }
}
