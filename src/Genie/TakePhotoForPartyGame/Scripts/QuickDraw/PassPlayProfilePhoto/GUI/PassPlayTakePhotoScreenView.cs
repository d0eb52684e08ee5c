/*
 * Pass-and-play take-photo screen view: it finds its main, capture and ticket sub-views among its
 * children and each refresh passes them the flow state and whether a new capture was detected.
 * When the flow state changes to confirmation or feed, the matching sequence is reset and begun,
 * then advanced by frame time on each refresh while it runs. LastRefresh forgets the flow state so
 * the next entry restarts the sequence.
 */
using UnityEngine;


using FullInspector;
using JetBrains.Annotations;

public class PassPlayTakePhotoScreenView : GuiTransitioningScreenView<PassPlayTakePhotoScreenState>
{
    private PassPlayTakePhotoScreenMainAreaView mainAreaView;
    private PassPlayTakePhotoScreenCaptureAreaView captureAreaView;
    private PassPlayTakePhotoScreenTicketView ticketView;

    [SerializeField] private SequenceTabMo confirmationSequence;
    [SerializeField] private SequenceTabMo feedSequence;

    /// <summary>
    /// Nullable so the first refresh after entry always counts as a change, even if the flow state
    /// matches the last visit's.
    /// </summary>
    private ePassPlayTakePhotoScreenFlowState? currentFlowState;

    private float timeToLookForCapturesSince;

    public override eGuiScreenType ScreenType { get { return eGuiScreenType.PASS_PLAY_TAKE_PHOTO; } }

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);
        
        this.EnsureChildFound(ref mainAreaView);
        this.EnsureChildFound(ref captureAreaView);
        this.EnsureChildFound(ref ticketView);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
        
        // Starting at entry time means captures stamped before the screen opened don't count.
        timeToLookForCapturesSince = Time.time;
        captureAreaView.BeforeFirstRefresh();
    }
    
    public override void RefreshView(PassPlayTakePhotoScreenState zScreenState)
    {
        bool imageCapturedSinceLastRefresh = CheckForNewCapture();
        mainAreaView.RefreshView(zScreenState, imageCapturedSinceLastRefresh, zScreenState.FlowState);
        captureAreaView.RefreshView(imageCapturedSinceLastRefresh, zScreenState.FlowState);
        ticketView.RefreshView();
        
        // The base refresh runs before the early return below, so it still runs while NO_PHOTO
        // waits on a transition.
        base.RefreshView(zScreenState);
        
        // Do nothing while transitioning with no photo - we should allow the transition to control the state
        if (zScreenState.FlowState == ePassPlayTakePhotoScreenFlowState.NO_PHOTO && zScreenState.IsMidTransition == true)
        {
            // Returning leaves currentFlowState unchanged, so the change is picked up on the first
            // refresh after the transition.
            return;
        }
        
        // E.g. entering with SHOWING_FEED: null differs, so the feed sequence is reset and begun;
        // later SHOWING_FEED refreshes only advance it.
        if (currentFlowState != zScreenState.FlowState)
        {
            ManageSequences(zScreenState.FlowState);
            currentFlowState = zScreenState.FlowState;
        }

        // Runs on the change frame too, so a sequence just begun is advanced by this frame's
        // deltaTime at once.
        ContinueStateSequences(zScreenState.FlowState);
    }

    public override void LastRefresh()
    {
        currentFlowState = null;
        base.LastRefresh();
    }

    private bool CheckForNewCapture()
    {
        CameraState cameraState = StateManager.Instance.AppState.CameraState;

        bool imageCapturedSinceLastRefresh = cameraState.TimeOfLastPhotoCapture > timeToLookForCapturesSince;

        if (imageCapturedSinceLastRefresh)
        {
            timeToLookForCapturesSince = cameraState.TimeOfLastPhotoCapture;
        }

        return imageCapturedSinceLastRefresh;
    }

    private void ManageSequences(ePassPlayTakePhotoScreenFlowState zFlowState)
    {
        switch (zFlowState)
        {
            case ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION:
                
                // Reset before Begin makes re-entering a state replay its sequence from the start.
                confirmationSequence.Value.Reset();
                confirmationSequence.Value.Begin();
                break;
            case ePassPlayTakePhotoScreenFlowState.SHOWING_FEED:
                
                feedSequence.Value.Reset();
                feedSequence.Value.Begin();
                break;
        }
    }

    private void ContinueStateSequences(ePassPlayTakePhotoScreenFlowState zFlowState)
    {
        switch (zFlowState)
        {
            case ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION:
                // A sequence that has stopped running is not advanced, and stays stopped until its
                // flow state is entered again.
                if (confirmationSequence.Value.IsRunning)
                {
                    confirmationSequence.Value.Advance(Time.deltaTime);
                }
                break;
            case ePassPlayTakePhotoScreenFlowState.SHOWING_FEED:
                if (feedSequence.Value.IsRunning)
                {
                    feedSequence.Value.Advance(Time.deltaTime);
                }
                break;
        }
    }
}
