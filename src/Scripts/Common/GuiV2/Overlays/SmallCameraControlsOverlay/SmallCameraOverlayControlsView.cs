/*
 * Syncs the small camera controls with app state on each refresh. The connecting visual and the
 * effects toggle follow whether the CAMERA_EFFECTS_PANEL overlay is open. The capture button's
 * interactivity follows CameraHelper's capture check. BeforeFirstRefresh only readies the effects
 * toggle.
 */
using UnityEngine;

public class SmallCameraOverlayControlsView : GuiInteractiveElementViewContainer {
	
	[SerializeField]
	private GameObject effectsPanelConnectingVisual;

	[SerializeField]
	private ButtonInteractionToggleView effectsButton;

	[SerializeField]
	private GuiSimpleButtonView captureButton;
	
	#region Public Methods
	public void BeforeFirstRefresh() {
		effectsButton.BeforeFirstRefresh();
	}

	public void RefreshView() {
		bool effectsPanelOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
		effectsPanelConnectingVisual.EnsureActive(effectsPanelOpen);
		effectsButton.RefreshView(effectsPanelOpen);

		bool captureAllowed = CameraHelper.CheckIfCaptureIsAllowed();
		captureButton.EnsureInteractivitySet(captureAllowed);
	}
	#endregion
}
