/// <summary>
/// Handles the profile portrait photo screen, with all of its buttons delivered through one click
/// event and split by type. Capture runs only when CameraHelper allows it. It closes the effects
/// panel, sets the party activity camera intent, takes a portrait and switches the screen to
/// photo-confirm mode. Use image ends the initial portrait step and asks ProfileFlowHelper for the
/// next screen after setting the photo. Cancel returns to the feed without a photo.
/// </summary>
public class ProfilePortraitPhotoScreenInputHandler : InputHandler
{
	public void HandleEvent(ProfilePortraitPhotoScreenGenericButtonClickedEventArgs zE)
	{
		switch (zE.Type)
		{
		case eProfilePortraitPhotoScreenButtonType.CAPTURE:
		{
			// When capture is not allowed the click is ignored, with no sound and no mode change.
			bool captureAllowed = CameraHelper.CheckIfCaptureIsAllowed();
			if (captureAllowed)
			{
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
				// The camera intent is set before the picture request so the capture uses the
				// party activity intent.
				SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_GAME_ACTIVITY));
				SystemInterface.ProcessRequest(new CameraTakePictureRequest(eCapturedPhotoPurpose.PARTY_PORTRAIT));
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TAKE_PHOTO, 0f, 0f));
				SystemInterface.ProcessRequest(new ProfilePortraitPhotoScreenChangeModeRequest(ProfilePortraitPhotoScreenState.eMode.PHOTO_CONFIRM));
			}
			break;
		}
		case eProfilePortraitPhotoScreenButtonType.USE_IMAGE:
		{
			SystemInterface.ProcessRequest(new PartyGameInitialPortraitEndRequest());
			// The next screen is chosen by ProfileFlowHelper from the SET_PHOTO step rather than
			// fixed here.
			GuiChangeScreenRequest nextScreenRequest = ProfileFlowHelper.GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState.SET_PHOTO);
			SystemInterface.ProcessRequest(nextScreenRequest);
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
			break;
		}
		case eProfilePortraitPhotoScreenButtonType.EFFECTS_PANEL:
		{
			// This toggle is decided by whether the overlay state exists, not by IsOverlayOpen.
			bool panelExists = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.CAMERA_EFFECTS_PANEL);
			if (panelExists)
			{
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
			}
			else
			{
				SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL, null));
			}
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
			break;
		}
		case eProfilePortraitPhotoScreenButtonType.CANCEL_PIC:
			SystemInterface.ProcessRequest(new ProfilePortraitPhotoScreenChangeModeRequest(ProfilePortraitPhotoScreenState.eMode.FEED_NO_PHOTO));
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
			break;
		}
	}
}
