/*
 * Each frame, compares the tutorial the app state marks as active with what the tutorial overlay
 * shows, and raises tutorial input events to bring them in line. When the overlay is open,
 * ManageCorrectTutorialOpen chooses between close, a type update, or a switch to CLOSING. When it
 * is not open, an open is sent only if CanOpenOverlay finds no blocking screen or navigation
 * transition. ShouldAutoOpen sets the auto-open flag carried by open and update events, based on
 * per-tutorial telemetry stats. Listeners subscribe through TutorialInputEvent.
 */
using UnityEngine;

/// <summary>
/// Our master process for correctly opening code driven overlays like tutorials
/// </summary>
public class TutorialWorker : MonoBehaviour {
    
    /// <summary>
    /// Age threshold for ShouldAutoOpen, compared against whole days, so the gap must reach 31 days
    /// to exceed it.
    /// </summary>
    private const float MAX_DAYS = 30.0f;

    public IListenableEvent<TutorialInputEventArgs> TutorialInputEvent {
        get {
            return tutorialInputEvent;
        }
    }
    
    private void Update() {
        ManageCorrectTutorialOpen();
    }

    private void ManageCorrectTutorialOpen() {

        eTutorialType tutorialToBeShown = SingletonMonoBehaviour<StateManager>.Instance.AppState.TutorialState.ActiveTutorialType;
        GuiOverlayStateContainer overlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer;
        TutorialOverlayState tutorialShownState = overlayState.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;
        
        if(overlayState.IsOverlayOpen(eGuiOverlayType.TUTORIAL)) {

            // Tutorial overlay is open

            //close, open new, or ignore?
            if(tutorialToBeShown == eTutorialType.NONE) {
                // close it
                tutorialInputEvent.Trigger(new CloseOverlayTutorialEventArgs());
            } else {
                // open the correct tutorial
                if(tutorialShownState.TutorialType != tutorialToBeShown) {
                    // mismatch showing tutorial and active tutorial
                    if(tutorialShownState.TutorialMode == eTutorialVisualMode.CLOSED || tutorialShownState.TutorialType == eTutorialType.NONE) {
                        // An idle or empty overlay takes the new type directly. An OPENED one is
                        // first asked to close, and the update is sent on a later frame once its
                        // mode reads CLOSED. Other modes wait.
                        tutorialInputEvent.Trigger(new UpdateTypeOverlayTutorialEventArgs(tutorialToBeShown, ShouldAutoOpen(tutorialToBeShown)));
                    } else if(tutorialShownState.TutorialMode == eTutorialVisualMode.OPENED) {
                        tutorialInputEvent.Trigger(new ChangeModeTutorialOverlayEventArgs(eTutorialVisualMode.CLOSING));
                    }
                }
            }
        } else if(CanOpenOverlay(tutorialToBeShown)) {

            // Tutorial overlay isn't up, does it need tobe? 
            tutorialInputEvent.Trigger(new OpenOverlayTutorialEventArgs(tutorialToBeShown, ShouldAutoOpen(tutorialToBeShown)));
        }
    }

    private bool CanOpenOverlay(eTutorialType tutorialToBeShown) {

        // Value that navState.IsMidTransition is compared with, so the nav condition holds while
        // the bar is mid-transition.
        bool isMidTransition = true;

        TransitioningGuiScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
        TransitioningGuiOverlayState navState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.NAVIGATION_BAR) as TransitioningGuiOverlayState;

        if(tutorialToBeShown != eTutorialType.NONE) {

            // screen is midtransition
            bool screenTransitionCondition = screenState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT;

            // nav is midtransition or doesn't exist
            bool navCondition = navState == null || navState.IsMidTransition == isMidTransition;

            // screen doesn't allow intro state, must wait for transition in to finish
            bool introStateCondition = DoesScreenAllowDuringIntro(screenState.ScreenType) == false && screenState.TransitionPhase == eTransitionPhase.TRANSITIONING_IN;

            // Any one condition delays opening: the screen transitioning out, the navigation bar
            // missing or moving, or a screen that disallows tutorials during its transition in.
            // The check repeats every frame until none of them hold.
            bool shouldWait = screenTransitionCondition || navCondition || introStateCondition == true;

            if(shouldWait == false) {

                // ok good to go show tutorial
                return true;
            }
        }
        // A NONE request never opens the overlay.
        return false;
    }

    /// <summary>
    /// Only DRAWING blocks a tutorial during its intro transition; every other screen type allows
    /// it.
    /// </summary>
    private bool DoesScreenAllowDuringIntro(eGuiScreenType zCurrentScreen)
    {
        switch(zCurrentScreen)
        {
            case eGuiScreenType.DRAWING:
                return false;
        }
        return true;
    }

    public bool ShouldAutoOpen(eTutorialType zType){

        // These types never auto-open, whatever their stats say.
        switch(zType){
            case eTutorialType.NONE:
            case eTutorialType.MANUAL_IP:
            case eTutorialType.FLICK_CONFIRM_ANSWER:
            case eTutorialType.FLICK_CONFIRM_SEND:
            case eTutorialType.CHAT_OPEN:
                return false;
        }

        AppTelemetryState appTelemetryState = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState;
        AppTelemetryTutorialStats stats = appTelemetryState.TutorialStats.Find(x => x.TutorialType == zType);

        // A type with no stats entry auto-opens.
        if(stats == null){
            return true;
        }


        if(stats.ForceShow){
            return true;
        }

        bool aTLeastMaxDays = false;
        // Whole days since the tutorial was last activated; e.g. 30 days 23 hours gives 30, which
        // does not exceed MAX_DAYS, while 31 days does.
        if((System.DateTime.Now - stats.LastTimeTutorialActivated).Days > MAX_DAYS){
            aTLeastMaxDays = true;
        }

        if(aTLeastMaxDays){
            return true;
        }

        return false;
    }

    private WrappedEvent<TutorialInputEventArgs> tutorialInputEvent = new WrappedEvent<TutorialInputEventArgs>();
}
