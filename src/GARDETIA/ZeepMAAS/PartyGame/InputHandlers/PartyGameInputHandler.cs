/*
 * Handles the party game's answer choice and joker flow, plus two profile-screen events. Tapping
 * an answer highlights it and turns the joker toggle off. When the answer transition completes,
 * the handler either moves to the general holding screen or enters the joker-enabling state.
 * Confirming sends the answer to the console and starts the answers' leaving animation.
 */
using UnityEngine;

public class PartyGameInputHandler : InputHandler
{
	public void HandleEvent(ChooseAnswerScreenAnswerButtonClickedEventArgs zE)
	{
		// The answer text must parse as a decimal integer, since int.Parse throws for anything
		// else. Tapping the already chosen id returns early, so the sound, joker reset and
		// highlight requests do not repeat.
		int num = int.Parse(zE.Answer);
		if (num == SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId)
		{
			return;
		}
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.ANSWER_SELECT, 0f, 0f));
		SystemInterface.ProcessRequest(new PartyGameJokerUsedToggleRequest(false));
		SystemInterface.ProcessRequest(new PartyGameSetAnswerHighlightRequest(num));
	}

	public void HandleEvent(ChooseAnswerScreenTransitionStartEventArgs zE)
	{
	}

	public void HandleEvent(ChooseAnswerScreenAnswerTransitionCompleteEventArgs zE)
	{
		SystemInterface.ProcessRequest(new CameraShutdownTurnOffRequest());
		ChoosePlayerAnswerScreenState choosePlayerAnswerScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as ChoosePlayerAnswerScreenState;
		// The screen is left when it asks to leave, when jokers are disabled, or when the local
		// player has fewer than one joker left. For example, 0 jokers remaining takes this branch
		// even with jokers enabled. Otherwise the screen enters ENABLING_JOKER and the active
		// tutorial is cleared.
		if (choosePlayerAnswerScreenState.ShouldLeaveScreen || !SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled || SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().JokersRemaining < 1)
		{
			SystemInterface.ProcessRequest(new PartyGameAnswerScreenAnswerTransitionCompleteRequest(ChoosePlayerAnswerScreenState.eScreenFlowState.NO_JOKER_NO_ANSWERS));
			// The outro reflects whether a joker was used only while the current screen is
			// CHOOSE_PLAYER_ANSWER; on any other screen the standard transition is kept.
			eGuiScreenTransitionType generalHoldingTransition = eGuiScreenTransitionType.STANDARD_VANILLA;
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.CHOOSE_PLAYER_ANSWER)
			{
				if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed)
				{
					generalHoldingTransition = eGuiScreenTransitionType.CHOOSE_ANSWER_OUTRO_WITH_JOKER;
				}
				else
				{
					generalHoldingTransition = eGuiScreenTransitionType.CHOOSE_ANSWER_OUTRO_WITHOUT_JOKER;
				}
			}
			SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, generalHoldingTransition, eGuiScreenTransitionType.STANDARD_VANILLA, HoldingScreenInitialConfiguration.WithSmallCamera));
		}
		else
		{
			SystemInterface.ProcessRequest(new PartyGameAnswerScreenAnswerTransitionCompleteRequest(ChoosePlayerAnswerScreenState.eScreenFlowState.ENABLING_JOKER));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.NONE));
		}
	}

	public void HandleEvent(GuiUseJokerToggleInputEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameJokerUsedToggleRequest(zE.JokerUsed));
	}

	public void HandleEvent(GuiConfirmedUserInputEventArgs zE)
	{
		// The chosen answer goes to the console as an ANSWER information string before the screen
		// moves to ANSWERS_LEAVING.
		SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.ANSWER, zE.Answer));
		SystemInterface.ProcessRequest(new PartyGameChoosePlayerAnswerChangeScreenStateRequest(ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CARDS_SWOOSH_DOWN, 0f, 0f));
	}

	public void HandleEvent(ProfileFlowScreenGuestToggledEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameSetGuestToggleRequest());
	}

	public void HandleEvent(ProfileFlowScreenDisconnectInputEventArgs zE)
	{
		// Disconnecting only asks for confirmation here by opening a binary popup; no disconnect
		// request is sent.
		BinaryPopupOverlayInitialConfiguration popupConfig = BinaryPopupOverlayInitialConfiguration.BuildDisconnectPopupConfig();
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, popupConfig));
	}
}
