/// <summary>
/// Handles the party mimic photo screen: capturing a photo, toggling the camera effects overlay and
/// confirming the shot. Capture and effects clicks arrive through one button event and are split by
/// button type. Confirm sends the photo only while the party game state says no activity has been
/// sent yet. It then stops the activity, moves to the TV holding screen and resets the camera's
/// facing, effect and intent.
/// </summary>
public class MimicPhotoScreenInputHandler : InputHandler
{
	public void HandleEvent(MimicPhotoScreenGenericButtonClickedEventArgs zE)
	{
		MimicPhotoScreenState mimicPhotoScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as MimicPhotoScreenState;
		switch (zE.Type)
		{
		// The effects panel is closed before the picture is taken, and the tutorial moves to the
		// flick-to-send step for the captured photo.
		case eMimicPhotoScreenButtonType.CAPTURE:
			Dbg.Assert(mimicPhotoScreenState != null);
			if (mimicPhotoScreenState != null)
			{
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
				SystemInterface.ProcessRequest(new CameraTakePictureRequest(eCapturedPhotoPurpose.PARTY_MIMIC));
				SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TAKE_PHOTO, 0f, 0f));
			}
			break;
		case eMimicPhotoScreenButtonType.EFFECTS_PANEL:
			HandleEffectsButtonClicked();
			break;
		}
	}

	public void HandleEvent(MimicPhotoScreenConfirmButtonClickedEventArgs zE)
	{
		// ActivitySent gates the whole block, so a second confirm after sending does nothing.
		if (!SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ActivitySent)
		{
			SystemInterface.ProcessRequest(new PartyGameSendMimicPhotoRequest());
			SystemInterface.ProcessRequest(new StopActivityRequest());
			// After sending, the camera goes back to front-facing with no effect and the
			// party-holding intent, ready for the holding screen.
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, LookAtTvHoldingScreenInitialConfiguration.WithSmallCamera, GuiChangeScreenRequest.eChangePriority.NORMAL));
			SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.FRONT_FACING));
			SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
			SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
		}
	}

	/// <summary>
	/// Toggles the camera effects overlay between open and closed, but ignores clicks while the
	/// overlay is mid-transition.
	/// </summary>
	private void HandleEffectsButtonClicked()
	{
		CameraEffectsPanelOverlayState cameraEffectsPanelOverlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.CAMERA_EFFECTS_PANEL) as CameraEffectsPanelOverlayState;
		// A missing overlay state counts as not mid-transition, so the toggle goes ahead.
		if (cameraEffectsPanelOverlayState == null || !cameraEffectsPanelOverlayState.IsMidTransition)
		{
			bool isPanelOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
			if (isPanelOpen)
			{
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
			}
			else
			{
				SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL, null));
			}
			// The camera is marked as interacted and the click sound plays only when the toggle
			// actually happens.
			SystemInterface.ProcessRequest(new CameraMarkInteractedRequest());
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
		}
	}
}
