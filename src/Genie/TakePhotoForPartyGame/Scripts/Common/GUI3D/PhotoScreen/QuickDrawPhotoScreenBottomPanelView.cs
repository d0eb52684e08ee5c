/*
 * Bottom panel of the quick-draw photo screen: it keeps the effects toggle matching the camera
 * effects overlay, enables the capture button only when CameraHelper allows capture, and reveals
 * the main feed object once a capture is detected.
 */
using UnityEngine;

public class QuickDrawPhotoScreenBottomPanelView : MonoBehaviour
{
    [SerializeField] private GuiSimpleButtonView captureButton;
    [SerializeField] private ButtonInteractionToggleView effectsButton;

    [SerializeField] private GameObject mainFeed;

    [SerializeField] private PhotoFlashEffect flash;

    public void BeforeFirstRefresh()
    {
        effectsButton.BeforeFirstRefresh();
        
        // The main feed starts hidden on each screen entry.
        mainFeed.EnsureActive(false);
    }

    public void RefreshView(bool zImageCapturedSinceLastRefresh)
    {
        bool effectsIsOpen =
            StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(
                eGuiOverlayType.CAMERA_EFFECTS_PANEL);
        effectsButton.RefreshView(effectsIsOpen);

        RefreshPreviewArea(zImageCapturedSinceLastRefresh);

        bool isCaptureAllowed = CameraHelper.CheckIfCaptureIsAllowed();
        
        captureButton.EnsureInteractivitySet(isCaptureAllowed);
    }

    private void RefreshPreviewArea(bool zImageCapturedSinceLastRefresh)
    {
        // This only activates the feed; nothing here hides it again before the next
        // BeforeFirstRefresh.
        if (zImageCapturedSinceLastRefresh == true)
        {
            mainFeed.EnsureActive(true);
        }
    }
}
