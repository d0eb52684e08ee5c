/*
 * Drives the main area of the take-photo screen. Each RefreshView first checks whether the
 * requested mode differs from the shown one and, if so, re-initialises that mode's transition. It
 * then advances the transition and refreshes the challenge label, the flash, the feed-frame fade,
 * the polaroid area and the viewfinder panel, in that order. The shown mode is kept in
 * displayedMode, which BeforeFirstRefresh clears. Entering captured-image mode makes the polaroid
 * area reload its preview texture and crop rect, and the polaroid area's input is re-raised
 * through this view's InputEvent.
 */
using UnityEngine;

public class TakePhotoScreenMainAreaView : MonoBehaviour
{
    [SerializeField] private TakePhotoScreenPolaroidAreaView polaroidOwner;
    [SerializeField] private PhotoFlashEffect flash;
    [SerializeField] private FeedFrameFadeEffect feedFrameFade;
    [SerializeField] private UgcChallengeInfoViewTabMo infoView;
    [SerializeField] private TransitionController showingMainFeedSequence;
    [SerializeField] private TransitionController showingCapturedImageSequence;
    [SerializeField] private SlidingPanelView viewfinderVisual;

    /// <summary>
    /// Null until the first RefreshView after BeforeFirstRefresh, and DisplayMode always assigns
    /// it. The helpers that read its Value only run after that assignment.
    /// </summary>
    private eTakePhotoScreenMainAreaMode? displayedMode;

    public IListenableEvent<GuiInputEventArgs> InputEvent
    {
        get { return inputEvent; }
    }
    private WrappedEvent<GuiInputEventArgs> inputEvent = new WrappedEvent<GuiInputEventArgs>();

    private void Start()
    {
        // Forwards every polaroid-area input event onto this view's own InputEvent, so a parent
        // needs just one listener.
        polaroidOwner.InputEvent.RegisterListener(inputEvent.Trigger);
    }

    public void BeforeFirstRefresh()
    {
        // Clearing the mode forces the next RefreshView to call DisplayMode and re-initialise a
        // transition, even when the mode is unchanged.
        displayedMode = null;

        flash.BeforeFirstRefresh();
        polaroidOwner.BeforeFirstRefresh();
        feedFrameFade.BeforeFirstRefresh();
        viewfinderVisual.RefreshView(false, true);
    }

    public void RefreshView(TakePhotoScreenState zState, eTakePhotoScreenMainAreaMode zNewMode, bool zImageCapturedSinceLastRefresh, bool zIsImageEditActive)
    {
        if (!displayedMode.HasValue || displayedMode.Value != zNewMode)
        {
            DisplayMode(zNewMode);
        }
        // Runs after DisplayMode, so displayedMode has a value here. For example, right after
        // BeforeFirstRefresh, a call with SHOWING_MAIN_FEED sets the mode, initialises the
        // main-feed transition, then advances it towards true.
        RefreshModeSequence();
        RefreshPaperLabel();
        RefreshFlashEffects(zImageCapturedSinceLastRefresh);
        RefreshFeedFrames(zImageCapturedSinceLastRefresh);
        RefreshPolaroids(zIsImageEditActive);

        // The viewfinder panel is on screen only in main-feed mode, and never while the screen
        // state is mid-transition.
        bool visualShouldShow = zNewMode == eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED && !zState.IsMidTransition;
        viewfinderVisual.RefreshView(visualShouldShow, false);
    }

    private void RefreshFlashEffects(bool zCaptureSinceLastRefresh)
    {
        flash.RefreshView(zCaptureSinceLastRefresh);
    }

    private void RefreshFeedFrames(bool zCaptureSinceLastRefresh)
    {
        feedFrameFade.RefreshView(zCaptureSinceLastRefresh, displayedMode.Value);
    }

    private void RefreshPolaroids(bool zIsImageEditActive)
    {
        polaroidOwner.RefreshView(displayedMode.Value, zIsImageEditActive);
    }

    private void DisplayMode(eTakePhotoScreenMainAreaMode zNewMode)
    {
        switch (zNewMode)
        {
            case eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED:
                showingMainFeedSequence.Initialise(false);
                break;

            case eTakePhotoScreenMainAreaMode.SHOWING_CAPTURED_IMAGE:
                // The texture and crop rect are reloaded on every entry into this mode, which
                // resets any earlier crop.
                polaroidOwner.RefreshPreviewTexture();
                showingCapturedImageSequence.Initialise(false);
                break;
        }

        displayedMode = zNewMode;
    }

    private void RefreshModeSequence()
    {
        if (displayedMode.HasValue)
        {
            switch (displayedMode.Value)
            {
                case eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED:
                    showingMainFeedSequence.UpdateTransition(true);
                    break;

                case eTakePhotoScreenMainAreaMode.SHOWING_CAPTURED_IMAGE:
                    showingCapturedImageSequence.UpdateTransition(true);
                    break;
            }
        }
    }

    private void RefreshPaperLabel()
    {
        UgcActiveCreationState creationState = StateManager.Instance.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState;
        // With no active creation state the label is left as it was; it is not hidden here.
        if (creationState != null)
        {
            infoView.Value.gameObject.EnsureActive(true);
            infoView.Value.RefreshView(creationState.ChallengeId);
        }
    }
}
