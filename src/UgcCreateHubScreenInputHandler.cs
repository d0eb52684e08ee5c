/*
 * Turns create-hub screen input into requests sent through SystemInterface.ProcessRequest, usually
 * choosing a click sound and then a path by the challenge type read from the current screen state.
 * Starting a new challenge first checks the completed-creation limit for that type, then whether a
 * shelved work-in-progress of that type exists, which opens a discard popup instead. Only then
 * does it start a drawing creation and show the take-photo screen, or start a writing creation and
 * show the text-entry screen. Continuing reads the shelved creation's challenge id from UGCState
 * and reopens the matching screen. Delete and save actions open confirmation popups rather than
 * acting directly.
 */
using UnityEngine;

/*
 * Implementer Notes:
 * Configurations can be sent to some screens that will alter how they initalize. 
 * For example included with the change screen request is an optional configuration argument that could define the bool upAndOutAnimation
 * in the configuration sent to the ConnectCountdown screen. The configuration would define what that variable is during intialization
 * thus making it so that we can control what state the ConnectCountDown screen is initialized in.
 * 
 */

/// <summary>
/// Here we will write game specific input handling for the game specific screen that has no corresponding
/// state and will therefore not be handled in the general GUI input handler :)
/// </summary>
public class UgcCreateHubScreenInputHandler : InputHandler
{
    public UgcCreateHubScreenInputHandler()
    {

    }

    #region eventHandling

    /// <summary>
    /// Routes a spotlight ticket tap. Both known states play the ticket sound first, then either
    /// resume the shelved creation of the screen's type or start the challenge whose id the event
    /// carries. Any other state is only logged.
    /// </summary>
    public void HandleEvent(UgcCreateHubScreenSpotlightTicketViewButtonEventArgs zE)
    {
        switch (zE.TicketEventState)
        {
            case UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState.CONTINUE_CHALLENGE:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED));

