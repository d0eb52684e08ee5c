/*
 * Routes text-entry screen input to requests according to the screen's intent. Answer updates push
 * the text into either the active UGC writing creation or the party-game answer. Closing the
 * keyboard or deselecting the input moves the screen into CONFIRMING mode and, for party-game
 * entry, switches the tutorial to the flick-to-send hint. Confirming either shelves the UGC
 * creation and returns to the writing challenge screen, or completes the party-game text entry and
 * sends the player to the look-at-TV holding screen.
 */
using System;

public class TextEntryScreenInputHandler : InputHandler
{
	public void HandleEvent(TextEntryScreenAnswerUpdateEventArgs zE)
	{
		switch (zE.Type)
		{
			// Opening the keyboard needs no request. Text is pushed only when it changes and when
			// the keyboard closes.
			case TextEntryScreenAnswerUpdateEventArgs.eType.KEYBOARD_OPEN:
				break;
			case TextEntryScreenAnswerUpdateEventArgs.eType.KEYBOARD_CLOSED:
				// The final text is sent before the mode switches to CONFIRMING.
				SendTextEntryUpdatedText(zE.Answer);
				SystemInterface.ProcessRequest(new TextEntryScreenChangeCurrentModeRequest(eTextEntryScreenMode.CONFIRMING));

				// This handler expects the text-entry screen to be current when the keyboard
				// closes.
				TextEntryScreenState textEntryState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TextEntryScreenState;
				if(textEntryState.Intent == eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY)
				{
					SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
				}
				break;
			case TextEntryScreenAnswerUpdateEventArgs.eType.TEXT_ENTRY_CHANGED:
				SendTextEntryUpdatedText(zE.Answer);
				break;
			default:
				break;
		}
	}

	public void HandleEvent(TextEntryScreenConfirmButtonClickedEventArgs zE)
	{
		switch (zE.Intent)
		{
			case eTextEntryIntent.UGC:
				SystemInterface.ProcessRequest(new UgcShelveActiveCreationRequest());
				// After shelving, the user returns to the writing challenge screen and the confirm
				// sound plays.
				UGCChallengeScreenInitialConfiguration initialConfig = new UGCChallengeScreenInitialConfiguration(eUgcChallengeType.WRITING, false);
				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CHALLENGE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, initialConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED,0,0));
				break;
			case eTextEntryIntent.PARTY_GAME:
				//Will have already sent the request
				if(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ActivitySent)
				{
					// Once ActivitySent is set, nothing below runs again: no sound, no flow
					// completion and no state or screen change.
					return;
				}

				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0, 0));
				SystemInterface.ProcessRequest(new PartyGameTextEntryScreenCompleteFlowRequest());

				// The state moves to WAIT_FOR_PLAYERS_TEXT_ENTRIES and then straight on to
				// WAIT_BETWEEN_QUESTION, both before the holding screen is requested.
				SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_FOR_PLAYERS_TEXT_ENTRIES));
				SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));

				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, LookAtTvHoldingScreenInitialConfiguration.WithSmallCamera, GuiChangeScreenRequest.eChangePriority.NORMAL));
				break;
		}
	}

	public void HandleEvent(TextEntryScreenBacktoWritingEventArgs zE)
	{
		// Returning to writing clears the active tutorial, which removes any flick-to-send hint
		// set on entering CONFIRMING.
		SystemInterface.ProcessRequest(new TextEntryScreenChangeCurrentModeRequest(eTextEntryScreenMode.WRITING));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.NONE));
	}

	public void HandleEvent(TextEntryScreenInputDeselectedEvent zE)
	{
		// Deselection reaches the same mode and tutorial as KEYBOARD_CLOSED but sends no text
		// update.
		SystemInterface.ProcessRequest(new TextEntryScreenChangeCurrentModeRequest(eTextEntryScreenMode.CONFIRMING));
		TextEntryScreenState textEntryState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TextEntryScreenState;
		if(textEntryState.Intent == eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY)
		{
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
		}
	}

	/// <summary>
	/// The destination is chosen by the screen's intent. CHALLENGE_QUESTION text goes to the active
	/// UGC writing creation, PARTY_GAME_TEXT_ENTRY text goes to the party-game answer, and any
	/// other intent is logged as unhandled and the text is dropped.
	/// </summary>
	private void SendTextEntryUpdatedText(string zText)
	{
		TextEntryScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TextEntryScreenState;
		switch (screenState.Intent)
		{
			case eTextEntryScreenIntent.CHALLENGE_QUESTION:
				SystemInterface.ProcessRequest(new UgcSetTextOnActiveWritingCreationRequest(zText));
				break;
			case eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY:
				SystemInterface.ProcessRequest(new PartyGameAnswerTextUpdateRequest(zText));
				break;
			default:
				screenState.Intent.LogUnhandledError();
				break;
		}
	}
}
