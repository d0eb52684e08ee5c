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
public class UgcChallengeScreenInputHandler : InputHandler
{
    public UgcChallengeScreenInputHandler()
    {
    }

    #region EventHandling

    public void HandleEvent(UgcChallengeScreenShareButtonClickedEventArgs zE)
    {
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CHALLENGE_DONE_CONTAINER_BUTTON_CLICKED));

        // Precondition: the current screen is a UGCChallengeScreenState; otherwise reading
        // ChallengeType throws.
        UGCChallengeScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as UGCChallengeScreenState;
        // The share request goes out before the suggestion for this challenge type is changed.
        SystemInterface.ProcessRequest(new ShareShelvedUgcCreationRequest(state.ChallengeType, zE.ButtonScreenRect));
        SystemInterface.ProcessRequest(new UGCCreateChallengeAreaChangeChallengeRequest(state.ChallengeType));

    }

    public void HandleEvent(UGCChallengeScreenConfirmEventArgs zE)
    {
        // NOTE: The UI Code handles shelfing for us so we don't have to do it here :)

        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CHALLENGE_DONE_CONTAINER_BUTTON_CLICKED));

        //take the current challenge (the one that has been completed)
        UGCChallengeScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as UGCChallengeScreenState;

        //Check to see if the ugc that the player just finished is the one that the suggestion currently holds.
        // NOTE: We have to do this because the suggestion could have been changed while you where creating
        ManageSuggestionChange(state);
        //set it to complete
        SystemInterface.ProcessRequest(new UGCChallengeScreenSetCompletedRequest(state.ChallengeType));
        //Update the get it verified :D
        SystemInterface.ProcessRequest(new UgcVerifyShelvedCreationRequest(state.ChallengeType));

        // Go to the UGC create hub
        UgcCreateHubScreenInitialConfiguration sourceType = UgcCreateHubScreenInitialConfiguration.DrawingCreateHub;

        // sourceType starts as the drawing hub, so an unhandled challenge type is logged and still
        // leads to the drawing hub.
        switch (state.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                sourceType = UgcCreateHubScreenInitialConfiguration.DrawingCreateHub;
                break;
            case eUgcChallengeType.WRITING:
                sourceType = UgcCreateHubScreenInitialConfiguration.WritingCreateHub;
                break;
            default:
                EnumExtensions.LogUnhandledError(state.ChallengeType);
                break;
        }

        // Cloned so the screen change gets its own copy of the shared preset.
        UgcCreateHubScreenInitialConfiguration config = UgcCreateHubScreenInitialConfiguration.Clone(sourceType);
        SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config));
        SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB ));
    }

    public void HandleEvent(UGCChallengeScreenSetShowingInfoEventArgs zE)
    {
        SystemInterface.ProcessRequest(new UGCChallengeScreenSetShowingInfoRequest(zE.ShowInfo));
    }
    #endregion

    #region HelperMethods
    private void ManageSuggestionChange(UGCChallengeScreenState zScreenState)
    {
        // Precondition: both a shelved creation and a suggestion exist for this type. A new
        // suggestion is requested only when their challenge ids match. If the suggestion already
        // changed during creation, it is kept.
        UgcShelvedCreationState ourShelvedCreation = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.GetShelvedCreationOfType(zScreenState.ChallengeType);
        UgcChallengeSuggestionState ourCurrentSuggestion = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ChallengeSuggestions.GetSuggestionOfType(zScreenState.ChallengeType);

        if(ourShelvedCreation.ChallengeId == ourCurrentSuggestion.ChallengeId)
        {
            SystemInterface.ProcessRequest(new UGCCreateChallengeAreaChangeChallengeRequest(zScreenState.ChallengeType));
        }
    }

    #endregion
}
