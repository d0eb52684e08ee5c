/*
 * Top-level take-photo screen view. It finds its main and capture area children, detects whether a
 * new photo was captured since the last refresh, and passes that flag to both areas. It also
 * passes the edit-active flag, which is suppressed mid-transition, before handing the state to the
 * base refresh.
 */
using UnityEngine;

public class TakePhotoScreenView : GuiTransitioningScreenView<TakePhotoScreenState>
{
    private TakePhotoScreenMainAreaView mainAreaView;
    private TakePhotoScreenCaptureAreaView captureAreaView;

    private eTakePhotoScreenMainAreaMode? displayedMainAreaMode;
    private eTakePhotoScreenCaptureAreaMode? displayedCaptureAreaMode;
    private eGuiNavigationAreaMode? displayedNavigationAreaMode;

    /// <summary>
    /// Capture-time baseline. Only captures later than this count as new, and it advances to each
    /// detected capture.
    /// </summary>
    private float timeToLookForCapturesSince;

    public override eGuiScreenType ScreenType
    {
        get { return eGuiScreenType.TAKE_PHOTO; }
    }

    private void Start()
    {
        mainAreaView.InputEvent.RegisterListener(inputEvent.Trigger);
    }

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);
        this.EnsureChildFound(ref mainAreaView);
        this.EnsureChildFound(ref captureAreaView);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        // Starting the baseline at the current time means captures made before the screen was
        // prepared are not reported.
        timeToLookForCapturesSince = Time.time;

        mainAreaView.BeforeFirstRefresh();
        captureAreaView.BeforeFirstRefresh();
    }

    public override void RefreshView(TakePhotoScreenState zScreenState)
    {
        bool imageCapturedSinceLastRefresh = CheckForNewCapture();
        // Image editing counts as active only when the state asks for it and no transition is
        // running.
        bool imageEditIsActive = zScreenState.IsImageEditActive && !zScreenState.IsMidTransition;

        mainAreaView.RefreshView(zScreenState, zScreenState.MainAreaMode, imageCapturedSinceLastRefresh, imageEditIsActive);
        captureAreaView.RefreshView(zScreenState.CaptureAreaMode, imageCapturedSinceLastRefresh, imageEditIsActive, zScreenState.IsMidTransition);

        base.RefreshView(zScreenState);
    }

    private bool CheckForNewCapture()
    {
        CameraState cameraState = StateManager.Instance.AppState.CameraState;
        // A strict comparison: with a baseline of 10.0 and a capture at 12.5 this returns true and
        // moves the baseline to 12.5. A later refresh with the same capture time then returns
        // false, so each capture is reported once.
        bool captureOccurred = (cameraState.TimeOfLastPhotoCapture > timeToLookForCapturesSince);

        if (captureOccurred)
        {
            timeToLookForCapturesSince = cameraState.TimeOfLastPhotoCapture;
        }

        return captureOccurred;
    }
}
