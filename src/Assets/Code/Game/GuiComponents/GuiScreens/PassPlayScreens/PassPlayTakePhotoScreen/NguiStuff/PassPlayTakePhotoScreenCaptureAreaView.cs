/*
 * Refreshes the photo capture controls. The effects toggle mirrors whether the camera effects
 * panel overlay is open, and the capture button's interactivity follows CameraHelper's check.
 */
using UnityEngine;

public class PassPlayTakePhotoScreenCaptureAreaView : MonoBehaviour 
{
  [SerializeField]
  private ButtonInteractionToggleView effectsButton;

  [SerializeField]
  private GuiSimpleButtonView captureButton;

  public void BeforeFirstRefresh()
  {
    effectsButton.BeforeFirstRefresh();
  }

  public void RefreshView(bool zImageCapturedSinceLastRefresh, ePassPlayTakePhotoScreenFlowState zFlowState)
  {
    // While the confirmation is shown, both controls keep their last state.
    if(zFlowState == ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION)
    {
      return;
    }
    
    bool effectsAreDisplayed = StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
    effectsButton.RefreshView(effectsAreDisplayed);

    ManageCaptureButton();
  }

  private void ManageCaptureButton()
  {
    // Rechecked on every refresh, so the button follows changes without needing an event.
    bool captureIsAllowed = CameraHelper.CheckIfCaptureIsAllowed();
    captureButton.EnsureInteractivitySet(captureIsAllowed);
  }
}
