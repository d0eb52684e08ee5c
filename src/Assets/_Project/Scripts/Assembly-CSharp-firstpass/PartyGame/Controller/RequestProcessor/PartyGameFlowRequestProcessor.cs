/*
 * Dispatches party-game requests to the game, activity, resource, telemetry and console-connection
 * systems. Several handlers chain steps in a set order: finishing a text entry or drawing records
 * it locally, sends it to the console, then stops the activity. Question resource handling stores
 * images and compares them with the current requirements. Once every required resource is present
 * it reports that to the console; otherwise it requests each missing GUID. Profile creation moves
 * forward through ProfileFlowHelper and never steps back to an earlier state. Shared state is read
 * through StateManager.Instance and changed only through SystemInterface controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NetworkLibrary;

public class PartyGameFlowRequestProcessor : RequestProcessor
{
    /// <summary>
    /// Starting a game also marks the console connection as in-game and starts telemetry for the
    /// session.
    /// </summary>
    public void ProcessRequest(PartyGameStartRequest zR)
    {
        this.SystemInterface.PartyGameController.StartGame();
        this.SystemInterface.ConsoleConnectivityWorker.ConnectedToGame();
        this.SystemInterface.TelemetryWorker.GameStarted();
    }

    /// <summary>
    /// The ended event is sent before NextGameSession, and GameStarted runs again right after, so
    /// telemetry treats the next session as already begun. Answer images and text entry are then
    /// cleared for the next game.
    /// </summary>
    public void ProcessRequest(PartyGameEndRequest zR)
    {
        this.SystemInterface.TelemetryWorker.SendGameEndedEvent();
        this.SystemInterface.PartyGameController.NextGameSession();
        this.SystemInterface.TelemetryWorker.GameStarted();
        this.SystemInterface.QuestionResourcesController.ClearAnswerImages();
        this.SystemInterface.QuestionResourcesController.ClearAnswerTextEntry();
    }

    public void ProcessRequest(PartyGameScenarioRoundQuestionRequest zR)
    {
        // Scenario, round and question are set in that order from one request.
        this.SystemInterface.PartyGameController.ChangeScenario(zR.Scenario);
        this.SystemInterface.PartyGameController.ChangeRound(zR.Round);
        this.SystemInterface.PartyGameController.ChangeQuestion(zR.Question);
    }

    public void ProcessRequest(PartyGameSetAnswerHighlightRequest zR)
    {
        this.SystemInterface.PartyGameController.SetChosenAnswer(zR.AnswerId);
    }

    public void ProcessRequest(PartyGameAnswerScreenAnswerTransitionCompleteRequest zR)
    {
        ChangeChooseAnswerScreenFlowState(zR.NewScreenFlowState);
    }

    public void ProcessRequest(PartyGameJokerUsedToggleRequest zR)
    {
        this.SystemInterface.PartyGameController.SetJokerUsed(zR.JokerUsed);
    }

    public void ProcessRequest(PartyGameSetJokersEnabledRequest zR)
    {
        this.SystemInterface.PartyGameController.SetJokersEnabled(zR.JokerEnabled);
    }

    public void ProcessRequest(PartyGameSetCardIdRequest zR)
    {
        this.SystemInterface.GuiController.Screens.CardEntryScreenController.SetCardChosen(zR.CardId);
    }

    public void ProcessRequest(PartyGameSetGuestToggleRequest zR)
    {
        this.SystemInterface.PartyGameController.TogglePlayerProfileType();
    }

    public void ProcessRequest(PartyGameToggleSkipProfileRequest zR)
    {
        this.SystemInterface.PartyGameController.ToggleSkipProfileInput();
    }

    public void ProcessRequest(PartyGameSetSkipProfileSelfieIndexRequest zR)
    {
        this.SystemInterface.PartyGameController.SetSkipProfileSelfieIndex(zR.SelfieIndex);
    }

    /// <summary>
    /// The new state is stored first. The listed in-game states then show the chat log's
    /// return-to-game warning. QUESTION_CONTINUE also records that the continue button was shown.
    /// Any other state leaves the warning as it is; nothing here hides it.
    /// </summary>
    public void ProcessRequest(PartyGameStateChangeRequest zR)
    {
        this.SystemInterface.PartyGameController.SetGameState(zR.GameState);

        switch (zR.GameState)
        {
            case PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION:
            case PartyGameState.ePartyGameState.GAME_START_PROFILE_CONFIRMED:
            case PartyGameState.ePartyGameState.QUESTION_ANSWERS:
            case PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO:
            case PartyGameState.ePartyGameState.DRAWING_DRAWING:
            case PartyGameState.ePartyGameState.TEXT_ENTRY:
            case PartyGameState.ePartyGameState.CHOOSE_UGC:
            case PartyGameState.ePartyGameState.MIMIC_PHOTO:
            case PartyGameState.ePartyGameState.QUICK_DRAW_PHOTO:
            case PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
                this.SystemInterface.GuiController.Overlays.ChatLogController.SetReturnToGameWarningVisibility(true);
                break;

            case PartyGameState.ePartyGameState.QUESTION_CONTINUE:
                this.SystemInterface.TelemetryWorker.ShownContinueButton();
                this.SystemInterface.GuiController.Overlays.ChatLogController.SetReturnToGameWarningVisibility(true);
                break;

            case PartyGameState.ePartyGameState.GAME_SHOW_START_BUTTON:
                this.SystemInterface.GuiController.Overlays.ChatLogController.SetReturnToGameWarningVisibility(true);
                break;
                
            default:
                break;
        }
    }

    /// <summary>
    /// Order matters here. The stored answer is reformatted for display, and that same formatted
    /// text is sent to the console and recorded locally for the local player id. Only then is the
    /// activity stopped and the answer marked as sent.
    /// </summary>
    public void ProcessRequest(PartyGameTextEntryScreenCompleteFlowRequest zR)
    {
        string textEntryAnswer = StateManager.Instance.AppState.PartyGameState.TextEntryAnswer;
        textEntryAnswer = TextEntryActivityHelper.ProcessTextEntryStringForEasierDisplay(textEntryAnswer);
        this.SystemInterface.ConsoleConnectivityWorker.SendTextEntryAnswer(textEntryAnswer);
        int localPlayerId = StateManager.Instance.AppState.PartyGameState.LocalPlayerId;
        this.SystemInterface.PartyGameController.ReceivedPlayerTextEntry(localPlayerId, textEntryAnswer);
        this.SystemInterface.ActivityController.StopActivity();

        this.SystemInterface.PartyGameController.SetActivitySent(true);
    }

    /// <summary>
    /// Does nothing unless the current activity is a drawing. Otherwise the canvas texture is
    /// stored under its texture id, so the image send and the completed-drawing record can find it
    /// by that id.
    /// </summary>
    public void ProcessRequest(PartyGameDrawingScreenCompleteFlowRequest zR)
    {
        DrawingActivityState drawingActivityState = StateManager.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
        if (drawingActivityState == null)
        {
            return;
        }

        SafeStopDrawing();
        this.SystemInterface.ActivityController.DrawingActivityController.SetPlayerDrawingCanvas();

        string textureId = drawingActivityState.DrawingCanvasState.TextureId;
        // The texture must be in the provider before SendImageResource is given its id.
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreTexture(drawingActivityState.DrawingCanvasState.Texture, textureId, false);

        // Send the drawing over the wire
        this.SystemInterface.ConsoleConnectivityWorker.SendImageResource(ClientImageResourceContentTransferMessage.ImageType.PlayerDrawing, textureId);

        List<eDrawingColour> coloursUsed = drawingActivityState.ColoursUsed;
        // Mask of colours the player used. Duplicates in the list set the same bit, so each colour
        // counts once.
        int colors = CalculateColourBitMask(coloursUsed.ToArray());
        // Mask of every defined colour except NONE. It is sent with the used mask so the two can
        // be compared.
        int total_colours = CalculateColourBitMask(Enum.GetValues(typeof(eDrawingColour)));
        this.SystemInterface.ConsoleConnectivityWorker.SendTrophyDrawingColouringInfoMessage(total_colours, colors);

        this.SystemInterface.GuiController.Screens.DrawingScreenController.SetScreenFlowStateToLeaving();

        // The background and foreground textures for this drawing are removed once the drawing has
        // been sent.
        string backgroundImageId = StateManager.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(backgroundImageId, true);

        string foregroundImageId = StateManager.Instance.AppState.AppImageContainerState.DrawingForegroundImage.TextureId;
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(foregroundImageId, true);

        this.SystemInterface.ActivityController.DrawingActivityController.SetCompleteDrawing(drawingActivityState.DrawingCanvasState.Texture.TextureId);
        this.SystemInterface.TelemetryWorker.SendDrawingFinishedEvent();
        // The activity is stopped last, after the completed drawing and its telemetry have been
        // recorded.
        this.SystemInterface.ActivityController.StopActivity();
    }

    /// <summary>
    /// ORs together one bit per colour, using the colour's enum value as the bit index, and skips
    /// NONE. For example, if the values were 1 and 3, the bits would be 2 and 8, giving a mask of
    /// 10. An empty array gives 0. Each value must be 0 to 31 to get its own bit in an int.
    /// </summary>
    private int CalculateColourBitMask(Array zColours)
    {
        int colours = 0;
        foreach (int colour in zColours)
        {
            if ((eDrawingColour)colour == eDrawingColour.NONE)
            {
                continue;
            }

            int colourShift = (int)colour;
            int colourBit = 1 << colourShift;

            colours = colours | colourBit;
        }

        return colours;
    }

    /// <summary>
    /// Sends the local player's stored drawing again by its texture id, without touching the
    /// drawing activity.
    /// </summary>
    public void ProcessRequest(PartyGameSendDrawingRequest zR)
    {
        PlayerImageState drawingImageState = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().PlayerDrawing;
        this.SystemInterface.ConsoleConnectivityWorker.SendImageResource(ClientImageResourceContentTransferMessage.ImageType.PlayerDrawing, drawingImageState.TextureId);
    }

    /// <summary>
    /// Sends the captured mimic photo by texture id, then tells the console whether any camera
    /// effect was active, and marks the activity as sent.
    /// </summary>
    public void ProcessRequest(PartyGameSendMimicPhotoRequest zR)
    {
        CapturePhotoActivityState captureState = StateManager.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
        string textureId = captureState.CapturedPhoto.TextureId;
        this.SystemInterface.ConsoleConnectivityWorker.SendImageResource(ClientImageResourceContentTransferMessage.ImageType.MimicPhoto, textureId);

        bool appliedFx = (StateManager.Instance.AppState.CameraState.CurrentCameraEffect != eCameraEffect.NONE);
        this.SystemInterface.ConsoleConnectivityWorker.SendTrophyPhotoFXInfoMessage(textureId, appliedFx);
        this.SystemInterface.PartyGameController.SetActivitySent(true);
    }

    /// <summary>
    /// Same as the mimic-photo send, but the image id comes from the request and the image type is
    /// QuickDraw.
    /// </summary>
    public void ProcessRequest(PartyGameSendQuickDrawPhotoRequest zR)
    {
        this.SystemInterface.ConsoleConnectivityWorker.SendImageResource(ClientImageResourceContentTransferMessage.ImageType.QuickDraw, zR.PhotoGuid);

        bool appliedFx = (StateManager.Instance.AppState.CameraState.CurrentCameraEffect != eCameraEffect.NONE);
        this.SystemInterface.ConsoleConnectivityWorker.SendTrophyPhotoFXInfoMessage(zR.PhotoGuid, appliedFx);
        this.SystemInterface.PartyGameController.SetActivitySent(true);
    }

    public void ProcessRequest(PartyGameClearAnswerImagesRequest zR)
    {
        this.SystemInterface.QuestionResourcesController.ClearAnswerImages();
    }

    public void ProcessRequest(PartyGameAnswerTextUpdateRequest zR)
    {
        this.SystemInterface.PartyGameController.SetTextEntryAnswer(zR.Answer);
    }

    /// <summary>
    /// Each stored image may complete the set. After every store the requirements are checked
    /// again, and the console is told once all required resources are present.
    /// </summary>
    public void ProcessRequest(PartyGameImageResourceStorageRequest zR)
    {
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreTexture(zR.Image, zR.GUID, false);

        if (this.SystemInterface.QuestionResourcesController.GetHaveAllRequiredResources())
        {
            QuestionResourcesState resourcesState = StateManager.Instance.QuestionResourcesState;
            this.SystemInterface.ConsoleConnectivityWorker.SendAllResourcesReceivedMessage(resourcesState.ResourceRequirements);
        }
    }

    /// <summary>
    /// Resources that are safe to unload are removed before the new requirements are set. After
    /// that, either all-received is reported or each missing GUID is requested.
    /// </summary>
    public void ProcessRequest(PartyGameResourceRequirementsRequest zR)
    {
        this.SystemInterface.QuestionResourcesController.RemoveSafeToUnloadResources();
        this.SystemInterface.QuestionResourcesController.SetResourceRequirements(zR.Requirements);

        if (this.SystemInterface.QuestionResourcesController.GetHaveAllRequiredResources())
        {
            QuestionResourcesState resourcesState = StateManager.Instance.QuestionResourcesState;
            this.SystemInterface.ConsoleConnectivityWorker.SendAllResourcesReceivedMessage(resourcesState.ResourceRequirements);
        }
        else
        {
            RequestMissingResources();
        }
    }

    public void ProcessRequest(PartyGameUseImageResourceAsDrawingBackgroundRequest zR)
    {
        // The foreground is cleared so only the new background image remains for the drawing.
        this.SystemInterface.AppImageContainerController.ClearForegroundImage();
        this.SystemInterface.AppImageContainerController.SetBackgroundImage(zR.ImageGUID);
    }

    // received when we're about to use an image as a question answer. This
    // places it in the question resources at the given answer index.

    public void ProcessRequest(PartyGameAnswerImageResourceSetRequest zR)
    {
        this.SystemInterface.QuestionResourcesController.SetQuestionResourceImage(zR.GUID, zR.AnswerIndex, zR.Name);
    }

    /// <summary>
    /// Each profile step handler passes the step just finished to Next, which moves to the
    /// following step.
    /// </summary>
    public void ProcessRequest(PartyGameProfileCreationStartRequest zR)
    {
        this.SystemInterface.PartyGameController.StartProfileCreation();
        this.Next(PartyGameState.ePartyGameProfileCreationState.START);
    }

    public void ProcessRequest(PartyGameNameEntryEndRequest zR)
    {
        this.Next(PartyGameState.ePartyGameProfileCreationState.SET_NAME);
    }

    public void ProcessRequest(PartyGameCardEntryEndRequest zR)
    {
        this.SystemInterface.PartyGameController.SetLocalPlayerCardId(zR.CardId);
        this.Next(PartyGameState.ePartyGameProfileCreationState.SET_CARD);
    }

    public void ProcessRequest(PartyGameInitialPortraitEndRequest zR)
    {
        this.Next(PartyGameState.ePartyGameProfileCreationState.SET_PHOTO);
    }

    /// <summary>
    /// Editing restarts profile creation without calling Next, so the stored step is not moved
    /// forward here.
    /// </summary>
    public void ProcessRequest(PartyGameProfileCreationEditRequest zR)
    {
        this.SystemInterface.PartyGameController.StartProfileCreation();
    }

    /// <summary>
    /// A confirmed profile records a telemetry event and then sends the player setup info. The skip
    /// path sends the same info without that event.
    /// </summary>
    public void ProcessRequest(PartyGameProfileSendToServerRequest zR)
    {
        this.SystemInterface.TelemetryWorker.SendClientProfileConfirmedEvent();
        SendProfileInfo();
    }

    public void ProcessRequest(PartyGameProfileSkipProfileRequest zR)
    {
        SkipProfileInput();
    }

    public void ProcessRequest(PartyGameChoosePlayerAnswerChangeScreenStateRequest zR)
    {
        ChangeChooseAnswerScreenFlowState(zR.State);
    }

    public void ProcessRequest(PartyGameSetMimicTargetRequest zR)
    {
        this.SystemInterface.PartyGameController.SetMimicTarget(zR.ImageGuid);
    }

    /// <summary>
    /// Clears the answer-sent, joker-used and joker-sent flags so a new question can be answered.
    /// </summary>
    public void ProcessRequest(PartyGameResetAnsweringRequest zR)
    {
        this.SystemInterface.PartyGameController.SetAnswerSent(false);

        this.SystemInterface.PartyGameController.SetJokerUsed(false);
        this.SystemInterface.PartyGameController.SetJokerSent(false);
    }

    /// <summary>
    /// Only PAUSE and UNPAUSE act; any other message type is ignored.
    /// </summary>
    public void ProcessRequest(PartyGamePauseRequest zR)
    {
        switch (zR.Type)
        {
            case ePauseMessageType.PAUSE:
                this.SystemInterface.PartyGameController.Pause();
                break;
            case ePauseMessageType.UNPAUSE:
                this.SystemInterface.PartyGameController.UnPause();
                break;
        }
    }

    public void ProcessRequest(PartyGameSetOnlineStateRequest zR)
    {
        this.SystemInterface.PartyGameController.SetPartyGameOnlineStatus(zR.Online);
    }

    public void ProcessRequest(PartyGameSetUgcEnabledRequest zR)
    {
        this.SystemInterface.PartyGameController.SetPartyGameUgcEnabledStatus(zR.State);
    }

    public void ProcessRequest(PartyGameUpdateQuickDrawDetailsRequest zR)
    {
        this.SystemInterface.PartyGameController.SetQuickDrawStateDetails(zR.ImageGUID, zR.Heading, zR.Description, zR.PlayerName);
    }

    public void ProcessRequest(PartyGameUpdateRemainingQuickDrawDrawingsRequest zR)
    {
        this.SystemInterface.PartyGameController.SetQuickDrawRemainingDrawings(zR.Remaining);
    }

    public void ProcessRequest(PartyGameSetConnectionStatusRequest zR)
    {
        this.SystemInterface.PartyGameController.SetConnectionStatus(zR.Status);
    }

    public void ProcessRequest(TelemetryRecordGameRejoinRequest zR)
    {
        this.SystemInterface.TelemetryWorker.RejoinedGame();
    }

    public void ProcessRequest(PartyGameSetGameIDRequest zR)
    {
        this.SystemInterface.PartyGameController.SetGameID(zR.GameId);
    }

    /// <summary>
    /// One resource request is sent for each missing GUID; an empty list sends nothing.
    /// </summary>
    private void RequestMissingResources()
    {
        List<string> missingResourceGUIDs = this.SystemInterface.QuestionResourcesController.GetMissingResourceGUIDs();
        foreach (string missingResourceGUID in missingResourceGUIDs)
        {
            // Ensure we've got each individual resource.
            this.SystemInterface.ConsoleConnectivityWorker.SendResourceRequest(missingResourceGUID);
        }
    }

    /// <summary>
    /// Works out the step after zFromState. If ProfileFlowHelper reports the stored state as more
    /// advanced than that step, the stored state is kept. So a late or repeated step request, such
    /// as a name-entry end after the card is already set, cannot move the flow backwards.
    /// </summary>
    private void Next(PartyGameState.ePartyGameProfileCreationState zFromState)
    {
        PartyGameState.ePartyGameProfileCreationState originalState = StateManager.Instance.AppState.PartyGameState.ProfileCreationState;
        PartyGameState.ePartyGameProfileCreationState nextState = ProfileFlowHelper.Next(zFromState);

        // prevent going back along the flow
        if (ProfileFlowHelper.IsMoreAdvanced(originalState, nextState))
        {
            nextState = originalState;
        }

        this.SystemInterface.PartyGameController.SetProfileCreationState(nextState);
    }

    /// <summary>
    /// The skip profile, portrait and UGC defaults are set up before the setup info is sent, so the
    /// message carries them.
    /// </summary>
    private void SkipProfileInput()
    {
        SkipProfileHelper.SetupSkipProfile(this.SystemInterface);
        SkipProfileHelper.SetupSkipProfilePortrait(this.SystemInterface);
        SkipProfileHelper.SetupSkipProfileUgc(this.SystemInterface);

        SendProfileInfo();
    }

    private void SendProfileInfo()
    {
        this.SystemInterface.ConsoleConnectivityWorker.SendPlayerSetupInfo();
    }

    private void ChangeChooseAnswerScreenFlowState(ChoosePlayerAnswerScreenState.eScreenFlowState zNewState)
    {
        this.SystemInterface.GuiController.Screens.ChoosePlayerAnswerScreenController.ChangeAnswerScreenState(zNewState);
    }
}
