/*
 * Portrait photo screen view: it forwards the current mode to the bottom panel and main feed, and
 * detects new captures by comparing the camera's last capture time with a watermark. Sub-views are
 * refreshed only outside transitions, while the base refresh always runs.
 */
using UnityEngine;

public class ProfilePortraitPhotoScreenView : GuiTransitioningScreenView<ProfilePortraitPhotoScreenState>
{
    public override eGuiScreenType ScreenType { get { return eGuiScreenType.PROFILE_PORTRAIT_PHOTO; } }

    [SerializeField] private ProfilePortraitPhotoMainFeedAreaView mainFeedAreaView;
    [SerializeField] private ProfilePortraitPhotoBottomPanelAreaViewTabMo bottomPanelView;

    private float timeToLookForCapturesSince;

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
        
        // Starting at the current time means only captures stamped after entry count as new.
        timeToLookForCapturesSince = Time.time;
			
        // The mode is read from the current GUI screen state, since BeforeFirstRefresh receives no
        // state.
        ProfilePortraitPhotoScreenState screenState = StateManager.Instance.AppState.GuiState.CurrentScreen as ProfilePortraitPhotoScreenState;

        bottomPanelView.Value.BeforeFirstRefresh(screenState.Mode);
        mainFeedAreaView.BeforeFirstRefresh(screenState.Mode);
    }

    public override void RefreshView(ProfilePortraitPhotoScreenState zScreenState)
    {
        // Checked before the transition test, so the watermark advances even mid-transition and
        // such a capture is not reported afterward.
        bool imageCapturedSinceLastRefresh = CheckForNewCapture();

        // We leave the display untouched while transitioning
        if (zScreenState.IsMidTransition == false)
        {
            mainFeedAreaView.RefreshView(imageCapturedSinceLastRefresh, zScreenState);
            bottomPanelView.Value.RefreshView(zScreenState.Mode);
        }

        base.RefreshView(zScreenState);
    }
    
    private bool CheckForNewCapture()
    {
        CameraState cameraState = StateManager.Instance.AppState.CameraState;
        
        // E.g. watermark 12.0 and last capture 12.5 gives true and moves the watermark to 12.5, so
        // the next call returns false.
        bool imageCapturedSinceLastRefresh = cameraState.TimeOfLastPhotoCapture > timeToLookForCapturesSince;
        
        if (imageCapturedSinceLastRefresh)
        {
            timeToLookForCapturesSince = cameraState.TimeOfLastPhotoCapture;
        }
        
        return imageCapturedSinceLastRefresh;
    }


}
