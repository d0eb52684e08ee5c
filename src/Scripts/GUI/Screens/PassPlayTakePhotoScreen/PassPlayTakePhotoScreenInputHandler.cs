/// <summary>
/// Handles the pass-and-play photo screen. Capture closes the effects panel, takes a picture for
/// the drawing canvas and shows a confirmation step. Retake returns to the live feed. Confirm
/// switches the game flow to drawing and clears the camera effect and intent. It then starts
/// drawing and opens the drawing screen with the first-time intro transition. The effects and
/// switch-camera buttons toggle the effects overlay and the camera direction.
/// </summary>
public class PassPlayTakePhotoScreenInputHandler : InputHandler
{
	public void HandleEvent(PassPlayTakePhotoScreenRetakePhotoButtonEvent zE)
	{
		SystemInterface.ProcessRequest(new PassPlayTakePhotoChangeFlowStateRequest(ePassPlayTakePhotoScreenFlowState.SHOWING_FEED));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}

	public void HandleEvent(PassPlayTakePhotoScreenCaptureButtonEvent zE)
	{
		SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
		SystemInterface.ProcessRequest(new CameraTakePictureRequest(eCapturedPhotoPurpose.PASS_PLAY_DRAWING_CANVAS));
		// The confirmation step is requested after the picture request, so it shows once the
		// capture has been issued.
		SystemInterface.ProcessRequest(new PassPlayTakePhotoChangeFlowStateRequest(ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TAKE_PHOTO, 0f, 0f));
	}

	public void HandleEvent(PassPlayTakePhotoScreenConfirmButtonEvent zE)
	{
		// The camera is cleared to no effect and no intent before drawing starts, since the photo
		// step is over.
		SystemInterface.ProcessRequest(new PassPlayChangeFlowStateRequest(PassPlayState.eGameFlowState.DRAWING));
		SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.NONE));
		SystemInterface.ProcessRequest(new PassPlayStartDrawingRequest());
		UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.CreationState.ChallengeId);
		DrawingScreenInitialConfiguration drawingScreenInitialConfiguration = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.PassPlayDrawing);
		// Uses the first pass-it-on description, as a string id, for the first drawing turn.
		drawingScreenInitialConfiguration.InstructionText = challenge.GetPassItOnDescription();
		drawingScreenInitialConfiguration.InstructionTextIsStringId = true;
		// The first drawing turn uses DRAWING_INTRO_PASS_PLAY_DELAY_FIRST_TIME as its intro
		// transition.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.DRAWING_INTRO_PASS_PLAY_DELAY_FIRST_TIME, drawingScreenInitialConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
	}

	public void HandleEvent(PassPlayTakePhotoScreenEffectsButtonEvent zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
		// Whether to open or close depends on IsOverlayOpen at the time of the click.
		bool isPanelOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
		if (isPanelOpen)
		{
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
		}
		else
		{
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL, null));
		}
		SystemInterface.ProcessRequest(new CameraMarkInteractedRequest());
	}

	public void HandleEvent(PassPlayTakePhotoScreenSwitchCameraButtonEvent zE)
	{
		eCameraFacingDirection currentCameraDirection = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection;
		// FRONT_FACING flips to REAR_FACING; any other current direction maps to FRONT_FACING.
		eCameraFacingDirection targetDirection = ((currentCameraDirection == eCameraFacingDirection.FRONT_FACING) ? eCameraFacingDirection.REAR_FACING : eCameraFacingDirection.FRONT_FACING);
		SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(targetDirection));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}
}
