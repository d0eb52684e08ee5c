/*
 * Turns quiz command messages from the server into local events on the controller. HandleJSON
 * passes incoming JSON to ClientQuizCommandMessage, and each decoded command has the message
 * timestamp added to its time before it joins a queue. ExecuteCommands runs every queued command
 * whose time has been reached, both right after enqueueing and on each Update. ExecuteCommand
 * checks player state, then switches on the action, and each Execute method turns its command into
 * one or more event args raised on consoleConnectivityEvent, sometimes choosing which ones from
 * the current GUI screen or activity state. Collection and activity commands feed their nested
 * commands back through ExecuteCommand.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using NetworkLibrary;

//Handle incoming server commands and delegating executing those commands
public class ClientQuizCommandSchedulerHandler : IJSONHandler
{
	protected WrappedEvent<PrototypeConnectivityEventArgs>	prototypeConnectivityEvent = new WrappedEvent<PrototypeConnectivityEventArgs>();
    protected WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
    protected WrappedEvent<InputEventArgs>					inputEvent = new WrappedEvent<InputEventArgs>();

    /// <summary>
    /// Counts constructed instances; only the first construction, with the count still 0, registers
    /// the edit-profile cheat, so the registered path always ends in 0.
    /// </summary>
    private static int cheatint = 0;

    /// <summary>
    /// Pending commands in arrival order; executed entries are overwritten with null rather than
    /// removed, and new commands are added through ListUtil.AddToNullFilledList.
    /// </summary>
    List<ClientQuizCommandMessage>      m_queuedCommands = new List<ClientQuizCommandMessage>();

	public ClientQuizCommandSchedulerHandler()
	{
        if (ClientQuizCommandSchedulerHandler.cheatint == 0)
        {
            // The cheat is bound to this first instance's CreateFakeEditProfileMessage.
            StaticCheatObject.RegisterForCheat("Debug/NetworkMessages/EditProfile" + ClientQuizCommandSchedulerHandler.cheatint, CreateFakeEditProfileMessage);
        }
        ClientQuizCommandSchedulerHandler.cheatint++;
    }

	public IListenableEvent<PrototypeConnectivityEventArgs>	PrototypeConnectivityEvent	{ get { return prototypeConnectivityEvent; } }
    public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent { get { return consoleConnectivityEvent; } }
    public IListenableEvent<InputEventArgs> InputEvent { get { return inputEvent; } }

    /// <summary>
    /// Builds a bare EditProfile command and runs it at once, bypassing the queue and its timing;
    /// it still goes through the connection check in ExecuteCommand.
    /// </summary>
    void CreateFakeEditProfileMessage()
    {
        ClientQuizCommandMessage editProfileMessage = new ClientQuizCommandMessage();
        editProfileMessage.action = eAction.EditProfile;
        ExecuteCommand(editProfileMessage);
	}

	///////////////////////////////
	//	IJSONHandler
	///////////////////////////////

	public bool	HandleJSON(Type messageType, string json, double timestamp)
	{
		bool handled = TryHandleQuizCommandMessage(messageType, json, timestamp);
		return handled;
	}

	bool	TryHandleQuizCommandMessage(Type messageType, string json, double timestamp)
	{
		// HandleAllMessageTypes decodes the JSON for the given type and hands each resulting
		// command, with the timestamp, to EnqueueCommand; its handled result is passed back
		// unchanged.
		bool handled = ClientQuizCommandMessage.HandleAllMessageTypes(messageType, json, timestamp,EnqueueCommand);
		return handled;
	}

	void	EnqueueCommand(ClientQuizCommandMessage command, double timestamp)
	{
		// The command's time is treated as an offset and becomes an absolute time here: a time of
		// 0.5 on a message stamped 100.0 becomes 100.5, so the command runs once Network.time
		// reaches 100.5.
		command.time += timestamp;
		ListUtil.AddToNullFilledList(m_queuedCommands, command);
		// Running the queue immediately lets commands that are already due execute without waiting
		// for the next Update.
		ExecuteCommands();
	}

	///////////////////////////////
	//	MonoBehaviour
	///////////////////////////////
	public void	Update()
	{
        // Commands scheduled for later are picked up here once their time arrives, so the owner
        // must keep calling this regularly.
        ExecuteCommands();
	}

	///////////////////////////////
	//	Internal
	///////////////////////////////
	void	ExecuteCommands()
	{
		// Read once, so every command in this pass is compared against the same moment.
		double currentTimestamp = Network.time;
		for(int i = 0; i < m_queuedCommands.Count; i++)
		{
			ClientQuizCommandMessage command = m_queuedCommands[i];
			if(command != null && command.time <= currentTimestamp)
			{
				ExecuteCommand(command);
				// Nulling the slot keeps indices stable during the loop and marks the command
				// done; this also happens when ExecuteCommand bailed on the connection check, so
				// such a command is dropped, not retried.
				m_queuedCommands[i] = null;
			}
		}
	}

    void	ExecuteCommand(ClientQuizCommandMessage command)
	{
		// Every action, including nested ones from collections and activities, is gated here; on
		// failure the only effect is the disconnect event.
		if(!CheckConnection())
			return;

		// Actions that carry data downcast the command with as, so a command whose class does not
		// match its action arrives as null; actions not listed fall to default and are ignored.
		switch(command.action)
		{
		case eAction.Idle:
			ExecuteIdleScreen();
			break;
		case eAction.JokerScreen:
			ExecuteJokerScreen(command as ClientJokerCommandMessage);
			break;
		case eAction.AnswerQuestion:
			ExecuteAnswerQuestion(command as ClientAnswerCommandMessage);
			break;
		case eAction.ContinueButton:
			ExecuteContinueButton();
			break;
		case eAction.HoldingScreen:
			ExecuteHoldingScreen(command as ClientHoldingScreenCommandMessage);
			break;
		case eAction.Drawing:
			ExecuteDrawing(command as ClientStartDrawingCommandMessage);
			break;
		case eAction.TextEntry:
			ExecuteTextEntry(command as ClientTextEntryCommandMessage);
			break;
		case eAction.ScenarioTransition:
			ExecuteScenarioTransition(command as ClientScenarioTransitionCommandMessage);
			break;
		case eAction.TakeDrawingCanvasPhoto:
			ExecuteTakeDrawingCanvasPhoto(command as ClientTopDrawerTakePhotoCommandMessage);
			break;
		case eAction.StartGameButtonPrompt:
			ExecuteStartGameButton();
			break;
		case eAction.EndOfGameMessage:
			ExecuteEndOfGame();
			break;
		case eAction.SendAnswer:
			ExecuteSendAnswer();
			break;
		case eAction.SendJoker:
			ExecuteSendJoker();
            break;
        case eAction.SendTextEntry:
            ExecuteSendTextEntry();
            break;
        case eAction.SendDrawing:
            ExecuteSendDrawing();
            break;
		case eAction.MessageCollection:
			ExecuteMessageCollection(command as ClientMessageCollectionCommandMessage);
			break;
            case eAction.ActivityMessage:
                ExecuteActivityMessage(command as ClientActivityCommandMessage);
                break;
                case eAction.MimicThis:
			ExecuteMimicThis(command as ClientMimicThisCommandMessage);
			break;
        case eAction.SendMimicThisPhoto:
            ExecuteSendMimicPhoto();
            break;
		case eAction.UGCSelection:
			ExecuteSendUgcCreationData(command as ClientSelectedUGCRequestMessage);
			break;
		case eAction.QuickDrawTakePhoto:
			ExecuteQuickDrawTakePhoto(command as ClientQuickDrawTakePhotoCommandMessage);
			break;
        case eAction.QuickDrawDrawing:
            ExecuteQuickDrawDrawing();
            break;
        case eAction.SendQuickDrawDrawing:
            ExecuteSendQuickDrawDrawing();
            break;
        case eAction.Pause:
            ExecuteSendPause();
            break;
        case eAction.Unpause:
            ExecuteSendUnpause();
            break;
        case eAction.EditProfile:
            ExecuteEditProfile();
            break;
			default:
				break;
		}
	}

	/// <summary>
	/// Returns false and raises one DisconnectFromServerEventArgs with ConnectionFailed when the
	/// player count is zero or below or the local player ID is zero or below; both checks finish
	/// before the trigger, so only one event fires even when both fail.
	/// </summary>
	bool	CheckConnection()
	{
		// Bail on commands if we don't have enough stuff to process them up, will die horribly if not check here..
		bool needPrototypeDisconnect = false;
		int numPlayers = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetNumPlayers();
		if(numPlayers <= 0)
		{
			needPrototypeDisconnect = true;
		}
		int localPlayerId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId;
		if(localPlayerId <= 0)
		{
			needPrototypeDisconnect = true;
		}

		if(needPrototypeDisconnect)
		{
			consoleConnectivityEvent.Trigger( new DisconnectFromServerEventArgs(true, eDisconnectDisplayMessage.ConnectionFailed) );
		}

		return !needPrototypeDisconnect;
	}

	/// <summary>
	/// A null message, as a failed downcast would give, is replaced with a default carrying 100
	/// current and 99 previous jokers so the event can still be built.
	/// </summary>
	void	ExecuteJokerScreen(ClientJokerCommandMessage zMessage)
    {
        if (zMessage == null)
        {
            zMessage = new ClientJokerCommandMessage();
            zMessage.CurNumJokers = 100;
            zMessage.PreNumJokers = 99;
        }
        int preNum = zMessage.PreNumJokers;
        int curNum = zMessage.CurNumJokers;

        // Abort if we're trying to go here when jokers are disabled, currently on the JSON does not have the jokers on/off flag
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled)
        { 
            // When jokers are disabled in local party state, nothing is raised at all.
            JokerScreenDirectCommandEventArgs args = new JokerScreenDirectCommandEventArgs(preNum, curNum);
            consoleConnectivityEvent.Trigger(args);

        }
    }

    /// <summary>
    /// Chooses the event from the current GUI screen, so the same Idle command either closes out an
    /// answer screen, advances a wait or photo screen, or shows the idle screen.
    /// </summary>
    void	ExecuteIdleScreen()
	{
		GuiScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
		eGuiScreenType screenType = screenState.ScreenType;

		if( screenType == eGuiScreenType.CHOOSE_PLAYER_ANSWER )
		{
			// The cast relies on the CHOOSE_PLAYER_ANSWER screen state being a
			// ChoosePlayerAnswerScreenState.
			ChoosePlayerAnswerScreenState playerAnswerScreen = screenState as ChoosePlayerAnswerScreenState;
			// Before answering starts or while answers are leaving, the answer is sent and then
			// the joker; in any other flow state the joker is sent and joker use is marked
			// finished.
			if(playerAnswerScreen.State == ChoosePlayerAnswerScreenState.eScreenFlowState.NOT_STARTED || playerAnswerScreen.State == ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING)
			{
				SendAnswerDirectCommandEventArgs answerArgs = new SendAnswerDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(answerArgs);

                // HACK - added the finish here to maintain state consistency!
                SendJokerDirectCommandEventArgs jokerAnswerArgs = new SendJokerDirectCommandEventArgs();
                consoleConnectivityEvent.Trigger(jokerAnswerArgs);
			}
			else
			{
				SendJokerDirectCommandEventArgs jokerAnswerArgs = new SendJokerDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(jokerAnswerArgs);

                UsingJokerFinishedDirectCommandEventArgs usingJokerFinishedArgs = new UsingJokerFinishedDirectCommandEventArgs();
                consoleConnectivityEvent.Trigger(usingJokerFinishedArgs);
			}
		}
		else if(screenType == eGuiScreenType.WAIT || screenType == eGuiScreenType.TAKE_PHOTO)
		{
			WaitScreenToTakePhotoScreenDirectCommandEventArgs args = new WaitScreenToTakePhotoScreenDirectCommandEventArgs();
			consoleConnectivityEvent.Trigger(args);
		}
		else
		{
			IdleDirectCommandEventArgs args = new IdleDirectCommandEventArgs();
			consoleConnectivityEvent.Trigger(args);
		}
	}

	void	ExecuteSendUgcCreationData(ClientSelectedUGCRequestMessage command)
	{
		// Only the UGCCreationId from the selection message is forwarded.
		UgcDataRequestedDirectCommandEventArgs args = new UgcDataRequestedDirectCommandEventArgs(command.UGCCreationId);
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteAnswerQuestion(ClientAnswerCommandMessage command)
    {
        // The server's roundID is mapped to the local round type enum before the event is built
        // along with the question bar text, joker flag and image GUIDs.
        RoundTypeEnumUtil.eRoundType rt = RoundTypeEnumUtil.ConvertRoundType(command.roundID);

		//Tell people the machine is about to start
		AnswerQuestionDirectCommandEventArgs args = new AnswerQuestionDirectCommandEventArgs(rt, command.questionBarText, command.jokersEnabled, command.ImageGUIDs);
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteHoldingScreen(ClientHoldingScreenCommandMessage command)
	{
		// Each holding screen type maps to its own event args, and most of them carry
		// ShowPortraitPhotoControls from the command.
		switch(command.HoldingScreenType)
		{
		case eHoldingScreenType.BLANK:
			{
				ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;
				// A running activity gets the generic holding screen with the command's text; with
				// no activity the blank screen event is raised instead.
				if(activityState != null)
				{
					if(activityState.ActivityType == eActivityType.DRAWING)
					{
						// A drawing activity is finished first, which also raises a look-at-TV
						// screen ahead of the holding screen event.
						ExecuteSendDrawing();
					}
					HoldingScreenDirectCommandEventArgs args = new HoldingScreenDirectCommandEventArgs(command.HoldingScreenText, command.HoldingScreenType, false);
					consoleConnectivityEvent.Trigger(args);
				}
				else
				{
					BlankHoldingScreenDirectCommandEventArgs args = new BlankHoldingScreenDirectCommandEventArgs(command.ShowPortraitPhotoControls);
					consoleConnectivityEvent.Trigger(args);
				}
			}
			break;
		case eHoldingScreenType.LOOK_AT_TV:
			{
				LookAtTVHoldingScreenDirectCommandEventArgs args = new LookAtTVHoldingScreenDirectCommandEventArgs(command.ShowPortraitPhotoControls);
				consoleConnectivityEvent.Trigger(args);
			}
			break;
		case eHoldingScreenType.OTHER_PLAYER_CHOOSING_UGC:
			{
				UGCHoldingScreenDirectCommandEventArgs args = new UGCHoldingScreenDirectCommandEventArgs(command.HoldingScreenText, command.OtherPlayerIndex, command.ShowPortraitPhotoControls);
				consoleConnectivityEvent.Trigger(args);
			}
			break;
		case eHoldingScreenType.OTHER_PLAYER_TAKING_PHOTO:
			{
				DrawingHoldingScreenDirectCommandEventArgs args = new DrawingHoldingScreenDirectCommandEventArgs(command.HoldingScreenText, command.OtherPlayerIndex, command.ShowPortraitPhotoControls);
				consoleConnectivityEvent.Trigger(args);
			}
			break;
		case eHoldingScreenType.QUICK_DRAW:
			{
				// QUICK_DRAW expects the ClientQuickDrawHoldingScreenCommandMessage subclass; for
				// a plain holding-screen command the cast yields null.
				ClientQuickDrawHoldingScreenCommandMessage qdMessage = command as ClientQuickDrawHoldingScreenCommandMessage;
				int numberOfDrawingsRemaining = 0;
				if(qdMessage != null)
				{
					numberOfDrawingsRemaining = qdMessage.NumberOfDrawingsRemaining;
				}
				// The remaining-drawings event is raised only for a positive count, so a count of
				// 0 or a missing subclass raises no QuickDrawSetRemainingDrawingsEvent.
				if(numberOfDrawingsRemaining > 0)
				{
					consoleConnectivityEvent.Trigger(new QuickDrawSetRemainingDrawingsEvent(numberOfDrawingsRemaining));
				}
				QuickDrawHoldingScreenDirectCommandEventArgs args = null;
				if(qdMessage != null)
				{
					args = new QuickDrawHoldingScreenDirectCommandEventArgs(qdMessage.ShowPortraitPhotoControls, qdMessage.ImageGUID, qdMessage.Heading, qdMessage.Description, qdMessage.PlayerName);
				}
				else
				{
					Debug.LogWarning("Handling QUICK_DRAW holding screen without ClientQuickDrawHoldingScreenCommandMessage");
					// Without the subclass the screen is still raised, with an empty image GUID,
					// heading, description and player name.
					args = new QuickDrawHoldingScreenDirectCommandEventArgs(command.ShowPortraitPhotoControls, string.Empty, string.Empty, string.Empty, string.Empty);
				}
				consoleConnectivityEvent.Trigger(args);
			}
			break;
        case eHoldingScreenType.CUSTOM_MESSAGE:
	        HoldingScreenDirectCommandEventArgs cus_args = new HoldingScreenDirectCommandEventArgs(command.HoldingScreenText, command.HoldingScreenType, false);
	        consoleConnectivityEvent.Trigger(cus_args);
	        break;
		case eHoldingScreenType.QUICK_DRAW_MESSAGE:
			{
				// The drawing is finished, raising DrawingFinished and look-at-TV, before the
				// message screen.
				ExecuteSendDrawing();
				HoldingScreenDirectCommandEventArgs args = new HoldingScreenDirectCommandEventArgs(command.HoldingScreenText, command.HoldingScreenType, false);
				consoleConnectivityEvent.Trigger(args);
			}
			break;
		case eHoldingScreenType.REJOIN:
			// Rejoin ignores the command's text and passes a fixed key, with the last argument
			// true, unlike the other generic holding screens.
			HoldingScreenDirectCommandEventArgs rejoin_args = new HoldingScreenDirectCommandEventArgs("WaitForNextQuestionInstruction", command.HoldingScreenType,true);
			consoleConnectivityEvent.Trigger(rejoin_args);
			break;
		case eHoldingScreenType.STRING_HACKS:
        default:
            // STRING_HACKS and unknown types only log a warning, and no screen event is raised.
            Debug.LogWarning("Unsupported holding screen type: " + command.HoldingScreenType);
        break;
		}
	}

	/// <summary>
	/// Works like ExecuteIdleScreen on the answer screen, except that a mid-transition screen gets
	/// a plain continue and ANSWERS_LEAVING takes the joker-finished branch.
	/// </summary>
	void	ExecuteContinueButton()
	{
		GuiScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
		eGuiScreenType screenType = screenState.ScreenType;
		if( screenType == eGuiScreenType.CHOOSE_PLAYER_ANSWER )
		{
			ChoosePlayerAnswerScreenState playerAnswerScreen = screenState as ChoosePlayerAnswerScreenState;
			// Mid-transition takes precedence over the flow state, and returning here skips the
			// answer and joker events.
			if( playerAnswerScreen.IsMidTransition )
			{
				ContinueButtonDirectCommandEventArgs args = new ContinueButtonDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(args);
				return;
			}
			if(playerAnswerScreen.State == ChoosePlayerAnswerScreenState.eScreenFlowState.NOT_STARTED)
			{
				SendAnswerDirectCommandEventArgs answerArgs = new SendAnswerDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(answerArgs);

				SendJokerDirectCommandEventArgs jokerAnswerArgs = new SendJokerDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(jokerAnswerArgs);
			}
			else
			{
				SendJokerDirectCommandEventArgs jokerAnswerArgs = new SendJokerDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(jokerAnswerArgs);

				UsingJokerFinishedDirectCommandEventArgs usingJokerFinishedArgs = new UsingJokerFinishedDirectCommandEventArgs();
				consoleConnectivityEvent.Trigger(usingJokerFinishedArgs);
			}
		}
		else
		{
			ContinueButtonDirectCommandEventArgs args = new ContinueButtonDirectCommandEventArgs();
            consoleConnectivityEvent.Trigger(args);
		}
	}

	void	ExecuteDrawing(ClientStartDrawingCommandMessage command)
	{
        DrawingGenericDirectCommandEventArgs args = new DrawingGenericDirectCommandEventArgs(command.CanvasGUID);
		consoleConnectivityEvent.Trigger(args);
	}
	
	void	ExecuteTextEntry(ClientTextEntryCommandMessage command)
	{
        TextEntryDirectCommandEventArgs args = new TextEntryDirectCommandEventArgs(command.TitleText);
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteScenarioTransition(ClientScenarioTransitionCommandMessage command)
	{
		ScenarioTransitionDirectCommandEventArgs args = new ScenarioTransitionDirectCommandEventArgs(command.Scenario);
		consoleConnectivityEvent.Trigger(args);
	}
	
	/// <summary>
	/// A null message is tolerated: a warning is logged and the event carries an empty command
	/// text.
	/// </summary>
	void	ExecuteTakeDrawingCanvasPhoto(ClientTopDrawerTakePhotoCommandMessage zMessage)
	{
		TakeDrawingCanvasPhotoDirectCommandEventArgs args = null;
		if (zMessage != null)
			args = new TakeDrawingCanvasPhotoDirectCommandEventArgs(zMessage.CommandText);
		else
		{
			Debug.LogWarning("Handling null ClientTopDrawerTakePhotoCommandMessage");
			args = new TakeDrawingCanvasPhotoDirectCommandEventArgs(string.Empty);
		}
		consoleConnectivityEvent.Trigger(args);
	}
	
	void	ExecuteStartGameButton()
	{
		ShowStartGameButtonDirectCommandEventArgs args = new ShowStartGameButtonDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteEndOfGame()
	{
		EndGameSessionDirectCommandEventArgs args = new EndGameSessionDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteSendAnswer()
	{
		SendAnswerDirectCommandEventArgs args = new SendAnswerDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(args);
	}

	/// <summary>
	/// Raises the same pair as the non-answer branch of the answer screen: joker sent, then joker
	/// use finished.
	/// </summary>
	void	ExecuteSendJoker()
	{
		SendJokerDirectCommandEventArgs jokerAnswerArgs = new SendJokerDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(jokerAnswerArgs);
		
		UsingJokerFinishedDirectCommandEventArgs usingJokerFinishedArgs = new UsingJokerFinishedDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(usingJokerFinishedArgs);
	}

	/// <summary>
	/// Text entry is finished before the look-at-TV screen, with true passed for the photo-controls
	/// argument.
	/// </summary>
	void	ExecuteSendTextEntry()
	{
		TextEntryFinishedDirectCommandEventArgs finishedArgs = new TextEntryFinishedDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(finishedArgs);
		
		LookAtTVHoldingScreenDirectCommandEventArgs args = new LookAtTVHoldingScreenDirectCommandEventArgs(true);
		consoleConnectivityEvent.Trigger(args);
	}
	
	/// <summary>
	/// Also called from the BLANK and QUICK_DRAW_MESSAGE holding screens, so those raise these
	/// finish and look-at-TV events too.
	/// </summary>
	void	ExecuteSendDrawing()
	{
		DrawingFinishedDirectCommandEventArgs finishedArgs = new DrawingFinishedDirectCommandEventArgs();
		consoleConnectivityEvent.Trigger(finishedArgs);
		
		LookAtTVHoldingScreenDirectCommandEventArgs args = new LookAtTVHoldingScreenDirectCommandEventArgs(true);
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteMimicThis(ClientMimicThisCommandMessage zMessage)
	{
		MimicThisDirectCommandEventArgs args = new MimicThisDirectCommandEventArgs(zMessage.MimicPictureGUID);
		consoleConnectivityEvent.Trigger(args);
	}

	void	ExecuteSendMimicPhoto()
    {
        MimicThisPhotoRequestedDirectCommandEventArgs args = new MimicThisPhotoRequestedDirectCommandEventArgs();
        consoleConnectivityEvent.Trigger(args);
    }

	void	ExecuteQuickDrawTakePhoto(ClientQuickDrawTakePhotoCommandMessage zMessage)
    {
		QuickDrawTakePhotoDirectCommandEventArgs args = new QuickDrawTakePhotoDirectCommandEventArgs(zMessage.CommandText);
        consoleConnectivityEvent.Trigger(args);
    }

    void	ExecuteQuickDrawDrawing()
    {
        QuickDrawStartDrawingDirectCommandEventArgs args = new QuickDrawStartDrawingDirectCommandEventArgs();
        consoleConnectivityEvent.Trigger(args);
    }

    void	ExecuteSendQuickDrawDrawing()
    {
        // Same finish-then-look-at-TV order as text entry and drawing.
        QuickDrawStopDrawingDirectCommandEventArgs args = new QuickDrawStopDrawingDirectCommandEventArgs();
        consoleConnectivityEvent.Trigger(args);

		LookAtTVHoldingScreenDirectCommandEventArgs holdingScreenArgs = new LookAtTVHoldingScreenDirectCommandEventArgs(true);
		consoleConnectivityEvent.Trigger(holdingScreenArgs);
	}

	void	ExecuteActivityMessage(ClientActivityCommandMessage message)
	{
		// The wrapped command runs immediately rather than being queued, and it passes the
		// connection check again.
		ClientQuizCommandMessage activityMessage = message.ActivityMessage;
		ExecuteCommand(activityMessage);
	}

	void	ExecuteMessageCollection(ClientMessageCollectionCommandMessage zMessage)
	{
		// Nested commands run in list order, each through ExecuteCommand with its own connection
		// check, and their time values are not consulted.
		foreach (ClientQuizCommandMessage msg in zMessage.Messages)
		{
			ExecuteCommand(msg);
		}
	}

    void ExecuteSendPause()
    {
        consoleConnectivityEvent.Trigger(new PartyGamePauseEventArgs(ePauseMessageType.PAUSE));
    }

    void ExecuteSendUnpause()
    {
        consoleConnectivityEvent.Trigger(new PartyGamePauseEventArgs(ePauseMessageType.UNPAUSE));
    }

    void ExecuteEditProfile()
    {
        PartyGameState playerState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
        // SkipProfileInput from local party state is passed into the event.
        consoleConnectivityEvent.Trigger(new EditProfileCreationDirectCommandEventArgs(playerState.SkipProfileInput));

    }


}
