/*
 * Turns connectivity and party-game events into requests, passing them one at a time to
 * SystemInterface.ProcessRequest. Handlers read the state they need from the StateManager
 * singleton: party-game progress, the current GUI screen and overlays, the camera intent, the
 * running activity and the server connection. Many handlers issue several requests in a fixed
 * order, usually a game-state change, then an activity start, then a screen change and last camera
 * settings. A few handlers return early when flags such as AnswerSent, JokerSent or ActivitySent
 * show the work was already done. Private helpers share the disconnect popup, the UGC popup,
 * overlay closing and texture purging among several handlers.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds no fields, so every decision is made from StateManager state read at the moment an event
/// arrives and from the event's own data.
/// </summary>
public class ConsoleConnectivityInputHandler : InputHandler
{
	public ConsoleConnectivityInputHandler() { }

	//Party Game

	public void HandleEvent(PlayerJoinedGameEventArgs zE)
	{
		// LOCAL and NETWORK players produce the same join request and differ only in its type
		// flag; any other player type falls through the switch and sends nothing.
		switch (zE.Type)
		{
			case PlayerJoinedGameEventArgs.ePlayerType.LOCAL:
				SystemInterface.ProcessRequest(new PartyGamePlayerJoinedRequest(PartyGamePlayerJoinedRequest.eType.LOCAL, zE.PlayerId, zE.SlotId, zE.UDPPortOffset, zE.OldPlayerId, zE.PlayerNetworkGUID, zE.PlayerUUID, zE.PlayerPSNID, zE.DisplayName));
				break;
			case PlayerJoinedGameEventArgs.ePlayerType.NETWORK:
				SystemInterface.ProcessRequest(new PartyGamePlayerJoinedRequest(PartyGamePlayerJoinedRequest.eType.NETWORK, zE.PlayerId, zE.SlotId, zE.UDPPortOffset, zE.OldPlayerId, zE.PlayerNetworkGUID, zE.PlayerUUID, zE.PlayerPSNID, zE.DisplayName));
				break;
		}
	}

	public void HandleEvent(AssignPlayerIdEventArgs zE)
	{
		// Forwards only the id the server assigned; the request decides how it is stored.
		SystemInterface.ProcessRequest(new PartyGameAssignPlayerIdRequest(zE.PlayerId));
	}

	public void HandleEvent(PlayerLeftGameEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGamePlayerLeftRequest(zE.PlayerId));
	}

	public void HandleEvent(PlayerNameReceivedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameUpdatePlayerNameRequest(zE.PlayerId, zE.PlayerName));
	}

	public void HandleEvent(PlayerPortraitReceivedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameUpdatePlayerPortraitRequest(zE.PlayerId, zE.PortraitId, zE.Texture));
	}

	public void HandleEvent(PlayerJokerSyncReceivedEventArgs zE)
	{
		// Jokers reported for any player go through the same update request that the joker-screen
		// handler below sends for the local player.
		SystemInterface.ProcessRequest(new PartyGameUpdateJokersRemainingRequest(zE.PlayerId, zE.JokersNum));
	}

	public void HandleEvent(GameSessionEventArgs zE)
	{
		// Passes the session id on unchanged.
		SystemInterface.ProcessRequest(new PartyGameUpdateGameSessionIdRequest(zE.SessionId));
	}

	public void HandleEvent(GameStartedEventArgs zE)
	{
		// With no Wi-Fi available the start event is dropped, so neither the start request nor the
		// screen change is issued.
		if (!WifiInformation.IsWifiAvailable)
		{
			return;
		}

		// Proceeds when the debug server is active, whatever the connection status, or when the
		// connection status is CONNECTED on any server.
		if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer == DebugConsoleConnectivityState.GameServer.DEBUG_SERVER
			|| SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.ConnectionState.Status == DebugConsoleConnectionState.eConnectionStatus.CONNECTED)
		{
			// Starts only from GAME_NOT_STARTED, so a repeated start event after the game has
			// begun does not restart it or send the player back to the joined screen.
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState == PartyGameState.ePartyGameState.GAME_NOT_STARTED)
			{
				SystemInterface.ProcessRequest(new PartyGameStartRequest());
				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.JOINED_GAME));
			}
		}
	}

	public void HandleEvent(SetQuestionIndexEventArgs zE)
	{
		// Scenario, round type and question travel together in one request: this handler replaces
		// only the question index and keeps the current scenario and round type.
		Scenario.eScenarioType scenario = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentScenario;
		RoundTypeEnumUtil.eRoundType roundType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType;
		int questionId = zE.QuestionIndex;
		SystemInterface.ProcessRequest(new PartyGameScenarioRoundQuestionRequest(scenario, roundType, questionId));
	}

	public void HandleEvent(SetRoundTypeEventArgs zE)
	{
		Scenario.eScenarioType scenario = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentScenario;
		RoundTypeEnumUtil.eRoundType roundType = zE.RoundType;
		// A new round type is paired with the question after the current one, so a
		// CurrentQuestionId of 4 produces a request for question 5.
		int questionId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentQuestionId + 1;
		SystemInterface.ProcessRequest(new PartyGameScenarioRoundQuestionRequest(scenario, roundType, questionId));
	}

	public void HandleEvent(SetScenarioEventArgs zE)
	{
		// Only the scenario changes; the round type and question id are kept as they stand.
		Scenario.eScenarioType scenario = zE.Scenario;
		RoundTypeEnumUtil.eRoundType roundType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType;
		int questionId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentQuestionId;
		SystemInterface.ProcessRequest(new PartyGameScenarioRoundQuestionRequest(scenario, roundType, questionId));
	}

	public void HandleEvent(SetJokersEnabledEventArgs zE)
	{
		// Forwards the flag as it arrives; AnswerQuestionDirectCommand also sets the same flag
		// from its own event data.
		SystemInterface.ProcessRequest(new PartyGameSetJokersEnabledRequest(zE.JokerEnabled));
	}

	public void HandleEvent(JokerScreenDirectCommandEventArgs zE)
	{
		// The joker count is stored for the local player before the JOKER_EARNED screen opens, and
		// that screen gets both the previous and current counts.
		SystemInterface.ProcessRequest(new PartyGameUpdateJokersRemainingRequest(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId, zE.CurrentJokerCount));
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.JOKER_EARNED, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, new JokerEarnedScreenInitialConfiguration(zE.PreviousJokerCount, zE.CurrentJokerCount)));
	}

	public void HandleEvent(IdleDirectCommandEventArgs zE)
	{
		// Sets the waiting state first, then the holding camera intent, then the holding screen
		// with the small camera preview.
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, HoldingScreenInitialConfiguration.WithSmallCamera));
	}

	public void HandleEvent(SendAnswerDirectCommandEventArgs zE)
	{
		// AnswerSent guards against sending the same answer twice when the command repeats.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.AnswerSent)
		{
			return;
		}

		// The chosen answer id is sent as its decimal string, for example id 3 becomes "3",
		// followed by the request that finishes the choose-answer step.
		SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.ANSWER, SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId.ToString()));
		SystemInterface.ProcessRequest(new ConsoleConnectivityChooseAnswerFinishedDirectCommandRequest());
	}

	public void HandleEvent(SendJokerDirectCommandEventArgs zE)
	{
		// JokerSent stops a second joker request for the same question.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerSent)
		{
			return;
		}

		SystemInterface.ProcessRequest(new ConsoleConnectivitySendJokerRequest());
	}

	public void HandleEvent(UsingJokerFinishedDirectCommandEventArgs zE)
	{
		// The outro stays STANDARD_VANILLA unless the player is leaving the answer-choice screen,
		// where it depends on whether a joker was used.
		eGuiScreenTransitionType outroTransitionType = eGuiScreenTransitionType.STANDARD_VANILLA;

		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.CHOOSE_PLAYER_ANSWER)
		{
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed)
			{
				outroTransitionType = eGuiScreenTransitionType.CHOOSE_ANSWER_OUTRO_WITH_JOKER;
			}
			else
			{
				outroTransitionType = eGuiScreenTransitionType.CHOOSE_ANSWER_OUTRO_WITHOUT_JOKER;
			}
		}

		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
		// The second argument is the outro of the screen being left and the third is the intro of
		// the holding screen.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, outroTransitionType, eGuiScreenTransitionType.STANDARD_VANILLA, HoldingScreenInitialConfiguration.WithSmallCamera));
	}

	public void HandleEvent(WaitScreenToTakePhotoScreenDirectCommandEventArgs zE)
	{
		// Uses the same three-step sequence as the idle command: waiting state, holding camera,
		// holding screen with small camera.
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, HoldingScreenInitialConfiguration.WithSmallCamera));
	}

	public void HandleEvent(AnswerQuestionDirectCommandEventArgs zE)
	{
		// Answer images are rebuilt unless the debug server is active and the round is not
		// QUICK_DRAW; on the debug server only quick-draw rounds rebuild them.
		if (SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer != DebugConsoleConnectivityState.GameServer.DEBUG_SERVER
			|| SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.QUICK_DRAW)
		{
			// Clearing first stops images from an earlier question staying alongside the new set.
			SystemInterface.ProcessRequest(new PartyGameClearAnswerImagesRequest());

			for (int i = 0; i < zE.ImageGUIDs.Count; ++i)
			{
				string ImageGUID = zE.ImageGUIDs[i];

				// Answer slots are numbered from 1, so GUIDs [a, b, c] fill slots 1, 2 and 3; the
				// name is left empty because the event carries none.
				SystemInterface.ProcessRequest(new PartyGameAnswerImageResourceSetRequest(i + 1, ImageGUID, string.Empty));
			}
		}

		// Joker availability and answering are reset before the state becomes QUESTION_ANSWERS,
		// and the answer screen and its flick tutorial are requested last.
		SystemInterface.ProcessRequest(new PartyGameSetJokersEnabledRequest(zE.jokersEnabled));
		SystemInterface.ProcessRequest(new PartyGameResetAnsweringRequest());
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.QUESTION_ANSWERS));
		SystemInterface.ProcessRequest(new ConsoleConnectivityAnswerQuestionDirectCommandRequest());
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CHOOSE_PLAYER_ANSWER));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_ANSWER));
	}

	public void HandleEvent(DrawingHoldingScreenDirectCommandEventArgs zE)
	{
		// Sets the custom text on the object returned by Clone, not on the shared
		// WithoutSmallCamera preset.
		OtherPhotoHoldingScreenInitialConfiguration config = OtherPhotoHoldingScreenInitialConfiguration.WithoutSmallCamera.Clone();
		config.CustomText = zE.HoldingScreenText;

		// The screen change is requested before the state moves to WAIT_BETWEEN_QUESTION, the
		// reverse of the order in the idle handler.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.OTHER_PHOTO_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
	}

	public void HandleEvent(UGCHoldingScreenDirectCommandEventArgs zE)
	{
		// Follows the same pattern as the drawing holding screen, but uses the UGC holding screen
		// and its configuration type.
		OtherUgcHoldingScreenInitialConfiguration config = OtherUgcHoldingScreenInitialConfiguration.WithoutSmallCamera.Clone();
		config.CustomText = zE.HoldingScreenText;

		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.OTHER_UGC_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
	}

	public void HandleEvent(HoldingScreenDirectCommandEventArgs zE)
	{
		eGuiScreenType currentScreen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;

		// Leaving the text entry screen plays its submit-answer outro; every other current screen
		// leaves with the vanilla outro.
		eGuiScreenTransitionType outroScreenTransition = currentScreen == eGuiScreenType.TEXT_ENTRY
			? eGuiScreenTransitionType.TEXT_ENTRY_SUBMIT_ANSWER_OUTRO
			: eGuiScreenTransitionType.STANDARD_VANILLA;

		HoldingScreenInitialConfiguration config = HoldingScreenInitialConfiguration.WithoutSmallCamera.Clone();
		config.CustomText = zE.HoldingScreenText;
		// Marks whether CustomText is a string id to look up or literal text, as the event states.
		config.CustomTextIsStringId = zE.TextIsStringId;

		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, outroScreenTransition, eGuiScreenTransitionType.STANDARD_VANILLA, config));

		// Only a REJOIN holding screen is also recorded as a rejoin in telemetry, after the screen
		// change has been requested.
		if (zE.HoldingScreenType == NetworkLibrary.eHoldingScreenType.REJOIN)
		{
			SystemInterface.ProcessRequest(new TelemetryRecordGameRejoinRequest());
		}
	}

	public void HandleEvent(TextEntryFinishedDirectCommandEventArgs zE)
	{
		// ActivitySent stops a second completion of the text entry flow.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ActivitySent)
		{
			return;
		}

		SystemInterface.ProcessRequest(new PartyGameTextEntryScreenCompleteFlowRequest());
		// Two state changes are requested in a row, and WAIT_BETWEEN_QUESTION is the last of them.
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_FOR_PLAYERS_TEXT_ENTRIES));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
	}

	public void HandleEvent(DrawingFinishedDirectCommandEventArgs zE)
	{
		// Finishes the drawing flow before moving to the waiting state.
		SystemInterface.ProcessRequest(new PartyGameDrawingScreenCompleteFlowRequest());
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
	}

	public void HandleEvent(ContinueButtonDirectCommandEventArgs zE)
	{
		// The state change and the connectivity request go out before the transition is chosen, so
		// both are sent on every screen.
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.QUESTION_CONTINUE));
		SystemInterface.ProcessRequest(new ConsoleConnectivityContinueButtonDirectCommandRequest());

		eGuiScreenTransitionType ContinueScreenTransitionType = eGuiScreenTransitionType.STANDARD_VANILLA;

		eGuiScreenType currentScreen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;

		// On the answer-choice screen the outro matches the joker outcome, as in
		// UsingJokerFinished.
		if (currentScreen == eGuiScreenType.CHOOSE_PLAYER_ANSWER)
		{
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokerUsed)
			{
				ContinueScreenTransitionType = eGuiScreenTransitionType.CHOOSE_ANSWER_OUTRO_WITH_JOKER;
			}
			else
			{
				ContinueScreenTransitionType = eGuiScreenTransitionType.CHOOSE_ANSWER_OUTRO_WITHOUT_JOKER;
			}
		}
		else if (currentScreen == eGuiScreenType.PARTY_CONTINUE)
		{
			// When the continue screen is already showing, the arrival sound is rate-limited in
			// seconds. For example, with a delay of 1.0 and the last sound at 10.0, a command at
			// 10.4 gives 0.4 and stays silent, while one at 11.5 gives 1.5, plays the sound and
			// records the new time.
			PartyContinueScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PartyContinueScreenState;
			float timeSinceLastSound = UnityEngine.Time.realtimeSinceStartup - state.ContinueButtonLastArrivedTime;
			if (timeSinceLastSound > state.CONTINUE_BUTTON_LAST_ARRIVED_SOUND_DELAY)
			{
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONTINUE_BUTTON_ARRIVE));
				SystemInterface.ProcessRequest(new ContinueButtonUpdateLastArrivedTimeRequest());
			}
		}

		PartyContinueScreenInitialConfiguration desiredConfig = PartyContinueScreenInitialConfiguration.ContinueGame;
		// The continue screen is requested even when it is already current, and always with the
		// ContinueGame configuration.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PARTY_CONTINUE, ContinueScreenTransitionType, eGuiScreenTransitionType.STANDARD_VANILLA, desiredConfig));
	}

	public void HandleEvent(DrawingGenericDirectCommandEventArgs zE)
	{
		// The canvas image becomes the drawing background and the tool sound plays before the
		// state and the drawing activity start.
		SystemInterface.ProcessRequest(new PartyGameUseImageResourceAsDrawingBackgroundRequest(zE.CanvasGUID));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_ARRIVE));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.DRAWING_DRAWING));
		SystemInterface.ProcessRequest(new StartActivityRequest(eActivityType.DRAWING));

		// Defaults to the object returned by Clone on the ChallengeDrawing preset with a vanilla
		// intro; only party-game rounds of type CANVAS_OPINION or PLAYER_DRAWING replace both the
		// configuration and the intro.
		DrawingScreenInitialConfiguration screenConfig = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.ChallengeDrawing);
		eGuiScreenTransitionType transitionType = eGuiScreenTransitionType.STANDARD_VANILLA;

		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
			{
				case RoundTypeEnumUtil.eRoundType.CANVAS_OPINION:
					screenConfig = DrawingScreenInitialConfiguration.PartyGameCanvasDrawing;
					transitionType = eGuiScreenTransitionType.DRAWING_INTRO_POLAROID_TOP_SLIDE;
					break;
				case RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING:
					screenConfig = DrawingScreenInitialConfiguration.PartyGameTopDrawerDrawing;
					transitionType = eGuiScreenTransitionType.DRAWING_INTRO_POLAROID_TOP_SLIDE;
					break;
				// QUICK_DRAW and all other round types keep the defaults set above.
				case RoundTypeEnumUtil.eRoundType.QUICK_DRAW:
				default:
					break;
			}
		}

		// The chosen transition goes in the intro slot (third argument), while leaving the
		// previous screen stays vanilla.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, transitionType, screenConfig));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
	}

	public void HandleEvent(TextEntryDirectCommandEventArgs zE)
	{
		// Sends the connectivity request and sets the TEXT_ENTRY state and activity before the
		// screen opens with the party-game intro.
		SystemInterface.ProcessRequest(new ConsoleConnectivityTextEntryDirectCommandRequest());
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.TEXT_ENTRY));
		SystemInterface.ProcessRequest(new StartActivityRequest(eActivityType.TEXT_ENTRY));

		TextEntryScreenInitialConfiguration screenConfig = TextEntryScreenInitialConfiguration.PartyGameTextEntry;
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TEXT_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.TEXT_ENTRY_PARTY_GAME_INTRO, screenConfig));
	}

	public void HandleEvent(ScenarioTransitionDirectCommandEventArgs zE)
	{
		int scenarioId = zE.Scenario;
		// The event carries a numeric scenario id, which ScenarioDataManager converts to a
		// scenario type; the round type and question are kept.
		Scenario.eScenarioType scenario = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioType(scenarioId);
		RoundTypeEnumUtil.eRoundType roundType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType;
		int questionId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentQuestionId;
		SystemInterface.ProcessRequest(new PartyGameScenarioRoundQuestionRequest(scenario, roundType, questionId));
	}

	public void HandleEvent(EditProfileCreationDirectCommandEventArgs zE)
	{
		// Already being in profile creation means the command is ignored.
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState)
		{
			case PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION:
				break;
			case PartyGameState.ePartyGameState.NONE:
			case PartyGameState.ePartyGameState.GAME_NOT_STARTED:
			case PartyGameState.ePartyGameState.GAME_ENDED:
			case PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
				// Before or between games, the player either skips the profile and waits on the
				// holding screen, or starts creation at the START step. Both paths send the device
				// info afterwards.
				if (zE.SkipProfileEntry)
				{
					SystemInterface.ProcessRequest(new PartyGameProfileSkipProfileRequest());
					SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
					SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, HoldingScreenInitialConfiguration.WithSmallCamera));
					SystemInterface.ProcessRequest(new ConsoleConnectivitySendDeviceInfoDirectCommandRequest());
				}
				else
				{
					SystemInterface.ProcessRequest(new PartyGameProfileCreationStartRequest());
					SystemInterface.ProcessRequest(ProfileFlowHelper.GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState.START));
					SystemInterface.ProcessRequest(new ConsoleConnectivitySendDeviceInfoDirectCommandRequest());
				}
				break;
			default:
				// During a game the existing profile is edited from the START step, and no device
				// info is sent.
				SystemInterface.ProcessRequest(new PartyGameProfileCreationEditRequest());
				SystemInterface.ProcessRequest(ProfileFlowHelper.GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState.START));
				break;
		}
	}

	public void HandleEvent(TakeDrawingCanvasPhotoDirectCommandEventArgs zE)
	{
		// Starts the photo activity and state before the photo screen opens, showing the event's
		// description, and then points the camera at the activity.
		SystemInterface.ProcessRequest(new StartActivityRequest(eActivityType.CAPTURE_PHOTO));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO));
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.QUICK_DRAW_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, new QuickDrawPhotoScreenInitialConfiguration(zE.Description)));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_GAME_ACTIVITY));
	}

	public void HandleEvent(ShowStartGameButtonDirectCommandEventArgs zE)
	{
		// The state is set to GAME_SHOW_START_BUTTON before the continue screen opens with the
		// StartGame configuration, not ContinueGame.
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.GAME_SHOW_START_BUTTON));
		PartyContinueScreenInitialConfiguration desiredConfig = PartyContinueScreenInitialConfiguration.StartGame;
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PARTY_CONTINUE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, desiredConfig));
	}

	public void HandleEvent(EndGameSessionDirectCommandEventArgs zE)
	{
		// Textures are purged before the game ends; the local portrait is kept, see PurgeTextures.
		PurgeTextures();
		SystemInterface.ProcessRequest(new PartyGameEndRequest());
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.JOINED_GAME));
		// The camera effect is cleared before the intent is set to NONE.
		SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.NONE));
	}

	public void HandleEvent(BlankHoldingScreenDirectCommandEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
		// The WAIT screen with the Blank configuration, after the waiting state is set.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.WAIT, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, WaitScreenInitialConfiguration.Blank));
	}

	public void HandleEvent(LookAtTVHoldingScreenDirectCommandEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));

		// The camera is changed only when it is not already holding, so an effect in use while
		// holding stays untouched.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CameraIntent != eCameraIntent.PARTY_HOLDING)
		{
			SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
			SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
		}

		eGuiScreenTransitionType transitionType = eGuiScreenTransitionType.STANDARD_VANILLA;
		LookAtTvHoldingScreenInitialConfiguration desiredConfiguration = LookAtTvHoldingScreenInitialConfiguration.WithSmallCamera;

		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		// Leaving a drawing uses a top-slide outro. In QUICK_DRAW it adds the ticket and drops the
		// small camera, so a quick-draw drawing leaves with DRAWING_OUTRO_TOP_SLIDE_WITH_TICKET
		// and WithoutSmallCamera.
		if (screenType == eGuiScreenType.DRAWING)
		{
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.QUICK_DRAW)
			{
				transitionType = eGuiScreenTransitionType.DRAWING_OUTRO_TOP_SLIDE_WITH_TICKET;
				desiredConfiguration = LookAtTvHoldingScreenInitialConfiguration.WithoutSmallCamera;
			}
			else
			{
				transitionType = eGuiScreenTransitionType.DRAWING_OUTRO_TOP_SLIDE;
			}
		}
		else if (screenType == eGuiScreenType.TEXT_ENTRY)
		{
			transitionType = eGuiScreenTransitionType.TEXT_ENTRY_SUBMIT_ANSWER_OUTRO;
		}
		else if (screenType == eGuiScreenType.LOOK_AT_TV_HOLDING)
		{
			// Already on this screen: the state and camera requests above have gone out, but the
			// screen is not requested again.
			return;
		}

		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, transitionType, eGuiScreenTransitionType.STANDARD_VANILLA, desiredConfiguration));
	}

	public void HandleEvent(QuickDrawHoldingScreenDirectCommandEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
		// The quick-draw details are stored before the holding screen opens with the WithToGoText
		// configuration.
		SystemInterface.ProcessRequest(new PartyGameUpdateQuickDrawDetailsRequest(zE.ImageGUID, zE.Heading, zE.Description, zE.PlayerName));

		QuickDrawHoldingScreenInitialConfiguration desiredConfiguration = QuickDrawHoldingScreenInitialConfiguration.WithToGoText.Clone();
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.QUICK_DRAW_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, desiredConfiguration));
	}

	public void HandleEvent(QuickDrawSetRemainingDrawingsEvent zE)
	{
		// Forwards the remaining quick-draw count.
		SystemInterface.ProcessRequest(new PartyGameUpdateRemainingQuickDrawDrawingsRequest(zE.Remaining));
	}

	public void HandleEvent(ClearAnswerImagesEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameClearAnswerImagesRequest());
	}

	public void HandleEvent(PlayerTextEntryReceivedEventArgs zE)
	{
		// Stores one player's text answer under that player's id.
		SystemInterface.ProcessRequest(new PartyGameUpdatePlayerTextEntryRequest(zE.PlayerId, zE.AnswerText));
	}

	public void HandleEvent(SendDrawingImageEventArgs zE)
	{
		// The event data is not used; the request builds the drawing to send.
		SystemInterface.ProcessRequest(new PartyGameSendDrawingRequest());
	}

	public void HandleEvent(DisconnectWithoutPopupsEventArgs zE)
	{
		// Disconnects and closes the pause and binary popups, with no screen change and no popup
		// shown.
		SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(zE.DisconnectSelf));
		ClosePartyGameOverlays();
	}

	public void HandleEvent(DisconnectFromServerEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(zE.DisconnectSelf));

		// The || short-circuits, so ts is read only when the current screen is INITIAL. The screen
		// is then requested again only while INITIAL is still transitioning out; any other screen
		// always goes to INITIAL.
		TransitioningGuiScreenState ts = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;

		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType != eGuiScreenType.INITIAL || (ts.ScreenType == eGuiScreenType.INITIAL && ts.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT))
		{
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL));
		}

		// Overlays are closed before the disconnect popup opens, so the new popup is not among
		// those closed.
		ClosePartyGameOverlays();
		ShowDisconnectedPopup(zE.Message);
	}

	public void HandleEvent(ConsolesDiscoveredEventArgs zE)
	{
		// Passes the list of found consoles on.
		SystemInterface.ProcessRequest(new ConsolesDiscoveredUpdateRequest(zE.AvailableConsoles));
	}

	public void HandleEvent(ResourceRequirementsEventArgs zE)
	{
		// Forwards the resource requirements.
		SystemInterface.ProcessRequest(new PartyGameResourceRequirementsRequest(zE.Requirements));
	}

	public void HandleEvent(ImageResourceReceivedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameImageResourceStorageRequest(zE.Image, zE.GUID));

		// Special Case for the Portrait, if we're about to show the image (on the first rejoin screen) then send the request to show it now
		PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		// With no local player, or a portrait with another texture id, the image is stored with no
		// further request.
		if (localPlayer != null && localPlayer.PlayerPortrait.TextureId == zE.GUID)
		{
			SystemInterface.ProcessRequest(new PartyGamePortraitDownloadedRequest());
		}
	}

	public void HandleEvent(PortraitThumbnailReceivedEventArgs zE)
	{
		// Stores a thumbnail for the client identified by ClientUID.
		SystemInterface.ProcessRequest(new PartyGameUpdatePlayerPortraitThumbnailRequest(zE.ClientUID, zE.ImageGUID, zE.Image));
	}

	public void HandleEvent(UseImageResourceAsDrawingBackgroundEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameUseImageResourceAsDrawingBackgroundRequest(zE.ImageGUID));
	}

	public void HandleEvent(AnswerImageResourceSetEventArgs zE)
	{
		// Sets one answer slot from the event's index, GUID and name, unlike
		// AnswerQuestionDirectCommand, which numbers slots from 1 and leaves the names empty.
		SystemInterface.ProcessRequest(new PartyGameAnswerImageResourceSetRequest(zE.AnswerIndex, zE.GUID, zE.Name));
	}

	public void HandleEvent(GameFinishedEventArgs zE)
	{
		// A finished game returns to the debug server setup screen and opens its menu.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DEBUG_SERVER_SETUP));
		SystemInterface.ProcessRequest(new GUIDebugServerSetupMenuRequest());
	}

	public void HandleEvent(MimicThisDirectCommandEventArgs zE)
	{
		// The mimic target is set before the photo activity starts, and the camera is switched to
		// the front with no effect.
		SystemInterface.ProcessRequest(new PartyGameSetMimicTargetRequest(zE.ImageGUID));
		SystemInterface.ProcessRequest(new StartActivityRequest(eActivityType.CAPTURE_PHOTO));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.MIMIC_PHOTO));
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.MIMIC_PHOTO));
		SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.FRONT_FACING));
		SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_GAME_ACTIVITY));
	}

	public void HandleEvent(MimicThisPhotoRequestedDirectCommandEventArgs zE)
	{
		// Does nothing when the activity was already sent or the running activity is not a photo
		// capture.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ActivitySent)
		{
			return;
		}

		CapturePhotoActivityState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
		if (state == null)
		{
			return;
		}

		string photoId = state.CapturedPhoto.TextureId;
		// When no photo has been taken yet, one is taken now for the mimic purpose, so the send
		// that follows still has a picture.
		if (string.IsNullOrEmpty(photoId))
		{
			SystemInterface.ProcessRequest(new CameraTakePictureRequest(eCapturedPhotoPurpose.PARTY_MIMIC));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
		}
		// The photo is sent and the activity stopped before the player is moved to the look-at-TV
		// screen and the camera returns to the holding intent.
		SystemInterface.ProcessRequest(new PartyGameSendMimicPhotoRequest());
		SystemInterface.ProcessRequest(new StopActivityRequest());
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, LookAtTvHoldingScreenInitialConfiguration.WithSmallCamera));
		SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.FRONT_FACING));
		SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_HOLDING));
	}

	public void HandleEvent(QuickDrawTakePhotoDirectCommandEventArgs zE)
	{
		SystemInterface.ProcessRequest(new StartActivityRequest(eActivityType.CAPTURE_PHOTO));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.QUICK_DRAW_PHOTO));
		// Opens the quick-draw photo screen with the event body as its text, after the activity
		// and state are set.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.QUICK_DRAW_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, new QuickDrawPhotoScreenInitialConfiguration(zE.Body)));
		SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.FRONT_FACING));
		SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_GAME_ACTIVITY));
	}

	public void HandleEvent(QuickDrawStartDrawingDirectCommandEventArgs zE)
	{
		// Uses the image and description in PartyGameState.QuickDrawState, not event data, so they
		// must be set before this command arrives.
		string backgroundImage = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.QuickDrawState.ImageGUID;
		string body = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.QuickDrawState.Description;

		SystemInterface.ProcessRequest(new PartyGameUseImageResourceAsDrawingBackgroundRequest(backgroundImage));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_ARRIVE));
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.DRAWING_DRAWING));
		SystemInterface.ProcessRequest(new StartActivityRequest(eActivityType.DRAWING));

		DrawingScreenInitialConfiguration screenConfig = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.PartyGameQuickDrawDrawing);
		screenConfig.InstructionText = body;
		// The body is literal text, so it is flagged as not being a string id.
		screenConfig.InstructionTextIsStringId = false;
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.DRAWING_INTRO_QUICK_DRAW, screenConfig));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
	}

	public void HandleEvent(QuickDrawStopDrawingDirectCommandEventArgs zE)
	{
		// The same completion steps as DrawingFinished.
		SystemInterface.ProcessRequest(new PartyGameDrawingScreenCompleteFlowRequest());
		SystemInterface.ProcessRequest(new PartyGameStateChangeRequest(PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION));
	}

	public void HandleEvent(ConsoleConnectivityFailedConnectionEvent zE)
	{
		// The failure details are sent first; the ConnectionFailed message then opens the
		// dedicated disconnected overlay.
		SystemInterface.ProcessRequest(new ConsoleConnectivitySendInformationStringRequest(ConsoleConnectivitySendInformationStringRequest.eType.CONNECTION_FAILED, zE.Information));
		ShowDisconnectedPopup(NetworkLibrary.eDisconnectDisplayMessage.ConnectionFailed);
	}

	public void HandleEvent(WouldYouRatherTextEntryReceivedEventArgs zE)
	{
		// Stores the text and the answer id it belongs to.
		SystemInterface.ProcessRequest(new PartyGameUpdateWouldYouRatherTextEntryRequest(zE.AnswerText, zE.AnswerId));
	}

	public void HandleEvent(ServerJoinLeaveEventArgs zE)
	{
		// The true argument disconnects this client itself. Overlays are closed before the binary
		// popup opens, so the new popup is not closed by ClosePartyGameOverlays.
		SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
		ClosePartyGameOverlays();
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL));
		BinaryPopupOverlayInitialConfiguration requestConfiguration = BinaryPopupOverlayInitialConfiguration.BuildJoinLeaveOnlineServerPopupConfig();
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, requestConfiguration));
	}

	public void HandleEvent(PartyGamePauseEventArgs zE)
	{
		// Pause messages outside a party game are ignored entirely.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame() == false)
		{
			return;
		}

		// Must stop a drawing activity being drawn
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState != null && SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState.ActivityType == eActivityType.DRAWING)
		{
			// A stroke in progress is ended with END at Vector2.zero, so pausing never leaves a
			// drawing stroke open.
			SystemInterface.ProcessRequest(new DrawingActivityDrawRequest(DrawingScreenDrawEventArgs.eStrokeType.END, UnityEngine.Vector2.zero));
		}

		// PAUSE opens the overlay and UNPAUSE closes it; any other message type changes no overlay
		// but is still forwarded below.
		switch (zE.MessageType)
		{
			case NetworkLibrary.ePauseMessageType.PAUSE:
				SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.PAUSE));
				break;
			case NetworkLibrary.ePauseMessageType.UNPAUSE:
				SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.PAUSE));
				break;
		}

		SystemInterface.ProcessRequest(new PartyGamePauseRequest(zE.MessageType));
	}

	public void HandleEvent(PlayerUpdateProfileDataEventArgs zE)
	{
		// Updates the rejoin details from the name, card id and portrait id.
		SystemInterface.ProcessRequest(new PartyGamePlayerRejoinDetailsUpdateRequest(zE.PlayerName, zE.CardId, zE.PortraitId));
	}

	private void ShowDisconnectedPopup(NetworkLibrary.eDisconnectDisplayMessage zMessage)
	{
		// ConnectionFailed gets its own overlay; every other message is looked up as title and
		// body string ids and shown in a dismissable popup with the DISCONNECTION intent.
		if (zMessage == NetworkLibrary.eDisconnectDisplayMessage.ConnectionFailed)
		{
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.DISCONNECTED_POPUP));
		}
		else
		{
			string titleStringId;
			string bodyStringId;

			DisplayTextHelper.GetStringIdsForDisconnectDisplayMessage(zMessage, out titleStringId, out bodyStringId);
			UnaryPopupOverlayInitialConfiguration requestConfiguration = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig(titleStringId, bodyStringId, eUnaryPopupIntent.DISCONNECTION);
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, requestConfiguration));
		}
	}

	public void HandleEvent(UgcDataRequestedDirectCommandEventArgs zE)
	{
		// Asks connectivity to send the data for the given UGC creation id.
		SystemInterface.ProcessRequest(new ConsoleConnectivitySendUgcCreationDataDirectCommandRequest(zE.UgcCreationId));
	}

	public void HandleEvent(PartyGameOnlineStateEventArgs zE)
	{ 
		// The online flag is stored before the chat overlay is opened, together with its tutorial,
		// or closed.
		SystemInterface.ProcessRequest(new PartyGameSetOnlineStateRequest(zE.Online));

		if (zE.Online)
		{
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CHAT_LOG_OVERLAY));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CHAT_BAR));
		}
		else
		{
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CHAT_LOG_OVERLAY));
		}
	}

	public void HandleEvent(PartyGameUgcEnabledEventArgs zE)
	{
		// Enabling only updates the state. Any other state also undoes UGC use on the profile
		// screens: from the picker the player goes back to CONFIRM_PROFILE with a popup.
		if (zE.UgcState == eUgcEnabledState.ENABLED)
		{
			SystemInterface.ProcessRequest(new PartyGameSetUgcEnabledRequest(eUgcEnabledState.ENABLED));
		}
		else
		{
			SystemInterface.ProcessRequest(new PartyGameSetUgcEnabledRequest(zE.UgcState));

			eGuiScreenType currentScreen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;

			if (currentScreen == eGuiScreenType.PARTY_UGC_PICKER)
			{
				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(
					eGuiScreenType.CONFIRM_PROFILE,
					eGuiScreenTransitionType.STANDARD_VANILLA,
					eGuiScreenTransitionType.STANDARD_VANILLA,
					ConfirmProfileScreenInitialConfiguration.nothing));

				OpenUnaryPopup(zE.UgcState);
			}
			else if (
				currentScreen == eGuiScreenType.CONFIRM_PROFILE
				&& !string.IsNullOrEmpty(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SelectedUGCId))
			{
				// On CONFIRM_PROFILE with a UGC selected, the attachment is removed and the player
				// is told why.
				SystemInterface.ProcessRequest(new PartyGameClearProfileUgcAttachmentRequest());

				OpenUnaryPopup(zE.UgcState);
			}
			else if (currentScreen == eGuiScreenType.CONFIRM_PROFILE)
			{
				// On CONFIRM_PROFILE with nothing selected, only an open binary popup that
				// suggests attaching UGC is closed. Other popups and other screens are left as
				// they are.
				if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.BINARY_POPUP))
				{
					BinaryPopupOverlayState binaryPopup = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.BINARY_POPUP) as BinaryPopupOverlayState;
					switch (binaryPopup.Intent)
					{
						case eBinaryPopupIntent.ATTACH_EITHER_UGC_SUGGESTION:
						case eBinaryPopupIntent.ATTACH_DRAWING_UGC_SUGGESTION:
						case eBinaryPopupIntent.ATTACH_WRITING_UGC_SUGGESTION:
							{
								SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_POPUP));
							}
							break;
					}
				}
			}
		}
	}

	public void HandleEvent(PartyGameIdMessageEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyGameSetGameIDRequest(zE.GameId));
	}

	private void OpenUnaryPopup(eUgcEnabledState zUgcState)
	{
		// Fills the title and body string ids for the UGC state and opens a dismissable popup with
		// the UGC_DISABLED intent.
		string titleStringId = string.Empty;
		string bodyStringId = string.Empty;

		DisplayTextHelper.GetStringIdsForUgcDisabledDisplayMessage(zUgcState, out titleStringId, out bodyStringId);
		UnaryPopupOverlayInitialConfiguration requestConfiguration = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig(titleStringId, bodyStringId, eUnaryPopupIntent.UGC_DISABLED);
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, requestConfiguration));
	}

	public void HandleEvent(ConsoleConnectivityFoundManyPS4EventArgs zE)
	{
		// Already choosing a console: the screen is not requested again.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.CHOOSE_PS4)
		{
			return;
		}

		// Opens CHOOSE_PS4 with the ShowOnlyGARVELIN configuration.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CHOOSE_PS4, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, ChoosePS4ScreenInitialConfiguration.ShowOnlyGARVELIN));
	}

	public void HandleEvent(ConsoleConnectivityConnectionErrorEvent zE)
	{
		// The warning popup is built from the configuration Clone returns for the event's popup
		// type.
		ConnectionWarningPopupOverlayInitialConfiguration config = ConnectionWarningPopupOverlayInitialConfiguration.Clone(zE.PopupType);
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CONNECTION_WARNING, config));
	}

	public void HandleEvent(ConsoleConnectivitySuccessfulConnectionEvent zE)
	{
		// Only an open options overlay is changed, to show its top bar only; otherwise a
		// successful connection issues no request.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.OPTIONS))
		{
			SystemInterface.ProcessRequest(new OptionsOverlayRequest(OptionsOverlayRequest.eType.GO_TOP_BAR_ONLY));
		}
	}

	private void PurgeTextures()
	{
		// When the local player has a portrait, its texture id is kept; otherwise an empty list is
		// passed to Purge.
		List<string> doNotPurgeTextureIds = new List<string>();
		PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		if (localPlayer != null && localPlayer.PlayerPortrait != null)
		{
			doNotPurgeTextureIds.Add(localPlayer.PlayerPortrait.TextureId);
		}

		SingletonMonoBehaviour<DebugTextureProvider>.Instance.Purge(doNotPurgeTextureIds);
	}

	private void ClosePartyGameOverlays()
	{
		// Checks DoesOverlayStateExist before each close, so only pause and binary popups that
		// exist are closed and other overlays stay open.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.PAUSE))
		{
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.PAUSE));
		}

		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.BINARY_POPUP))
		{
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_POPUP));
		}
	}
}
