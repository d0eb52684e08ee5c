/*
 * Turns user-generated-content requests into calls on controllers reached through SystemInterface,
 * with one ProcessRequest overload per request type, reading state from UGCState, AppState and the
 * StateManager singleton. Drawing and writing creations move between a shelved slot per challenge
 * type, an active creation and saved complete creations. Starting a creation either resumes the
 * shelved one or begins a new one, and back or leave requests shelve or drop the active creation
 * depending on its stage. Each telemetry helper reads the creation it reports, so it is called
 * before the controller call that changes or removes that creation. Drawing starts end in
 * ProcessChallengeStartDrawingRequest, which reads the background image already placed in the app
 * image container.
 */
using System;
using SharedLogicUtils.DebugUtils;
using SharedLogicUtils.DebugUtils.Screenshot;
using SharedLogicUtils.State;
using SharedLogicUtils.SystemInterface;
using SharedLogicUtils.Telemetry;
using SharedLogicUtils.Timers.CountUpTimer;
using SharedLogicUtils.Utils;
using UnityEngine;

public class UGCRequestProcessor : RequestProcessor
{
    public UGCRequestProcessor()
        : base()
    {}
    
    /// <summary>
    /// Opening and closing the individual view both go through SetChosenCreationId; closing passes
    /// string.Empty in place of a creation id.
    /// </summary>
    public void ProcessRequest(UgcCreateHubOpenCreationIndividualViewRequest zR)
    {
        SystemInterface.GuiController.Screens.Ugc.CreateHubScreenController.SetChosenCreationId(zR.CreationId);
    }

    public void ProcessRequest(UgcCreateHubCloseCreationIndividualViewRequest zR)
    {
        SystemInterface.GuiController.Screens.Ugc.CreateHubScreenController.SetChosenCreationId(string.Empty);
    }

    public void ProcessRequest(UgcClearShelvedCreationRequest zR)
    {
        SystemInterface.UgcController.ClearShelvedCreation(zR.ChallengeType);
    }

