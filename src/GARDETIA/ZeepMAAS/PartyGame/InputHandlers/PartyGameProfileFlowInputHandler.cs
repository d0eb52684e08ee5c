/*
 * Drives the local player's profile creation: picking and confirming a card, entering a name,
 * editing parts from the confirm screen, sending the finished profile, and disconnecting. Confirm
 * steps end the current stage and ask ProfileFlowHelper for the request that opens the next
 * screen, passing the stage just finished. Editing from the confirm screen jumps straight to the
 * card, name or photo screen. Sending the profile also records any attached UGC creation and moves
 * the party game state to GAME_START_PROFILE_CONFIRMED.
 */
using UnityEngine;

public class PartyGameProfileFlowInputHandler : InputHandler
{
	public void HandleEvent(CardEntryScreenConfirmCardEventArgs zE)
	{
		// The card entry screen must be current, since the chosen card id is read from its state;
		// the assert checks this.
		CardEntryScreenState cardEntryScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as CardEntryScreenState;
		Dbg.Assert(cardEntryScreenState != null);
		// Steps run in this order: end card entry with the chosen id, turn the camera to front
		// facing, request the screen that follows the SET_CARD stage, then play the confirm sound.
		SystemInterface.ProcessRequest(new PartyGameCardEntryEndRequest(cardEntryScreenState.ChosenCardId));
		SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.FRONT_FACING));
		SystemInterface.ProcessRequest(ProfileFlowHelper.GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState.SET_CARD));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
	}

	public void HandleEvent(PartyGameProfileSendToServerArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameProfileSendToServerRequest());
		string selectedUGCId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SelectedUGCId;
		// A null SelectedUGCId means no creation is attached, so nothing is recorded; the profile
		// is still sent and the state still advances.
		if (selectedUGCId != null)
		{
			SystemInterface.ProcessRequest(new RecordUgcCreationUsedInPartyGameRequest(selectedUGCId));
		}
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.GAME_START_PROFILE_CONFIRMED));
	}

	public void HandleEvent(CardEntryScreenCardButtonClickedEventArgs zE)
	{
		// A card tap only plays a sound and requests the card id change; ending card entry and
		// changing screen wait for the confirm event.
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PROFILE_CARD_SELECT, 0f, 0f));
		SystemInterface.ProcessRequest(new PartyGameSetCardIdRequest(zE.CardId));
	}

	public void HandleEvent(PartyGameProfileFlowControlEventArgs zE)
	{
		switch (zE.Type)
		{
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.CONFIRM:
			// CONFIRM leaves the profile flow for the general holding screen with a small camera,
			// sets the holding camera intent and turns the camera shutdown on.
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.CONFIRM_PROFILE_OUTRO_PROFILE_FLOW, eGuiScreenTransitionType.STANDARD_VANILLA, HoldingScreenInitialConfiguration.WithSmallCamera));
			SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
			SystemInterface.ProcessRequest(new CameraShutdownTurnOnRequest(true));
			break;
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_CARD:
		{
			CardEntryScreenInitialConfiguration zScreenInitialConfiguration = new CardEntryScreenInitialConfiguration();
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CARD_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, zScreenInitialConfiguration));
			break;
		}
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_NAME:
		{
			NameEntryScreenInitialConfiguration zScreenInitialConfiguration3 = NameEntryScreenInitialConfiguration.nothing;
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.NAME_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, zScreenInitialConfiguration3));
			break;
		}
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_PHOTO:
		{
			// The camera faces front and switches to the activity intent before the portrait photo
			// screen opens with the helper's configuration.
			SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.FRONT_FACING));
			SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_GAME_ACTIVITY));
			ProfilePortraitPhotoScreenInitialConfiguration zScreenInitialConfiguration2 = ProfileFlowHelper.PhotoScreenInitialConfig();
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PROFILE_PORTRAIT_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, zScreenInitialConfiguration2));
			break;
		}
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.EDIT_GO_TO_CONFIRM_SCREEN:
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CONFIRM_PROFILE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
			break;
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.DISCONNECT:
			// The disconnect is requested first. A pause overlay is closed only when one exists,
			// and then the GUI returns to the initial screen.
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.PAUSE))
			{
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.PAUSE));
			}
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA));
			break;
		// NONE, and any value not listed, does nothing.
		case PartyGameProfileFlowControlEventArgs.eProfileFlowEventType.NONE:
			break;
		}
	}

	/// <summary>
	/// Behaves the same as PartyGameInputHandler's handler for this event: only a confirmation
	/// popup opens.
	/// </summary>
	public void HandleEvent(ProfileFlowScreenDisconnectInputEventArgs zE)
	{
		BinaryPopupOverlayInitialConfiguration popupConfig = BinaryPopupOverlayInitialConfiguration.BuildDisconnectPopupConfig();
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, popupConfig));
	}

	public void HandleEvent(NameEntryScreenUserInputEventArgs zE)
	{
		switch (zE.Type)
		{
		case NameEntryScreenUserInputEventArgs.eType.KEYBOARD_OPEN:
			break;
		case NameEntryScreenUserInputEventArgs.eType.NAME_CHANGED:
			// Typing sends only a GUI name input update; the player name update request is made on
			// a confirm.
			SystemInterface.ProcessRequest(new GUINameInputUpdateRequest(zE.Name));
			break;
		case NameEntryScreenUserInputEventArgs.eType.KEYBOARD_CLOSED_CANCEL:
			// Cancelling puts the GUI text back to the stored LocalPlayerName, dropping what was
			// typed.
			SystemInterface.ProcessRequest(new GUINameInputUpdateRequest(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerName));
			break;
		case NameEntryScreenUserInputEventArgs.eType.KEYBOARD_CLOSED_CONFIRM:
		{
			// The name update is requested on every keyboard confirm, even when the name is too
			// short to advance.
			SystemInterface.ProcessRequest(new PartyGameUpdatePlayerNameRequest(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId, zE.Name));
			string name = zE.Name;
			// The flow advances only for a name of at least MIN_NAME_LENGTH characters while the
			// stage is still SET_NAME. A name one character short, or a confirm after the stage
			// has moved on, updates the name without changing screen.
			if (name.Length >= PartyGameState.MIN_NAME_LENGTH && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ProfileCreationState == PartyGameState.ePartyGameProfileCreationState.SET_NAME)
			{
				SystemInterface.ProcessRequest(new PartyGameNameEntryEndRequest());
				SystemInterface.ProcessRequest(ProfileFlowHelper.GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState.SET_NAME));
				SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
			}
			break;
		}
		case NameEntryScreenUserInputEventArgs.eType.CONFIRM_NAME:
			// CONFIRM_NAME has no length or stage check. It always requests the name update, ends
			// name entry, opens the screen after SET_NAME, sets the flick tutorial and plays the
			// confirm sound.
			SystemInterface.ProcessRequest(new PartyGameUpdatePlayerNameRequest(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId, zE.Name));
			SystemInterface.ProcessRequest(new PartyGameNameEntryEndRequest());
			SystemInterface.ProcessRequest(ProfileFlowHelper.GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState.SET_NAME));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
			break;
		}
	}
}