                // Continue WIP
                ContinueShelvedCreation();
                break;
            case UgcCreateHubScreenSpotlightTicketViewButtonEventArgs.eTicketEventState.NEW_CHALLENGE:

                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED));
                // Start fresh
                StartNewChallenge(zE.ChallengeId);
                break;

            default:
                EnumExtensions.LogUnhandledError(zE.TicketEventState);
                break;
        }
    }

    /// <summary>
    /// Asks for a different suggested challenge of the screen's current type; the click sound is
    /// requested after the change request.
    /// </summary>
    public void HandleEvent(UgcCreateHubScreenRefreshSuggestedChallengeEventArgs zE)
    {
        eUgcChallengeType challengeType = GetScreenChallengeType();
        SystemInterface.ProcessRequest(new UGCCreateChallengeAreaChangeChallengeRequest(challengeType));

        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
    }

    /// <summary>
    /// The sound depends on which control raised the event, and a button type not listed plays no
    /// sound while the challenge still starts. StartNewChallenge may still end in a popup instead
    /// of a new creation.
    /// </summary>
    public void HandleEvent(UgcCreateHubScreenStartNewChallengeEventArgs zE)
    {
        switch (zE.ButtonType)
        {
            case eButtonType.GUI:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
                break;

            case eButtonType.TICKET:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED));
                break;

            case eButtonType.CARD:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PROFILE_CARD_SELECT));
                break;
        }
        StartNewChallenge(zE.ChallengeId);
    }

    /// <summary>
    /// Only GUI buttons get the generic click; every other button type falls back to the ticket
    /// sound before resuming.
    /// </summary>
    public void HandleEvent(UgcCreateHubScreenContinueShelvedCreationEventArgs zE)
    {
        switch (zE.buttonType)
        {
            case eButtonType.GUI:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
                break;

            default:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED));
                break;
        }
        ContinueShelvedCreation();
    }

    /// <summary>
    /// Nothing is deleted here: it opens the discard-WIP popup chosen for the screen's challenge
    /// type, and ShowBinaryObjectPopup clones that configuration before opening the overlay.
    /// </summary>
    public void HandleEvent(UgcCreateHubScreenDeleteShelvedCreationEventArgs zE)
    {
        eUgcChallengeType challengeType = GetScreenChallengeType();
        BinaryObjectPopupOverlayInitialConfiguration popupConfiguration = ConvertChallengeTypeToPopupConfig(challengeType);
        ShowBinaryObjectPopup(popupConfiguration);
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));

    }

    /// <summary>
    /// Opens the individual view for the creation id in the event and sets the active tutorial to
    /// NONE.
    /// </summary>
    public void HandleEvent(UgcCreateHubScreenSetChosenIndividualCreationEventArgs zE)
    {
        SystemInterface.ProcessRequest(new UgcCreateHubOpenCreationIndividualViewRequest(zE.CreationId));
        SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.NONE ));
    }

    public void HandleEvent( UgcCreateHubScreenDeleteUgcEventArgs zE )
    {
        // The creation to delete comes from ChosenIndividualViewChallengeId on the screen state,
        // not from the event, so a creation must already be chosen; the popup carries that id for
        // confirmation.
        UgcCreateHubScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as UgcCreateHubScreenState;
        string creationId = screenState.ChosenIndividualViewChallengeId;

        // Use the binary popup state and binary popup overlay to verify that they want to delete
        BinaryPopupOverlayInitialConfiguration overlayConfig = BinaryPopupOverlayInitialConfiguration.BuildDeleteUgcPopupConfig(creationId);
        SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, overlayConfig));

        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));

    }

    public void HandleEvent( UgcCreateHubScreenShareUgcEventArgs zE )
    {
        UgcCreateHubScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as UgcCreateHubScreenState;
        string creationId = screenState.ChosenIndividualViewChallengeId;

        // Passes the chosen creation id together with the button's screen rect from the event.
        SystemInterface.ProcessRequest(new ShareCompleteUgcCreationRequest(creationId, zE.ButtonScreenRect));

        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
    }

    public void HandleEvent( UgcCreateHubScreenSaveToCameraRollEventArgs zE )
    {
        // The permission request is issued and IsStorageAllowed is read right after it. If it is
        // false at that point, this tap does nothing further, not even the click sound.
        SystemInterface.ProcessRequest( new EnsureDevicePermissionRequest( eAppPermissionType.STORAGE ) );

        // if permissions go through
        if(SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.IsStorageAllowed)
        {
            UgcCreateHubScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as UgcCreateHubScreenState;
            string creationId = screenState.ChosenIndividualViewChallengeId;

            UgcCompleteCreationState chosenCreation = this.UGCState.GetCompleteCreation(creationId);
            // Precondition: the chosen creation must be a drawing creation, because the cast
            // result is used directly to read DrawingId.
            UgcCompleteDrawingCreationState chosenDrawingCreation = chosenCreation as UgcCompleteDrawingCreationState;
            string drawingId = chosenDrawingCreation.DrawingId;

            BinaryPopupOverlayInitialConfiguration overlayConfig = BinaryPopupOverlayInitialConfiguration.BuildSaveDrawingUgcPopupConfig(drawingId);
            SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_POPUP, overlayConfig));

            SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
        }



    }

    #endregion

    #region helperMethods

    /// <summary>
    /// Gatekeeper for new challenges: the limit popup wins over the shelved-WIP popup, which wins
    /// over actually starting a creation.
    /// </summary>
    private void StartNewChallenge(string zChallengeId)
    {
        eUgcChallengeType challengeType = GetScreenChallengeType();

        // Completed creations of the screen's type are compared with per-type limits from
        // StateManager, and the check is inclusive. For example, with a drawing limit of 10 and 10
        // completed drawings, 10 >= 10 holds, so a new drawing is blocked.
        int numCompletedCreationies = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetNumCompleteCreationsOfType(challengeType);

        bool showLimitReachedPopup = false;
        string limitReachedPopupTitle = string.Empty;

        // Types other than DRAWING and WRITING skip the limit check and go on to the shelved check
        // below.
        switch (challengeType)
        {
            case eUgcChallengeType.DRAWING:
                if (numCompletedCreationies >= SingletonMonoBehaviour<StateManager>.Instance.UgcDrawingLimit)
                {
                    limitReachedPopupTitle = "UGCLimitReachedDrawingMessage";
                    showLimitReachedPopup = true;
                }
                break;
            case eUgcChallengeType.WRITING:
                if (numCompletedCreationies >= SingletonMonoBehaviour<StateManager>.Instance.UgcQuestionsLimit)
                {
                    limitReachedPopupTitle = "UGCLimitReachedQuestionMessage";
                    showLimitReachedPopup = true;
                }
                break;
        }

        // When a limit is hit, a dismiss-only popup with the type's message key is shown and the
        // method returns, so neither the shelved check nor any creation start runs.
        if (showLimitReachedPopup)
        {
            var popUpConfig = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig(limitReachedPopupTitle, "UGCLimitReachedPopupButtonLabel", eUnaryPopupIntent.UGC_LIMIT);
            SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, popUpConfig));
            return;
        }

        // An existing shelved creation of this type is not replaced here; the binary object popup
        // receives the type and the new challenge id instead.
        if (this.UGCState.ShelvedCreations.HasAShelvedCreationOfType(challengeType) == true)
        {
           // Show UGC Discard Wip Popup!
            BinaryObjectPopupOverlayInitialConfiguration configuration = new BinaryObjectPopupOverlayInitialConfiguration(challengeType, zChallengeId);
            SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP, configuration));
        }
        else
        {
            switch (challengeType)
            {
                case eUgcChallengeType.DRAWING:
                    StartNewDrawingChallenge(zChallengeId);
                    break;
                case eUgcChallengeType.WRITING:
                    StartNewWritingChallenge(zChallengeId);
                    break;
                default:
                    EnumExtensions.LogUnhandledError(challengeType);
                    break;
            }
        }
    }

    /// <summary>
    /// Starts the drawing creation, sets camera intent to UGC and the rear-facing camera, then
    /// shows the take-photo screen. The drawing screen is reached later through the take-photo
    /// screen's use-picture path.
    /// </summary>
    private void StartNewDrawingChallenge(string zChallengeId)
    {
        string challengeId = zChallengeId;
        SystemInterface.ProcessRequest(new UgcStartDrawingCreationRequest(eUgcCreationGenesis.CHALLENGE, challengeId));
        SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.UGC));

        SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.REAR_FACING));

        SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TAKE_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, TakePhotoScreenInitialConfiguration.ChallengeDrawingPhoto));
    }

    private void StartNewWritingChallenge(string zChallengeId)
    {
        string challengeId = zChallengeId;
        StartWritingChallenge(challengeId);
    }

    /// <summary>
    /// Dispatches on the screen's type; an unhandled type is only logged.
    /// </summary>
    private void ContinueShelvedCreation()
    {
        eUgcChallengeType challengeType = GetScreenChallengeType();
        switch (challengeType)
        {
            case eUgcChallengeType.DRAWING:
                ContinueShelvedDrawing();
                break;
            case eUgcChallengeType.WRITING:
                ContinueShelvedWriting();
                break;
            default:
                EnumExtensions.LogUnhandledError(challengeType);
                break;
        }
    }

    /// <summary>
    /// Returns silently when no shelved drawing exists. Otherwise it restarts a drawing creation
    /// with the shelved challenge id and goes straight to the drawing screen, skipping the
    /// take-photo step that a new drawing goes through.
    /// </summary>
    private void ContinueShelvedDrawing()
    {
        UgcShelvedCreationStateContainer shelvedCreations = this.UGCState.ShelvedCreations;

        if(shelvedCreations.HasAShelvedDrawingCreation == false)
        {
            return;
        }

        UgcShelvedCreationState shelvedCreation = shelvedCreations.GetShelvedCreationOfType(eUgcChallengeType.DRAWING);
        string challengeId = shelvedCreation.ChallengeId;

        SystemInterface.ProcessRequest(new UgcStartDrawingCreationRequest(eUgcCreationGenesis.CHALLENGE, challengeId));

      // Make sure clones are used so we can change stuff per case
      DrawingScreenInitialConfiguration configuration = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.ChallengeDrawing);

      SystemInterface.ProcessRequest( new GuiChangeScreenRequest( eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, configuration ) );
      SystemInterface.ProcessRequest( new ChangeActiveTutorialTypeRequest( eTutorialType.DRAWING ) );

    }

    /// <summary>
    /// Same guard for writing. Resumed and new writing challenges share StartWritingChallenge, so
    /// both land on the text-entry screen.
    /// </summary>
    private void ContinueShelvedWriting()
    {
        UgcShelvedCreationStateContainer shelvedCreations = this.UGCState.ShelvedCreations;

        if(shelvedCreations.HasAShelvedWritingCreation == false)
        {
            return;
        }

        UgcShelvedCreationState shelvedCreation = shelvedCreations.GetShelvedCreationOfType(eUgcChallengeType.WRITING);
        string challengeId = shelvedCreation.ChallengeId;
        
        StartWritingChallenge(challengeId);
    }

    /// <summary>
    /// Issues the writing creation request with CHALLENGE genesis before the screen change, using a
    /// clone of the shared ChallengeTextEntry configuration.
    /// </summary>
    private void StartWritingChallenge(string zChallengeId)
    {

        SystemInterface.ProcessRequest(new UgcStartWritingCreationRequest(eUgcCreationGenesis.CHALLENGE, zChallengeId));
        // Make sure clones are used so we can change stuff per case
        TextEntryScreenInitialConfiguration configuration = TextEntryScreenInitialConfiguration.Clone(TextEntryScreenInitialConfiguration.ChallengeTextEntry);
        SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TEXT_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, configuration));
    }

    /// <summary>
    /// Must only be called while the create hub is the current screen; otherwise the as cast yields
    /// null and reading ChallengeType throws a NullReferenceException.
    /// </summary>
    private eUgcChallengeType GetScreenChallengeType()
    {
        UgcCreateHubScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as UgcCreateHubScreenState;
        eUgcChallengeType challengeType = screenState.ChallengeType;
        return challengeType;
    }

    /// <summary>
    /// Maps the type to its shared discard-WIP configuration. Drawing is the starting value, so an
    /// unhandled type logs an error and still returns the drawing configuration.
    /// </summary>
    private BinaryObjectPopupOverlayInitialConfiguration ConvertChallengeTypeToPopupConfig(eUgcChallengeType zChallengeType)
    {
        BinaryObjectPopupOverlayInitialConfiguration typeConfig = BinaryObjectPopupOverlayInitialConfiguration.DiscardDrawingWipConfig;

        switch (zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                typeConfig = BinaryObjectPopupOverlayInitialConfiguration.DiscardDrawingWipConfig;
                break;
            case eUgcChallengeType.WRITING:
                typeConfig = BinaryObjectPopupOverlayInitialConfiguration.DiscardWritingWipConfig;
                break;
            default:
                EnumExtensions.LogUnhandledError(zChallengeType);
                break;
        }

        return typeConfig;
    }

    /// <summary>
    /// Clones before opening the overlay, so the overlay is given the clone rather than the shared
    /// static instance.
    /// </summary>
    private void ShowBinaryObjectPopup(BinaryObjectPopupOverlayInitialConfiguration zTypeConfig)
    {
        BinaryObjectPopupOverlayInitialConfiguration configuration = BinaryObjectPopupOverlayInitialConfiguration.Clone(zTypeConfig);
        SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP, configuration));
    }

    #endregion
}
