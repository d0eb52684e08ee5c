/*
 * Quick-draw photo screen view. When prepared for a device it finds its main feed, bottom panel
 * and info sub-views among its children and re-raises the main feed's input events on its own
 * inputEvent. Each refresh passes them a new-capture flag and the screen state, with new captures
 * found by comparing the camera's last capture time against a watermark.
 */
using UnityEngine;

public class QuickDrawPhotoScreenView : GuiTransitioningScreenView<QuickDrawPhotoScreenState>
{
    public override eGuiScreenType ScreenType { get { return eGuiScreenType.QUICK_DRAW_PHOTO; } }

    public override bool Uses3DCamera { get { return true; } }

    private QuickDrawPhotoScreenMainFeedAreaView mainAreaFeedView;
    private QuickDrawPhotoScreenBottomPanelView bottomPanelView;
    private QuickDrawInfoView infoView;

    private float timeToLookForCapturesSince;

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);

        this.EnsureChildFound(ref mainAreaFeedView);
        this.EnsureChildFound(ref bottomPanelView);
        this.EnsureChildFound(ref infoView);

        mainAreaFeedView.InputEvent.RegisterListener(inputEvent.Trigger);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        mainAreaFeedView.BeforeFirstRefresh();
        bottomPanelView.BeforeFirstRefresh();
        infoView.BeforeFirstRefresh();
        
        // The watermark starts at the last recorded capture rather than Time.time, so any capture
        // already recorded is ignored and only later ones count.
        timeToLookForCapturesSince = StateManager.Instance.AppState.CameraState.TimeOfLastPhotoCapture;
    }

    public override void RefreshView(QuickDrawPhotoScreenState zScreenState)
    {
        bool imageCapturedSinceLastRefresh = CheckForNewCapture();

        mainAreaFeedView.RefreshView(imageCapturedSinceLastRefresh, zScreenState.PolaroidTextureId, zScreenState);
        bottomPanelView.RefreshView(imageCapturedSinceLastRefresh);
        infoView.RefreshView(zScreenState);

        base.RefreshView(zScreenState);
    }

    public override void LastRefresh()
    {
        // The feed's LastRefresh runs before the base one, the reverse of the order in
        // BeforeFirstRefresh.
        mainAreaFeedView.LastRefresh();
        base.LastRefresh();
    }

    private bool CheckForNewCapture()
    {
        CameraState cameraState = StateManager.Instance.AppState.CameraState;

        // E.g. watermark 30.0 and last capture 31.2 gives true and sets the watermark to 31.2;
        // with no new capture the next call returns false.
        bool imageCapturedSinceLastRefresh = cameraState.TimeOfLastPhotoCapture > timeToLookForCapturesSince;

        if (imageCapturedSinceLastRefresh)
        {
            timeToLookForCapturesSince = cameraState.TimeOfLastPhotoCapture;
        }

        return imageCapturedSinceLastRefresh;
    }
}
