/*
 * Options overlay with a top bar and a full-screen panel. The mode read from the overlay state
 * decides whether it blocks interaction below, which top bar visual shows, and whether the full
 * panel is active and refreshed. BeforeFirstRefresh prepares both sub-views and hides the
 * container when the app starts on the initial screen with the intro animation.
 */
using UnityEngine;

public class OptionsOverlayView : GuiTransitioningOverlayView<OptionsOverlayState>
{
    [SerializeField]
    private OptionsOverlayTopBarView topBarView;

    [SerializeField]
    private OptionsOverlayFullViewTabMo fullView;

    [SerializeField]
    private UIWidget transitioningContainer;

    public override eGuiOverlayType OverlayType
    {
        get
        {
            return eGuiOverlayType.OPTIONS;
        }
    }

    public override bool IsBlockingInteractionBelow
    {
        get
        {
            // With no state yet the overlay blocks nothing; only FULL_SCREEN mode blocks.
            OptionsOverlayState state = ObtainState();
            if (state == null)
            {
                return false;
            }

            OptionsOverlayState.eMode currentMode = state.Mode;
            bool result = currentMode == OptionsOverlayState.eMode.FULL_SCREEN;
            return result;
        }
    }

    protected override bool IsAllowingInteraction
    {
        get
        {
            // Interaction is allowed when the base allows it and the current screen is not
            // mid-transition. During a party game, a screen that is mid-transition does not block
            // it.
            return base.IsAllowingInteraction && !IsScreenAllowingInteraction;
        }
    }

    private bool IsScreenAllowingInteraction
    {
        get
        {
            TransitioningGuiScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
            bool isShowingScreen = state.IsMidTransition;
            bool isInPartyGame = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame();
            if (isShowingScreen && isInPartyGame)
            {
                isShowingScreen = false;
            }

            return isShowingScreen;
        }
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        topBarView.BeforeFirstRefresh();

        fullView.Value.BeforeFirstRefresh();

        TransitioningGuiScreenState transitioningState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
        if (transitioningState.ScreenType == eGuiScreenType.INITIAL && transitioningState.ConstructionInfo.transitionType == eGuiScreenTransitionType.INITIAL_INTRO_ANIMATION)
        {
            // Alpha 0 makes the container invisible at start; nothing in this class raises it
            // again.
            transitioningContainer.alpha = 0.0f;
        }
    }

    public override void RefreshView(OptionsOverlayState zOverlayState)
    {
        OptionsOverlayState.eMode overlayMode = zOverlayState.Mode;

        bool isFullView = overlayMode == OptionsOverlayState.eMode.FULL_SCREEN;
        topBarView.RefreshView(isFullView);
        fullView.Value.gameObject.EnsureActive(isFullView);
        // The full view is refreshed only while it is active, and the base refresh runs after both
        // sub-views.
        if (isFullView)
        {
            fullView.Value.RefreshView();
        }

        base.RefreshView(zOverlayState);
    }
}
