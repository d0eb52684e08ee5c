/*
 * Manages the capture area of the take-photo screen. Each RefreshView begins the Sequence for a
 * newly requested mode, updates the effects button from whether the camera effects overlay is
 * open, and refreshes the confirmation owner with its edit button allowed. Unless the screen is
 * mid-transition, it also advances the current mode's sequence by frame time. BeforeFirstRefresh
 * must run first so that displayedMode is cleared and the first refresh begins a sequence.
 */
using UnityEngine;

  public class TakePhotoScreenCaptureAreaView : MonoBehaviour
{

  [SerializeField]
  private ButtonInteractionToggleView effectsButton;

  [SerializeField]
  private ConfirmationOwnerView confirmationOwner;

  [SerializeField]
  private Sequence drawingConfirmationSequence;
  [SerializeField]
  private Sequence drawingFeedSequence;
  private eTakePhotoScreenCaptureAreaMode? displayedMode;

  public void BeforeFirstRefresh()
  {
    // Clearing the mode forces DisplayMode on the next refresh, even if that mode matches the one
    // shown before.
    this.displayedMode = new eTakePhotoScreenCaptureAreaMode?();
    this.confirmationOwner.Activate();
    this.effectsButton.BeforeFirstRefresh();
    this.confirmationOwner.BeforeFirstRefresh();
  }

  public void RefreshView(eTakePhotoScreenCaptureAreaMode zNewMode, bool zImageCapturedSinceLastRefresh, bool zIsImageEditActive, bool zIsMidTransition)
  {
    if (!this.displayedMode.HasValue || this.displayedMode.Value != zNewMode)
      this.DisplayMode(zNewMode);
    bool zIsActive = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
    this.effectsButton.RefreshView(zIsActive);
    this.confirmationOwner.RefreshView(zIsImageEditActive, true);
    if (zIsMidTransition)
      return;
    this.RefreshTransitions();
  }

  /// <summary>
  /// Modes other than the two drawing modes have no sequence and are not advanced.
  /// </summary>
  private void RefreshTransitions()
  {
    eTakePhotoScreenCaptureAreaMode? displayedMode = this.displayedMode;

    if (displayedMode.HasValue)
    {
      switch (displayedMode.Value)
      {
        case eTakePhotoScreenCaptureAreaMode.DRAWING_FEED:
          this.drawingFeedSequence.Advance(Time.deltaTime);
          break;
        case eTakePhotoScreenCaptureAreaMode.DRAWING_CONFIRMATION:
          this.drawingConfirmationSequence.Advance(Time.deltaTime);
          break;
      }
    }
  }

  /// <summary>
  /// Displays a new capture area mode, starting its sequence.
  /// </summary>
  private void DisplayMode(eTakePhotoScreenCaptureAreaMode zNewMode)
  {
    switch (zNewMode)
    {
      case eTakePhotoScreenCaptureAreaMode.DRAWING_FEED:
        this.drawingFeedSequence.Begin();
        break;
      case eTakePhotoScreenCaptureAreaMode.DRAWING_CONFIRMATION:
        this.drawingConfirmationSequence.Begin();
        break;
      default:
	    break;
    }

    // Record the new mode.

    this.displayedMode = zNewMode;
  }
}
