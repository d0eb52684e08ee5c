/*
 * Simulates the console connection for debug play. Each Send method builds one or more event-args
 * objects and raises them on the single consoleConnectivityEvent, which listeners reach through
 * the ConsoleConnectivityEvent property. Where several events go out together the order is fixed,
 * for example an image resource before the command that names its GUID. Some methods read
 * StateManager to decide what to send or to fill in player names and UUIDs. The class keeps no
 * state besides the event.
 */
using System;
using System.Collections.Generic;

public class DebugPartyGameServerHelper
{
    /// <summary>
    /// Single channel for every simulated console message. It is protected, so subclasses can
    /// trigger it directly.
    /// </summary>
    protected WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();

    public DebugPartyGameServerHelper()
    {
    }

    public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent
    {
        get
        {
            return this.consoleConnectivityEvent;
        }
    }

    public void SendSessionDataEvent(string zSessionID)
    {
        GameSessionEventArgs zEvent = new GameSessionEventArgs(zSessionID);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendPlayerJoinedEvent(int zPlayerId, int zSlotId, int zUDPPortOffset, string zPlayerNetworkGUID, PlayerJoinedGameEventArgs.ePlayerType zPlayerType,
        string zPlayerUUID, string zPlayerPSNID, string zPlayerName)
    {
        // The fourth constructor argument is fixed at -1, and the arguments are reordered.
        // zPlayerNetworkGUID moves after zPlayerType, ahead of the UUID, PSN id and name.
        PlayerJoinedGameEventArgs zEvent = new PlayerJoinedGameEventArgs(zPlayerId, zSlotId, zUDPPortOffset, -1, zPlayerType, zPlayerNetworkGUID, zPlayerUUID, zPlayerPSNID, zPlayerName);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendPlayerNameReceivedEvent(int zPlayerId, string zPlayerName)
    {
        PlayerNameReceivedEventArgs zEvent = new PlayerNameReceivedEventArgs(zPlayerId, zPlayerName);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendPlayerPortraitReceivedEvent(int zPlayerId, string zPortraitId, TextureHolder zTexture)
    {
        PlayerPortraitReceivedEventArgs zEvent = new PlayerPortraitReceivedEventArgs(zPlayerId, zPortraitId, zTexture);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendPlayerJokerAmountReceivedEvent(int zPlayerId, int zJokersNum)
    {
        PlayerJokerSyncReceivedEventArgs zEvent = new PlayerJokerSyncReceivedEventArgs(zPlayerId, zJokersNum);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendShowJokerScreen(int zJokerNum, int zNewJokerNum)
    {
        // When jokers are off in the party game state the call does nothing.
        bool lJokersEnabled = StateManager.Instance.AppState.PartyGameState.JokersEnabled;
        if (lJokersEnabled)
        {
            JokerScreenDirectCommandEventArgs zEvent = new JokerScreenDirectCommandEventArgs(zJokerNum, zNewJokerNum);

            this.consoleConnectivityEvent.Trigger(zEvent);
        }
    }

    public void SendStartGameEvent()
    {
        GameStartedEventArgs zEvent = new GameStartedEventArgs();

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendStartProfileCreationEvent(bool zSkipProfileEntry, bool zOnline)
    {
        // The profile-creation command is raised before the online-state event, and zOnline
        // affects only the second event.
        EditProfileCreationDirectCommandEventArgs zEvent = new EditProfileCreationDirectCommandEventArgs(zSkipProfileEntry);

        this.consoleConnectivityEvent.Trigger(zEvent);

        PartyGameOnlineStateEventArgs zOnlineEvent = new PartyGameOnlineStateEventArgs(zOnline);

        this.consoleConnectivityEvent.Trigger(zOnlineEvent);
    }

    public void SendShowStartGameButton()
    {
        ShowStartGameButtonDirectCommandEventArgs zEvent = new ShowStartGameButtonDirectCommandEventArgs();

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendSetScenario(Scenario.eScenarioType zScenario)
    {
        SetScenarioEventArgs zEvent = new SetScenarioEventArgs(zScenario);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendSetRoundType(RoundTypeEnumUtil.eRoundType zRoundType)
    {
        SetRoundTypeEventArgs zEvent = new SetRoundTypeEventArgs(zRoundType);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendSetQuestionIndex(int zQuestionIndex)
    {
        SetQuestionIndexEventArgs zEvent = new SetQuestionIndexEventArgs(zQuestionIndex);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendWouldYouRatherEvent(string zWouldYouRatherAnswerOne, string zWouldYouRatherAnswerTwo, bool zJokersEnabled)
    {
        // The two answers go out as text entries numbered 1 and 2. Then the question command
        // follows with a fixed prompt carrying the debug prefix and an empty image GUID list.
        WouldYouRatherTextEntryReceivedEventArgs zEventTextEntry1 = new WouldYouRatherTextEntryReceivedEventArgs(zWouldYouRatherAnswerOne, 1);
 
        this.consoleConnectivityEvent.Trigger(zEventTextEntry1);

        WouldYouRatherTextEntryReceivedEventArgs zEventTextEntry2 = new WouldYouRatherTextEntryReceivedEventArgs(zWouldYouRatherAnswerTwo, 2);

        this.consoleConnectivityEvent.Trigger(zEventTextEntry2);

        string lRoundQuestion = "Would you rather...";

        AnswerQuestionDirectCommandEventArgs zEventQuestion = new AnswerQuestionDirectCommandEventArgs(
            RoundTypeEnumUtil.eRoundType.WOULD_YOU_RATHER, DisplayTextConstants.DEBUG_PREFIX + lRoundQuestion, zJokersEnabled, new List<string>());

        this.consoleConnectivityEvent.Trigger(zEventQuestion);
    }

    public void SendUGCRequest(string zChosenUGCId)
    {
        UgcDataRequestedDirectCommandEventArgs zEvent = new UgcDataRequestedDirectCommandEventArgs(zChosenUGCId);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendQuestionEvent(RoundTypeEnumUtil.eRoundType zRoundType, string zQuestionBarText, bool zjokersEnabled, List<string> zImageGUIDs, string zTitle, List<DebugPartyGamePlayer> zAllPlayers)
    {
        // Which GUIDs ride on the question command depends on the round type. Player-choice and
        // UGC rounds list every other player's portrait, and drawing rounds list every player's
        // drawing. Text-entry rounds list none, and any other round forwards zImageGUIDs as given.
        List<string> lGUIDs = new List<string>();

        if ((zRoundType == RoundTypeEnumUtil.eRoundType.CHOOSE_PLAYER) || (zRoundType == RoundTypeEnumUtil.eRoundType.PICTURE_UGC) || (zRoundType == RoundTypeEnumUtil.eRoundType.TEXT_UGC) ||
            (zRoundType == RoundTypeEnumUtil.eRoundType.EITHER_UGC))
        {
            foreach (DebugPartyGamePlayer lPlayer in zAllPlayers)
            {
                // The local player is identified by the ID in the global party game state, not by
                // a passed-in id.
                if (lPlayer.ID == StateManager.Instance.AppState.PartyGameState.LocalPlayerId)
                {
                    continue;
                }

                lGUIDs.Add(lPlayer.PortraitGUID);
            }
        }
        else if ((zRoundType == RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING) || (zRoundType == RoundTypeEnumUtil.eRoundType.CANVAS_OPINION))
        {
            foreach (DebugPartyGamePlayer lPlayer in zAllPlayers)
            {
                lGUIDs.Add(lPlayer.DrawingGUID);
            }
        }
        else if (zRoundType == RoundTypeEnumUtil.eRoundType.TEXT_ENTRY)
        {
            foreach (DebugPartyGamePlayer lPlayer in zAllPlayers)
            {
                // Text answers travel as separate events keyed by player ID, raised before the
                // question command.
                PlayerTextEntryReceivedEventArgs zEvent = new PlayerTextEntryReceivedEventArgs(lPlayer.ID, lPlayer.TextEntryAnswer);

                this.consoleConnectivityEvent.Trigger(zEvent);
            }
        }
        else
        {
            lGUIDs.AddRange(zImageGUIDs);
        }

        AnswerQuestionDirectCommandEventArgs zQuestionEvent = new AnswerQuestionDirectCommandEventArgs(zRoundType,
                                                                                                       zQuestionBarText,
                                                                                                       zjokersEnabled,
                                                                                                       lGUIDs);

        // The question command is raised last for every round type, after any text-entry events.
        this.consoleConnectivityEvent.Trigger(zQuestionEvent);
    }

    public void SendQuestionEndEvent()
    {
        // Nothing is raised unless the current screen is the choose-player-answer screen, whose
        // state is cast to ChoosePlayerAnswerScreenState. In the IN flow state the answer is sent
        // and then the joker. In any other flow state the joker is sent and then joker use is
        // marked finished.
        GuiScreenState lCurrentScreenState = StateManager.Instance.AppState.GuiState.CurrentScreen;
        if (lCurrentScreenState.ScreenType == eGuiScreenType.CHOOSE_PLAYER_ANSWER)
        {
            ChoosePlayerAnswerScreenState lScreenState = lCurrentScreenState as ChoosePlayerAnswerScreenState;

            if (lScreenState.State == ChoosePlayerAnswerScreenState.eScreenFlowState.IN)
            {
                SendAnswerDirectCommandEventArgs zEvent = new SendAnswerDirectCommandEventArgs();

                this.consoleConnectivityEvent.Trigger(zEvent);

                SendJokerDirectCommandEventArgs zJokerEvent = new SendJokerDirectCommandEventArgs();

                this.consoleConnectivityEvent.Trigger(zJokerEvent);
            }
            else
            {
                SendJokerDirectCommandEventArgs zJokerEvent = new SendJokerDirectCommandEventArgs();

                this.consoleConnectivityEvent.Trigger(zJokerEvent);

                UsingJokerFinishedDirectCommandEventArgs zJokerFinishedEvent =
                    new UsingJokerFinishedDirectCommandEventArgs();

                this.consoleConnectivityEvent.Trigger(zJokerFinishedEvent);
            }
        }
    }

    public void SendContinueButtonEvent()
    {
        ContinueButtonDirectCommandEventArgs zEvent = new ContinueButtonDirectCommandEventArgs();

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendTakePhotoForDrawingEvent(string zMessage)
    {
        TakeDrawingCanvasPhotoDirectCommandEventArgs lEvent = new TakeDrawingCanvasPhotoDirectCommandEventArgs(zMessage);

        this.consoleConnectivityEvent.Trigger(lEvent);
    }

    public void StartDrawingDirectCommandEvent(string zCanvasGUID)
    {
        DrawingGenericDirectCommandEventArgs zEvent = new DrawingGenericDirectCommandEventArgs(zCanvasGUID);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendStopDrawingEvent()
    {
        DrawingFinishedDirectCommandEventArgs lEvent = new DrawingFinishedDirectCommandEventArgs();

        this.consoleConnectivityEvent.Trigger(lEvent);

        // Stopping a drawing always follows up by sending the player to the look-at-TV holding
        // screen.
        LookAtTVHoldingScreenDirectCommandEventArgs lEventTV = new LookAtTVHoldingScreenDirectCommandEventArgs(true);

        this.consoleConnectivityEvent.Trigger(lEventTV);
    }

    public void SendOtherPhotoHoldingEvent(string zPlayerName)
    {
        DrawingHoldingScreenDirectCommandEventArgs zEvent = new DrawingHoldingScreenDirectCommandEventArgs(zPlayerName, 2, false);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void StartMimicPhotoDirectCommandEvent(string zTargetPhotoGuid)
    {
        MimicThisDirectCommandEventArgs zEvent = new MimicThisDirectCommandEventArgs(zTargetPhotoGuid);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendStopMimicPhotoEvent()
    {
        // Ending the mimic step is signalled with the photo-requested command, which carries no
        // arguments.
        MimicThisPhotoRequestedDirectCommandEventArgs zEvent = new MimicThisPhotoRequestedDirectCommandEventArgs();

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void StartQuickDrawPhotoDirectCommandEvent(string zMessage)
    {
        QuickDrawTakePhotoDirectCommandEventArgs lEvent = new QuickDrawTakePhotoDirectCommandEventArgs(zMessage);

        this.consoleConnectivityEvent.Trigger(lEvent);
    }

    public void SendQuickDrawStartDrawingEvent()
    {
        QuickDrawStartDrawingDirectCommandEventArgs lEvent = new QuickDrawStartDrawingDirectCommandEventArgs();

        this.consoleConnectivityEvent.Trigger(lEvent);
    }

    public void SendQuickDrawStopDrawingEvent()
    {
        QuickDrawStopDrawingDirectCommandEventArgs lEvent = new QuickDrawStopDrawingDirectCommandEventArgs();

        this.consoleConnectivityEvent.Trigger(lEvent);

        // Reuses SendToLookAtTvHoldingScreen, which raises the same look-at-TV event that
        // SendStopDrawingEvent and SendStopTextEntryEvent build inline.
        SendToLookAtTvHoldingScreen();
    }

    public void SendToQuickDrawHoldingScreen(string zImageGUID, string zInstructionText, UnityEngine.Texture2D zImage)
    {
        // The image resource is raised before the holding-screen command that refers to it by
        // zImageGUID. The title and player name in that command are fixed debug strings.
        UnityEngine.Texture2D lCloned = zImage.Clone();
        JPEGTextureHolder lTexture = new JPEGTextureHolder(lCloned, zImageGUID);

        ImageResourceReceivedEventArgs zImageEvent = new ImageResourceReceivedEventArgs(lTexture, zImageGUID);

        this.consoleConnectivityEvent.Trigger(zImageEvent);

        QuickDrawHoldingScreenDirectCommandEventArgs zCommandEvent = new QuickDrawHoldingScreenDirectCommandEventArgs(false, zImageGUID, "DEBUG", zInstructionText,
            "Debug name");

        this.consoleConnectivityEvent.Trigger(zCommandEvent);
    }

    public void SendQuickDrawSetRemainingEvent(int zRemaining)
    {
        this.consoleConnectivityEvent.Trigger(new QuickDrawSetRemainingDrawingsEvent(zRemaining));
    }

	public void SendToLookAtTvHoldingScreen()
    {
        LookAtTVHoldingScreenDirectCommandEventArgs lEventTV = new LookAtTVHoldingScreenDirectCommandEventArgs(true);

        this.consoleConnectivityEvent.Trigger(lEventTV);
    }

    public void SendStartTextEntryEvent(string zQuestionTitle)
    {
        TextEntryDirectCommandEventArgs zEvent = new TextEntryDirectCommandEventArgs(zQuestionTitle);

        this.consoleConnectivityEvent.Trigger(zEvent);
    }

    public void SendStopTextEntryEvent(string zQuestionTitle)
    {
        TextEntryFinishedDirectCommandEventArgs lEvent = new TextEntryFinishedDirectCommandEventArgs();

        // Ending text entry raises the finish event, then sends the player to the look-at-TV
        // holding screen.
        this.consoleConnectivityEvent.Trigger(lEvent);

        LookAtTVHoldingScreenDirectCommandEventArgs lEventTV = new LookAtTVHoldingScreenDirectCommandEventArgs(true);

        this.consoleConnectivityEvent.Trigger(lEventTV);
    }

    public void SendUseAnswerImageAsBackgroundEvent(string zImageId)
    {
        UseImageResourceAsDrawingBackgroundEventArgs lEvent = new UseImageResourceAsDrawingBackgroundEventArgs(zImageId);

        this.consoleConnectivityEvent.Trigger(lEvent);
    }

    public void SendGameFinishedEvent()
    {
        GameFinishedEventArgs lEvent = new GameFinishedEventArgs();

        this.consoleConnectivityEvent.Trigger(lEvent);
    }

    public void SendPlayerImage(int zPlayerID, string zAnswerImageGUID, UnityEngine.Texture2D zImage)
    {
        // Raises the image resource first and then the answer-set command that ties that GUID to
        // zPlayerID.
        UnityEngine.Texture2D lCloned = zImage.Clone();
        JPEGTextureHolder lTexture = new JPEGTextureHolder(lCloned, zAnswerImageGUID);

        ImageResourceReceivedEventArgs zImageEvent = new ImageResourceReceivedEventArgs(lTexture, zAnswerImageGUID);

        this.consoleConnectivityEvent.Trigger(zImageEvent);

        // The player name comes from the current player details state, looked up by zPlayerID, and
        // is attached to the answer-set command.
        string lPlayerName = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(zPlayerID).Name;

        AnswerImageResourceSetEventArgs zCommandEvent = new AnswerImageResourceSetEventArgs(zPlayerID, zAnswerImageGUID, lPlayerName);

        this.consoleConnectivityEvent.Trigger(zCommandEvent);
    }

    public void SendAnswerImage(int zAnswerID, string zAnswerImageGUID, UnityEngine.Texture2D zImage)
    {
        UnityEngine.Texture2D lCloned = zImage.Clone();
        JPEGTextureHolder lTexture = new JPEGTextureHolder(lCloned, zAnswerImageGUID);

        ImageResourceReceivedEventArgs zImageEvent = new ImageResourceReceivedEventArgs(lTexture, zAnswerImageGUID);

        this.consoleConnectivityEvent.Trigger(zImageEvent);

        // Same sequence as SendPlayerImage, except the answer-set command carries string.Empty
        // instead of a player name.
        AnswerImageResourceSetEventArgs zCommandEvent = new AnswerImageResourceSetEventArgs(zAnswerID, zAnswerImageGUID, string.Empty);

        this.consoleConnectivityEvent.Trigger(zCommandEvent);
    }

    public void SendPlayerAnswerImage(int zAnswerID, string zAnswerImageGUID, UnityEngine.Texture2D zImage, int zLocalPlayerId)
    {
        UnityEngine.Texture2D lCloned = zImage.Clone();
        JPEGTextureHolder lTexture = new JPEGTextureHolder(lCloned, zAnswerImageGUID);

        // The local player's own image is not announced as a received resource. The answer-set
        // command is still raised for every answer id, local one included.
        if(zAnswerID != zLocalPlayerId)
        {
            ImageResourceReceivedEventArgs zImageEvent = new ImageResourceReceivedEventArgs(lTexture, zAnswerImageGUID);

            this.consoleConnectivityEvent.Trigger(zImageEvent);
        }

        AnswerImageResourceSetEventArgs zCommandEvent = new AnswerImageResourceSetEventArgs(zAnswerID, zAnswerImageGUID, string.Empty);

        this.consoleConnectivityEvent.Trigger(zCommandEvent);
    }

    public void SendQuestionAndAnswers(RoundTypeEnumUtil.eRoundType roundType, System.Collections.Generic.List<UnityEngine.Texture2D> zAllAnswers, System.Collections.Generic.List<string> zAllAnswerGUIDs, System.Collections.Generic.List<DebugPartyGamePlayer> zAllPlayers, int zLocalPlayerId)
    {
        // QUICK_DRAW sends nothing, and round types without a case also send nothing.
        switch(roundType)
        {
            case RoundTypeEnumUtil.eRoundType.QUICK_DRAW:
            {
                break;
            }
            case RoundTypeEnumUtil.eRoundType.PICTURE_ANSWER_IMAGE:
            {
                for (int lIndex = 0; lIndex < zAllAnswers.Count; lIndex++)
                {
                    // Answer ids are 1-based, so the first texture in zAllAnswers goes out as
                    // answer 1. zAllAnswerGUIDs needs at least as many entries as zAllAnswers.
                    SendAnswerImage(lIndex + 1, zAllAnswerGUIDs[lIndex], zAllAnswers[lIndex]);
                }
                break;
            }
            case RoundTypeEnumUtil.eRoundType.CANVAS_OPINION:
            {
                // Only the first answer texture and GUID are sent, under the fixed
                // CANVAS_OPINION_ANSWER_INDEX id, so both lists must be non-empty.
                UnityEngine.Texture2D lFirstAnswerTexture = zAllAnswers[0];
                string lDrawingGUID = zAllAnswerGUIDs[0];
                int lCanvasDrawingId = QuestionResourcesState.CANVAS_OPINION_ANSWER_INDEX;

                SendAnswerImage(lCanvasDrawingId, lDrawingGUID, lFirstAnswerTexture);

                foreach (DebugPartyGamePlayer lPlayer in zAllPlayers)
                {
                    if (lPlayer.ID != zLocalPlayerId)
                    {
                        UnityEngine.Texture2D lTexture = TextureHelper.CreateTexture2DWithDefaultSettings(50, 50, UnityEngine.TextureFormat.ARGB32,
                            true, false);

                        lTexture.FillWithColor(ColorUtil.RandomColor());

                        string lGuid = System.Guid.NewGuid().ToString();

                        // Each non-local player gets the first answer's pixels and size as their
                        // drawing, under a freshly generated GUID.
                        lPlayer.SetDrawingPicture(lFirstAnswerTexture.GetPixels(), lFirstAnswerTexture.width, lFirstAnswerTexture.height, lGuid);
                    }
                }
                break;
            }
            case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
            case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
            case RoundTypeEnumUtil.eRoundType.TEXT_UGC:
            case RoundTypeEnumUtil.eRoundType.EITHER_UGC:
            {
                for (int lIndex = 0; lIndex < zAllPlayers.Count; lIndex++)
                {
                    // Each player's Picture is sent with their PortraitGUID, and the player ID is
                    // used as the answer id. The local player's entry skips the resource event
                    // inside SendPlayerAnswerImage.
                    SendPlayerAnswerImage(zAllPlayers[lIndex].ID, zAllPlayers[lIndex].PortraitGUID, zAllPlayers[lIndex].Picture, zLocalPlayerId);
                }
                break;
            }
        }
    }

    public void SendClearEvent()
    {
        ClearAnswerImagesEventArgs lEvent = new ClearAnswerImagesEventArgs();

        consoleConnectivityEvent.Trigger(lEvent);
    }

    public void SendResourceRequirements(RoundTypeEnumUtil.eRoundType roundType, System.Collections.Generic.List<string> zAnswerGUIDS, System.Collections.Generic.List<DebugPartyGamePlayer> zPlayers)
    {
        // Collects the image GUIDs the round needs and raises them all together in one
        // ResourceRequirementsEventArgs. Portrait and UGC rounds use each player's PortraitGUID,
        // local player included, and drawing rounds use each DrawingGUID. Picture-answer and
        // quick-draw rounds use the given zAnswerGUIDS.
        List<string> lImageIds = new List<string>();

        switch(roundType)
        {
            case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
            case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
            case RoundTypeEnumUtil.eRoundType.TEXT_UGC:
            case RoundTypeEnumUtil.eRoundType.EITHER_UGC:
            {
                foreach(DebugPartyGamePlayer lPlayer in zPlayers)
                {
                    lImageIds.Add(lPlayer.PortraitGUID);
                }
                break;
            }
            case RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING:
            case RoundTypeEnumUtil.eRoundType.CANVAS_OPINION:
            {
                foreach (DebugPartyGamePlayer lPlayer in zPlayers)
                {
                    lImageIds.Add(lPlayer.DrawingGUID);
                }
                break;
            }
            case RoundTypeEnumUtil.eRoundType.TEXT_ENTRY:
            // TEXT_ENTRY and every unlisted round type raise one text-entry event per player and
            // return early. No resource requirements event is sent for them.
            default:
		    {
			    foreach(DebugPartyGamePlayer lPlayer in zPlayers)
                {
                    PlayerTextEntryReceivedEventArgs lEvent = new PlayerTextEntryReceivedEventArgs(lPlayer.ID, lPlayer.TextEntryAnswer);

                    consoleConnectivityEvent.Trigger(lEvent);
                }
                return;
            }
            case RoundTypeEnumUtil.eRoundType.PICTURE_ANSWER_IMAGE:
            case RoundTypeEnumUtil.eRoundType.QUICK_DRAW:
            {
                lImageIds.AddRange(zAnswerGUIDS);
                break;
            }
        }

        System.Collections.Generic.List<ResourceRequirement> lList = new System.Collections.Generic.List<ResourceRequirement>();

        foreach(string lId in lImageIds)
        {
            // Each collected GUID becomes one requirement marked Required, in collection order,
            // and repeated GUIDs are not merged.
            lList.Add(new ResourceRequirement { GUID = lId, Rqrmnt = ResourceRequirements.Requirement.Required });
        }

        // An empty list still raises the event, for example when zPlayers is empty in a portrait
        // round.
        consoleConnectivityEvent.Trigger(new ResourceRequirementsEventArgs(lList));
    }

    public int Shuffle(DebugPartyGamePlayer zA, DebugPartyGamePlayer zB)
    {
            // Random.Range with int arguments excludes the upper bound, so this returns -1 or 0 at
            // random, whatever the two players are.
            return (UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(-1, 1)));
    }

    public void SendPlayerPortraitThumbnailReceivedEvent(int zPlayerId, TextureHolder zTexture)
    {
        UnityEngine.Texture2D lTexture = zTexture.Texture2D;
        // The portrait is copied, cropped and scaled to a 96 by 96 thumbnail and sent under a
        // fresh GUID. It is tagged with the player's UUID from the current player details.
        int lWidth = 96;
        int lHeight = 96;

        UnityEngine.Texture2D lThumbnail = lTexture.CopyAndCropAndScaleToSize(lWidth, lHeight);

        string lImageGuid = Guid.NewGuid().ToString();

        JPEGTextureHolder lTextureHolder = new JPEGTextureHolder(lThumbnail, lImageGuid);

        string lPlayerUUID = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(zPlayerId).PlayerUUID;

        PortraitThumbnailReceivedEventArgs lEvent = new PortraitThumbnailReceivedEventArgs(lTextureHolder, lImageGuid, lPlayerUUID);
        consoleConnectivityEvent.Trigger(lEvent);
    }

    public void SendUgcEnabledMessage(eUgcEnabledState zState)
    {
        consoleConnectivityEvent.Trigger(new PartyGameUgcEnabledEventArgs(zState));
    }
}
