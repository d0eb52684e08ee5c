/*
 * Handles the small camera overlay's buttons, dispatching on button type. The buttons capture a
 * party portrait, toggle the camera effects panel overlay, or turn the camera shutdown panel on or
 * off. Each action ends with a sound request, and unlisted button types are ignored.
 */
using System;
using UnityEngine;

public class SmallCameraOverlayInputHandler : InputHandler
{
	public SmallCameraOverlayInputHandler()
	{
	}

	public void HandleEvent(SmallCameraOverlayGenericButtonClickedEventArgs zE)
	{
		switch (zE.Type)
		{
		case eSmallCameraOverlayButtonType.CAPTURE_BUTTON:
			this.HandleCaptureButtonClicked();
			break;
		case eSmallCameraOverlayButtonType.EFFECTS_BUTTON:
			this.HandleEffectsButtonClicked();
			break;
		case eSmallCameraOverlayButtonType.OPEN_PANEL_BUTTON:
			this.HandleOpenPanelButtonClicked();
			break;
		case eSmallCameraOverlayButtonType.CLOSE_PANEL_BUTTON:
			this.HandleClosePanelButtonClicked();
			break;
		}
	}

	private void HandleCaptureButtonClicked()
	{
		// An open effects panel is closed before the picture is taken.
		bool flag = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
		if (flag)
		{
			base.SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
		}
		base.SystemInterface.ProcessRequest(new CameraTakePictureRequest(eCapturedPhotoPurpose.PARTY_PORTRAIT));
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TAKE_PHOTO, 0f, 0f));
	}

	private void HandleEffectsButtonClicked()
	{
		CameraEffectsPanelOverlayState cameraEffectsPanelOverlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.CAMERA_EFFECTS_PANEL) as CameraEffectsPanelOverlayState;
		// Clicks that arrive while the panel is mid-transition are dropped completely, with no
		// sound and no interaction mark. A missing panel state counts as not transitioning.
		if (cameraEffectsPanelOverlayState != null && cameraEffectsPanelOverlayState.IsMidTransition)
		{
			return;
		}
		// This toggles the panel: it closes it if open, otherwise opens it with no initial
		// configuration. Either way, the camera is then marked as interacted.
		bool flag = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
		if (flag)
		{
			base.SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
		}
		else
		{
			base.SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL, null));
		}
		base.SystemInterface.ProcessRequest(new CameraMarkInteractedRequest());
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}

	private void HandleOpenPanelButtonClicked()
	{
		base.SystemInterface.ProcessRequest(new CameraShutdownTurnOnRequest(true));
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}

	private void HandleClosePanelButtonClicked()
	{
		base.SystemInterface.ProcessRequest(new CameraShutdownTurnOffRequest());
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}

	/// <summary>
	/// Looks up the small camera overlay state; the as-cast gives null when the stored state is of
	/// another type.
	/// </summary>
	private SmallCameraOverlayState RetrieveState()
	{
		SmallCameraOverlayState overlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.SMALL_CAMERA) as SmallCameraOverlayState;
		return overlayState;
	}
}