    /// <summary>
    /// With a shelved drawing, this resumes it and swaps in its foreground and background images.
    /// Without one, it clears the foreground and starts a new creation. Only the resume branch
    /// calls ProcessChallengeStartDrawingRequest; a new drawing reaches it later through
    /// UgcConfirmDrawingPhotoRequest.
    /// </summary>
    public void ProcessRequest(UgcStartDrawingCreationRequest zR)
    {
        UgcShelvedCreationStateContainer shelvedCreations = this.UGCState.ShelvedCreations;

        if(shelvedCreations.HasAShelvedDrawingCreation)
        {
            this.TelemetryResumeShelvedDrawingUGCEvent(shelvedCreations.ShelvedDrawingCreation);
            SystemInterface.UgcController.StartEditingShelvedDrawingCreation(zR.Genesis);

            string appForegroundImageTextureId = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingForegroundImage.TextureId;
            string shelvedForegroundImageTextureId = shelvedCreations.ShelvedDrawingCreation.ForegroundImageState.TextureId;
            // Replacing happens only when the ids differ. If they are equal, RemoveTexture would
            // delete the very texture the shelved creation is about to show.
            if(appForegroundImageTextureId != shelvedForegroundImageTextureId)
            {
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(appForegroundImageTextureId, true);
                SystemInterface.AppImageContainerController.SetForegroundImage(shelvedForegroundImageTextureId);
            }

            string appBackgroundImageTextureId = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;
            string shelvedBackgroundImageTextureId = shelvedCreations.ShelvedDrawingCreation.BackgroundImageState.TextureId;
            if(appBackgroundImageTextureId != shelvedBackgroundImageTextureId)
            {
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(appBackgroundImageTextureId, true);
                SystemInterface.AppImageContainerController.SetBackgroundImage(shelvedBackgroundImageTextureId);
            }

            // Called after both images are set, because it reads the background texture and its id
            // from app state.
            this.ProcessChallengeStartDrawingRequest();
        }
        else
        {
            // The current foreground texture is removed before the container is cleared, while its
            // id can still be read from app state.
            SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingForegroundImage.TextureId, true);
            SystemInterface.AppImageContainerController.ClearForegroundImage();
            SystemInterface.UgcController.StartEditingNewDrawingCreation(zR.ChallengeId, zR.Genesis);

            this.TelemetryCreateUgcDrawingEvent(zR.ChallengeId);
        }
    }

    /// <summary>
    /// Deleting a work in progress empties the shelved slot for that challenge type and then
    /// refreshes the challenge suggestion for the same type.
    /// </summary>
    public void ProcessRequest(UGCDeleteWiPRequest zR)
    {
        SystemInterface.UgcController.ClearShelvedCreation(zR.ChallengeType);
        SystemInterface.UgcController.SetChallengeSuggestion(zR.ChallengeType);
    }

    public void ProcessRequest(UgcShelveActiveCreationRequest zR)
    {
        this.TelemetryShelfActiveUGCEvent();
        SystemInterface.UgcController.ShelveActiveCreation();
    }

    public void ProcessRequest(UGCDrawingChallengesWarningContinueRequest zR)
    {
        UgcShelvedCreationStateContainer shelvedCreations = this.UGCState.ShelvedCreations;
        // Reads ShelvedDrawingCreation without checking HasAShelvedDrawingCreation, so this
        // request expects a shelved drawing to exist. Only the background is set, without
        // comparing ids or removing the old texture.
        UgcShelvedDrawingCreationState shelvedCreation = shelvedCreations.ShelvedDrawingCreation;

        this.TelemetryResumeShelvedDrawingUGCEvent(shelvedCreation);

        SystemInterface.UgcController.StartEditingShelvedDrawingCreation(zR.Genesis);
        SystemInterface.AppImageContainerController.SetBackgroundImage(shelvedCreation.BackgroundImageState.TextureId);
        this.ProcessChallengeStartDrawingRequest();
    }

    public void ProcessRequest(UgcStartWritingCreationRequest zR)
    {
        UgcShelvedCreationStateContainer shelvedCreations = this.UGCState.ShelvedCreations;

        if(shelvedCreations.HasAShelvedWritingCreation)
        {
            this.TelemetryResumeShelvedWritingUGCEvent(shelvedCreations.ShelvedWritingCreation);
            SystemInterface.UgcController.StartEditingShelvedWritingCreation(zR.Genesis);
        }
        else
        {
            // A new writing creation is seeded with localised text followed by one space. If the
            // lookup gives null or empty, the seed is empty rather than a lone space.
            string initialText = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("TextCreationInitialText");
            string initialTextWithSpace = string.Empty;
            if(!string.IsNullOrEmpty(initialText))
            {
                initialTextWithSpace = initialText + ' ';
            }
            SystemInterface.UgcController.StartEditingNewWritingCreation(zR.ChallengeId, zR.Genesis, initialTextWithSpace);

            this.TelemetryCreateUgcWritingEvent(zR.ChallengeId);
        }
    }

    public void ProcessRequest(UgcSetTextOnActiveWritingCreationRequest zR)
    {
        SystemInterface.UgcController.SetActiveWritingCreationText(zR.QuestionText);
    }
    
    public void ProcessRequest(UgcDeleteCompleteCreationRequest zR)
    {
        this.TelemetryDeleteUGCEvent(zR.UGCId);
        SystemInterface.UgcController.DeleteCompleteCreation(zR.UGCId);
    }

    public void ProcessRequest(SaveToCameraRollRequest zR)
    {
        SystemInterface.CameraRollWorker.SaveImageToCameraRoll(zR.ImageId);
    }

    public void ProcessRequest(UgcConfirmDrawingPhotoRequest zR)
    {
        this.ProcessChallengeStartDrawingRequest();
    }

    /// <summary>
    /// Turns a shelved creation of the given type into a complete creation and empties the slot. If
    /// nothing is shelved for that type, it does nothing. Any other challenge type is only logged.
    /// </summary>
    public void ProcessRequest(UgcVerifyShelvedCreationRequest zR)
    {
        switch(zR.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                if(this.UGCState.ShelvedCreations.HasAShelvedDrawingCreation)
                {
                    this.SaveAndClearShelvedDrawingCreation();
                }
                break;
            case eUgcChallengeType.WRITING:
                if(this.UGCState.ShelvedCreations.HasAShelvedWritingCreation)
                {
                    this.SaveAndClearShelvedWritingCreation();
                }
                break;
            default:
                zR.ChallengeType.LogUnhandledError();
                break;
        }
    }
    
    /// <summary>
    /// Going back depends on the active creation's stage. A drawing is always shelved, a writing
    /// question is shelved only if UgcHelper allows it, and a photo is simply dropped. NONE does
    /// nothing.
    /// </summary>
    public void ProcessRequest(UGCChallengeBackRequest zR)
    {
        UgcActiveCreationState ugcCreationState = this.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState;

        switch(ugcCreationState.Stage)
        {
            case eUgcActiveCreationStage.NONE:
                break;
            case eUgcActiveCreationStage.DRAW_DRAWING:
                this.TelemetryShelfActiveUGCEvent();
                SystemInterface.UgcController.ShelveActiveCreation();
                SystemInterface.UgcController.ClearActiveCreation();
                
                // Walks PeekScreen indices from 0 until a UGC_CREATE_HUB screen is found or
                // PeekScreen returns null. Because ++screenIndex runs after isDone is set, the
                // result is one past the hub. For example, a hub at index 2 leaves screenIndex at
                // 3, and that value is passed to ReturnToPreviousScreen.
                int screenIndex = 0;
                for(bool isDone = false; !isDone && SystemInterface.GuiController.ScreenSystem.PeekScreen(screenIndex) != null; ++screenIndex)
                {
                    eGuiScreenType screenType = SystemInterface.GuiController.ScreenSystem.PeekScreen(screenIndex).Type;
                    if(screenType == eGuiScreenType.UGC_CREATE_HUB)
                    {
                        isDone = true;
                    }
                }
                SystemInterface.GuiController.ScreenSystem.ReturnToPreviousScreen(screenIndex);
                break;
            // No drawing exists yet at this stage, so nothing is shelved. The camera intent is
            // reset and a single screen is popped.
            case eUgcActiveCreationStage.TAKE_PHOTO:
                SystemInterface.UgcController.ClearActiveCreation();
                SystemInterface.CameraController.SetCameraIntent(eCameraIntent.NONE);
                SystemInterface.GuiController.ScreenSystem.ReturnToPreviousScreen();
                break;
            case eUgcActiveCreationStage.WRITING_QUESTION:
                // The ShelfCurrent event is sent even when ShouldCreationBeShelved later declines
                // to shelve.
                this.TelemetryShelfActiveUGCEvent();
                UgcActiveWritingCreationState activeCreationState = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
                if(UgcHelper.ShouldCreationBeShelved(activeCreationState))
                {
                    SystemInterface.UgcController.ShelveActiveCreation();
                }
                
                SystemInterface.UgcController.ClearActiveCreation();

                // Same hub search as the drawing case: screenIndex2 ends one past the
                // UGC_CREATE_HUB index, or at the first index where PeekScreen returns null.
                int screenIndex2 = 0;
                for(bool isDone = false; !isDone && SystemInterface.GuiController.ScreenSystem.PeekScreen(screenIndex2) != null; ++screenIndex2)
                {
                    eGuiScreenType screenType = SystemInterface.GuiController.ScreenSystem.PeekScreen(screenIndex2).Type;
                    if(screenType == eGuiScreenType.UGC_CREATE_HUB)
                    {
                        isDone = true;
                    }
                }
                SystemInterface.GuiController.ScreenSystem.ReturnToPreviousScreen(screenIndex2);
                break;
        }
    }
    
    /// <summary>
    /// Uses the same stage handling as UGCChallengeBackRequest but does not navigate screens. A
    /// writing question is shelved, and its telemetry sent, only when it is non-null and
    /// IsWritingUgcCreationValid passes.
    /// </summary>
    public void ProcessRequest(UgcCreateLeaveChallengeRequest zR)
    {
        UgcActiveCreationState ugcCreationState = this.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState;

        switch(ugcCreationState.Stage)
        {
            case eUgcActiveCreationStage.NONE:
                break;
            case eUgcActiveCreationStage.DRAW_DRAWING:
                this.TelemetryShelfActiveUGCEvent();
                SystemInterface.UgcController.ShelveActiveCreation();
                SystemInterface.UgcController.ClearActiveCreation();
                break;
            case eUgcActiveCreationStage.TAKE_PHOTO:
                SystemInterface.UgcController.ClearActiveCreation();
                SystemInterface.CameraController.SetCameraIntent(eCameraIntent.NONE);
                break;
            case eUgcActiveCreationStage.WRITING_QUESTION:
                UgcActiveWritingCreationState activeCreationState = this.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
                if(activeCreationState != null && UgcHelper.IsWritingUgcCreationValid(activeCreationState))
                {
                    this.TelemetryShelfActiveUGCEvent();
                    SystemInterface.UgcController.ShelveActiveCreation();
                }
                SystemInterface.UgcController.ClearActiveCreation();
                break;
        }
    }

    public void ProcessRequest(UGCCreateChallengeAreaChangeChallengeRequest zR)
    {
        SystemInterface.UgcController.SetChallengeSuggestion(zR.ChallengeType);
    }

    public void ProcessRequest(UGCChallengeScreenSetShowingInfoRequest zR)
    {
        SystemInterface.GuiController.Screens.Ugc.SetChallengeScreenShowingInfo(zR.ShowInfo);
    }

    /// <summary>
    /// The three share overloads each fetch a different creation kind (pass-play, complete by id,
    /// shelved by type) and pass it on as an IShareableUgcCreation.
    /// </summary>
    public void ProcessRequest(SharePassPlayCreationRequest zR)
    {
        PassPlayCreationState creation = SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.CreationState;
        this.ShareUgcCreation(creation, zR.PopoverScreenRect);
    }

    public void ProcessRequest(ShareCompleteUgcCreationRequest zR)
    {
        UgcCompleteCreationState creation = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(zR.UgcCreationId);
        this.ShareUgcCreation(creation, zR.PopoverScreenRect);
    }
    
    public void ProcessRequest(ShareShelvedUgcCreationRequest zR)
    {
        UgcShelvedCreationState creation = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.GetShelvedCreationOfType(zR.Type);
        this.ShareUgcCreation(creation, zR.PopoverScreenRect);
    }

    /// <summary>
    /// The completed id is set only when a shelved creation of that type exists. Challenge types
    /// other than DRAWING and WRITING fall through without logging.
    /// </summary>
    public void ProcessRequest(UGCChallengeScreenSetCompletedRequest zR)
    {
        switch(zR.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                if(SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.HasAShelvedDrawingCreation)
                {
                    string ugcId = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.GetShelvedCreationOfType(eUgcChallengeType.DRAWING).UGCId;
                    SystemInterface.GuiController.Screens.Ugc.SetCompletedUgcId(ugcId);
                }
                break;
            case eUgcChallengeType.WRITING:
                if(SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.HasAShelvedWritingCreation)
                {
                    string ugcId = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.GetShelvedCreationOfType(eUgcChallengeType.WRITING).UGCId;
                    SystemInterface.GuiController.Screens.Ugc.SetCompletedUgcId(ugcId);
                }
                break;
        }
    }

    public void ProcessRequest(RecordUgcCreationUsedInPartyGameRequest zR)
    {
        SystemInterface.UgcController.RecordCreationUsedInPartyGame(zR.UgcCreationId);
    }

    public void ProcessRequest(RecordUgcPickerOpenedRequest zR)
    {
        SystemInterface.UgcController.RecordPickerOpened(zR.DateTime);
    }

    /// <summary>
    /// Steps run in this order: start the drawing activity, put the app's background texture on the
    /// WebCamDrawingImage material, set the stage to DRAW_DRAWING, record the background texture id
    /// as the drawing id, and reset the camera effect to NONE.
    /// </summary>
    private void ProcessChallengeStartDrawingRequest()
    {
        this.StartDrawingActivity();

        Texture2D backgroundTexture = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.Texture.Texture2D;
        SingletonMonoBehaviour<WebCamDrawingImage>.Instance.SetDrawingImageToMaterial(backgroundTexture);
        SystemInterface.UgcController.SetActiveCreationStage(eUgcActiveCreationStage.DRAW_DRAWING);
        SystemInterface.UgcController.SetActiveDrawingCreationDrawingId(SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId);
        SystemInterface.CameraController.ChooseCameraEffect(eCameraEffect.NONE);
    }

    private void SaveAndClearShelvedDrawingCreation()
    {
        UgcShelvedDrawingCreationState shelvedDrawingCreationState = this.UGCState.ShelvedCreations.ShelvedDrawingCreation;
        Texture2D backgroundTexture = shelvedDrawingCreationState.BackgroundImageState.Texture.Texture2D;
        Texture2D foregroundTexture = shelvedDrawingCreationState.ForegroundImageState.Texture.Texture2D;
        
        // The foreground is drawn at the background's 4:3 width ratio and shifted left by 0.125 of
        // that width. That gives shiftForegroundX = 0.125 × 4/3 ≈ 0.1667 and a rect from −0.1667
        // to 1.1667 in the units of the background's (0,0,1,1) rect. The foreground therefore
        // stays centred and overhangs both edges equally.
        const float BACKGROUND_WIDTH_TO_HEIGHT_RATIO = 4.0f / 3.0f;
        const float PERCENT_TO_SHIFT_FOREGROUND = 0.125f;

        float foregroundWidthToHeightRatio = BACKGROUND_WIDTH_TO_HEIGHT_RATIO;
        
        float shiftForegroundX = PERCENT_TO_SHIFT_FOREGROUND * foregroundWidthToHeightRatio;
        
        // The combined image copies the background texture's settings, so it takes the
        // background's format rather than the foreground's.
        Texture2D combinedImage = backgroundTexture.CreateTexture2DWithSameSettings();
        combinedImage.DrawTwoTexturesInside(
            backgroundTexture, new Rect(0.0f, 0.0f, 1.0f, 1.0f), 
            foregroundTexture, new Rect(-shiftForegroundX, 0.0f, foregroundWidthToHeightRatio, 1.0f));

        // The composite is stored first to get its texture id. The complete creation is then saved
        // under the shelved creation's UGC and challenge ids, and the shelved slot is cleared only
        // after those values have been passed on.
        string savedTextureId = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(combinedImage, false);
        SystemInterface.UgcController.SaveCompleteDrawingCreationState(shelvedDrawingCreationState.UGCId, shelvedDrawingCreationState.ChallengeId, savedTextureId);
        SystemInterface.UgcController.ClearShelvedCreation(eUgcChallengeType.DRAWING);
    }

    private void SaveAndClearShelvedWritingCreation()
    {
        UgcShelvedWritingCreationState shelvedWritingCreationState = this.UGCState.ShelvedCreations.ShelvedWritingCreation;
        // The writing version needs no image work: the shelved question text is saved as it
        // stands, then the shelved writing slot is cleared.
        SystemInterface.UgcController.SaveCompleteWritingCreationState(shelvedWritingCreationState.UGCId, shelvedWritingCreationState.ChallengeId, shelvedWritingCreationState.QuestionText);
        SystemInterface.UgcController.ClearShelvedCreation(eUgcChallengeType.WRITING);
    }
    
    private void ShareUgcCreation(IShareableUgcCreation zCreation, Rect zPopoverScreenRect)
    {
        // The blocking process is registered under "UgcSocialShare" before the share worker
        // starts.
        SystemInterface.GuiController.RegisterBlockingAsyncProcess("UgcSocialShare");
        SystemInterface.SocialShareWorker.ShareUgcCreation(zCreation, zPopoverScreenRect);
    }

    /// <summary>
    /// Reads the active creation's challenge type and id, so it must run before
    /// ClearActiveCreation.
    /// </summary>
    private void TelemetryShelfActiveUGCEvent()
    {
        UgcActiveCreationState activeCreation = this.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState;
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.ShelfCurrent, activeCreation.ChallengeType, activeCreation.ChallengeId);
    }

    /// <summary>
    /// Looks up the complete creation to report its type and challenge, so it must run before
    /// DeleteCompleteCreation removes it.
    /// </summary>
    private void TelemetryDeleteUGCEvent(string zUGCId)
    {
        UgcCompleteCreationState creationToDelete = this.UGCState.GetCompleteCreation(zUGCId);
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.DeleteExisting, creationToDelete.ChallengeType, creationToDelete.ChallengeId);
    }

    private void TelemetryResumeShelvedDrawingUGCEvent(UgcShelvedDrawingCreationState shelvedDrawing)
    {
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.RestoreShelved, eUgcChallengeType.DRAWING, shelvedDrawing.ChallengeId);
    }

    private void TelemetryResumeShelvedWritingUGCEvent(UgcShelvedWritingCreationState shelvedWriting)
    {
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.RestoreShelved, eUgcChallengeType.WRITING, shelvedWriting.ChallengeId);
    }

    private void TelemetryCreateUgcDrawingEvent(string zChallengeId)
    {
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.Create, eUgcChallengeType.DRAWING, zChallengeId);
    }

    private void TelemetryCreateUgcWritingEvent(string zChallengeId)
    {
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.Create, eUgcChallengeType.WRITING, zChallengeId);
    }

    private void TelemetrySelectUgcInGallery(string zUGCId)
    {
        UgcCompleteCreationState creationSelected = this.UGCState.GetCompleteCreation(zUGCId);
        SystemInterface.TelemetryWorker.SendClientUGCEvent(eGestaltUGCEventType.ViewInGallery, creationSelected.ChallengeType, creationSelected.ChallengeId);
    }
}
