/*
 * Main menu screen view. Each refresh updates the debug share-lock button, then the console
 * connection container (passing whether the screen is mid-transition), then every
 * ScreenWidthResponseView found, and finally calls the base refresh. PrepareForDeviceType collects
 * the width-response children, so until it runs the refresh skips them.
 */
using UnityEngine;

public class MainMenuScreenView : GuiTransitioningScreenView<InitialScreenState>
{
    [SerializeField]
    private DebugSocialShareLockButtonView shareLockButton = null;

    [SerializeField]
    private ConsoleButtonContainerView containerView = null;

    private ScreenWidthResponseView[] screenWidthResponseViews = null;

    public override eGuiScreenType ScreenType
    { get { return eGuiScreenType.INITIAL; } }

    public override bool Uses3DCameraWithBackground
    { get { return true; } }

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);
        
        this.EnsureChildrenFound(ref screenWidthResponseViews, -1);
    }

    public override void BeforeFirstRefresh()
    {
        // The container resets its spinner before the base setup runs.
        containerView.BeforeFirstRefresh();

        base.BeforeFirstRefresh();
    }

    public override void RefreshView(InitialScreenState zScreenState)
    {
        RefreshShareLockButton();

        containerView.RefreshView(zScreenState.IsMidTransition);

        // The array stays null until PrepareForDeviceType has searched the children.
        if (screenWidthResponseViews != null)
        {
            for (int i = 0; i < screenWidthResponseViews.Length; i++)
            {
                ScreenWidthResponseView view = screenWidthResponseViews[i];

                // Null entries in the found array are skipped, not treated as errors.
                if (view != null)
                {
                    view.RefreshView();
                }
            }
        }

        base.RefreshView(zScreenState);
    }

    private void RefreshShareLockButton()
    {
        bool show = DebugSocialShareLockdown.ShowUnlockButtonInFrontEnd();
        shareLockButton.gameObject.EnsureActive(show);

        // A hidden button is not refreshed.
        if (show == true)
        {
            shareLockButton.RefreshView();
        }
    }
}
