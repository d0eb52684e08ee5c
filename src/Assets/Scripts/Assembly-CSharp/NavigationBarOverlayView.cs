/*
 * Shows or hides the navigation bar's back button, title and finished-game button according to the
 * current GUI screen. RefreshView asks Refresh whether any visibility flag or the screen type has
 * changed since the last call, and only then pushes the cached flags onto the child objects. The
 * flags and the remembered screen type are the state the two methods share. Child views are found
 * in PrepareForDeviceType and BeforeFirstRefresh resets the remembered screen type, so both must
 * run before the first refresh.
 */
using UnityEngine;

public class NavigationBarOverlayView : GuiTransitioningOverlayView<NavigationBarOverlayState>
{
    private GuiSimpleButtonView backButton;
    private NavigationBarOverlayTitleView titleView;
    private NavigationBarOverlayFinishedPassPlayGameButton passPlayGameFinishedButton;

    private bool isBackButtonVisible;
    private bool isConfirmButtonVisible;
    private bool isUGCGalleryIndividualAreaBackButtonVisible;
    private bool isTitleVisible;
    private bool isFinishedPassPlayGameButtonVisible;

    private eGuiScreenType currentScreenType;
    public override eGuiOverlayType OverlayType
    {
        get
        {
            return eGuiOverlayType.NAVIGATION_BAR;
        }
    }

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);

        this.EnsureChildFound(ref backButton);
        this.EnsureChildFound(ref titleView);
        this.EnsureChildFound(ref passPlayGameFinishedButton);
    }

    protected override bool IsAllowingInteraction
    {
        get
        {
            // Interaction is refused while the current screen, read as a transitioning screen
            // state, is mid-transition.
            TransitioningGuiScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
            return base.IsAllowingInteraction && !state.IsMidTransition;
        }
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        // Starting from NONE makes the first Refresh see a screen type change, so the title label
        // is set and the children get their initial active state.
        currentScreenType = eGuiScreenType.NONE;
    }

    public override void RefreshView(NavigationBarOverlayState zOverlayState)
    {
        base.RefreshView(zOverlayState);

        // Skipping when nothing changed avoids touching the child objects on every refresh.
        bool shouldRefreshView = Refresh();
        if (!shouldRefreshView)
        {
            return;
        }

        backButton.gameObject.EnsureActive(isBackButtonVisible);

        titleView.gameObject.EnsureActive(isTitleVisible);

        passPlayGameFinishedButton.gameObject.EnsureActive(isFinishedPassPlayGameButtonVisible);
    }

    private bool Refresh()
    {
        bool shouldReevaluateNeeds = false;

        GuiScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
        eGuiScreenType screenType = screenState.ScreenType;

        bool isFinishedPassPlayGameButtonVisibile = NavigationBarOverlayVisibilityHelper.IsPassPlayFinishedGameButtonOnScreen(screenType);
        if (isFinishedPassPlayGameButtonVisible != isFinishedPassPlayGameButtonVisibile)
        {
            isFinishedPassPlayGameButtonVisible = isFinishedPassPlayGameButtonVisibile;
            shouldReevaluateNeeds = true;
        }

        bool isBackButtonVisibleParam = NavigationBarOverlayVisibilityHelper.IsBackButtonOnCurrentScreen(screenState);
        if (isBackButtonVisible != isBackButtonVisibleParam)
        {
            isBackButtonVisible = isBackButtonVisibleParam;
            shouldReevaluateNeeds = true;
        }

        bool isTitleVisibleParam = NavigationBarOverlayVisibilityHelper.IsTitleVisible(screenType);
        if (isTitleVisible != isTitleVisibleParam)
        {
            isTitleVisible = isTitleVisibleParam;
            shouldReevaluateNeeds = true;
        }

        // The title text is reassigned only when the screen type changes, using the title
        // visibility already updated above. For example, moving to another screen with all three
        // flags unchanged still returns true, so the children are re-applied.
        if (screenType != currentScreenType)
        {
            if (isTitleVisible)
            {
                SetTitleLabel(screenState);
            }

            currentScreenType = screenType;
            shouldReevaluateNeeds = true;
        }

        return shouldReevaluateNeeds;
    }

    private void SetTitleLabel(GuiScreenState zScreenState)
    {
        string stringId = DisplayTextHelper.GetScreenTitleStringId(zScreenState);
        titleView.SetText(stringId);
    }
}
