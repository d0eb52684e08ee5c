/// <summary>
/// Handles the back action. It always plays the back sound first and then picks a destination from
/// the current screen type. Inside a party game, five profile-flow screens step back to an earlier
/// screen in that flow, and every other screen falls through to the generic mapping also used
/// outside party games. The generic mapping mostly disconnects from the console and returns to
/// INITIAL. UGC creation, challenge and hub screens go to helpers that reopen shelved work, close
/// an individual view or back out of the active creation. Screen state comes from the StateManager
/// singleton and UGC state from the base InputHandler.
/// </summary>
public class GuiBackEventInputHandler : InputHandler
{
	public void HandleEvent(GuiBackEventArgs zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.BACK_BUTTON_CLICKED, 0f, 0f));
		GuiScreenState currentScreen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
		// IsInPartyGame selects the party-game mapping; outside a party game the generic mapping
		// is used directly.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			this.PartyGameBack(currentScreen);
		}
		else
		{
			this.GenericScreenBack(currentScreen);
		}
	}

	/// <summary>
	/// Steps backwards through the party profile flow: card entry disconnects and returns to
	/// INITIAL, confirm profile goes to name entry, portrait photo goes to card entry, name entry
	/// goes to portrait photo and the UGC picker goes to confirm profile.
	/// </summary>
	private void PartyGameBack(GuiScreenState zCurrentScreenState)
	{
		switch (zCurrentScreenState.ScreenType)
		{
		case eGuiScreenType.CARD_ENTRY:
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		case eGuiScreenType.CONFIRM_PROFILE:
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.NAME_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, NameEntryScreenInitialConfiguration.nothing, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
			// The camera effects overlay is closed before the portrait photo screen is left.
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CARD_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, CardEntryScreenInitialConfiguration.Blank, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		case eGuiScreenType.NAME_ENTRY:
			// The camera intent is set back to PARTY_GAME_ACTIVITY before the photo screen is
			// reopened with PortraitExists.
			SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PARTY_GAME_ACTIVITY));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PROFILE_PORTRAIT_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, ProfilePortraitPhotoScreenInitialConfiguration.PortraitExists, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		case eGuiScreenType.PARTY_UGC_PICKER:
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CONFIRM_PROFILE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, ConfirmProfileScreenInitialConfiguration.nothing, GuiChangeScreenRequest.eChangePriority.NORMAL));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
			break;
		default:
			this.GenericScreenBack(zCurrentScreenState);
			break;
		}
	}

	/// <summary>
	/// The switch reads the StateManager's current screen rather than the parameter; the parameter
	/// is only passed on to the UGC helpers. In HandleEvent both come from the same CurrentScreen.
	/// </summary>
	private void GenericScreenBack(GuiScreenState zCurrentScreenState)
	{
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType)
		{
		case eGuiScreenType.MANUAL_IP_ENTRY:
		case eGuiScreenType.CHOOSE_PS4:
		case eGuiScreenType.MARKETING:
		case eGuiScreenType.LEGAL_INFO:
		case eGuiScreenType.DEBUG_SERVER_SETUP:
		case eGuiScreenType.CONNECTION_HELP:
		case eGuiScreenType.CAMERA_FX_PROTOTYPE:
		case eGuiScreenType.FLICK_TEST:
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		// Creation screens close the camera effects panel and reset the tutorial to CREATE_HUB.
		// UgcCreationFlowBack then sends UGCChallengeBackRequest only if an active creation
		// exists; its bool result is not used here.
		case eGuiScreenType.TAKE_PHOTO:
		case eGuiScreenType.DRAWING:
		case eGuiScreenType.TEXT_ENTRY:
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
			this.UgcCreationFlowBack();
			break;
		case eGuiScreenType.UGC_CHALLENGE:
			this.UgcChallengeScreenBack(zCurrentScreenState);
			break;
		// A disconnect is sent even when the hub only closes its individual view and stays open.
		case eGuiScreenType.UGC_CREATE_HUB:
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			this.UgcCreateScreenBack(zCurrentScreenState);
			break;
		// Leaving the pass screen quits the pass-and-play game. In contrast, PASS_PLAY_TAKE_PHOTO
		// only closes the overlay and changes no screen.
		case eGuiScreenType.PASS_PLAY_PASS:
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			SystemInterface.ProcessRequest(new PassPlayQuitGameRequest());
			break;
		case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
			SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
			break;
		// Wi-Fi direct disconnects and then uses the general GuiBackRequest instead of a fixed
		// target screen.
		case eGuiScreenType.WIFI_DIRECT:
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			SystemInterface.ProcessRequest(new GuiBackRequest());
			break;
		// Screens not listed behave like the first group: they disconnect and return to INITIAL.
		default:
			SystemInterface.ProcessRequest(new ConsoleConnectivityDisconnectRequest(true));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		}
	}

	/// <summary>
	/// Reopens the shelved creation that matches the challenge screen's type. If nothing is shelved
	/// for that type, back does nothing at all.
	/// </summary>
	private void UgcChallengeScreenBack(GuiScreenState zCurrentScreenState)
	{
		// The as-cast expects the UGC_CHALLENGE screen to carry a UGCChallengeScreenState.
		UGCChallengeScreenState ugcChallengeScreenState = zCurrentScreenState as UGCChallengeScreenState;
		UgcShelvedCreationStateContainer shelvedCreations = base.UGCState.ShelvedCreations;
		switch (ugcChallengeScreenState.ChallengeType)
		{
		case eUgcChallengeType.DRAWING:
			if (shelvedCreations.HasAShelvedDrawingCreation)
			{
				string challengeId = shelvedCreations.ShelvedDrawingCreation.ChallengeId;
				SystemInterface.ProcessRequest(new UgcStartDrawingCreationRequest(eUgcCreationGenesis.CHALLENGE, challengeId));
				// The drawing screen gets its configuration from
				// DrawingScreenInitialConfiguration.Clone applied to the ChallengeDrawing preset.
				DrawingScreenInitialConfiguration drawingScreenInitialConfiguration = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.ChallengeDrawing);
				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, drawingScreenInitialConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
				// Only the drawing path changes the tutorial; the writing path leaves the active
				// tutorial unchanged.
				SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
			}
			break;
		case eUgcChallengeType.WRITING:
			if (shelvedCreations.HasAShelvedWritingCreation)
			{
				string challengeId2 = shelvedCreations.ShelvedWritingCreation.ChallengeId;
				SystemInterface.ProcessRequest(new UgcStartWritingCreationRequest(eUgcCreationGenesis.CHALLENGE, challengeId2));
				TextEntryScreenInitialConfiguration initialConfig = TextEntryScreenInitialConfiguration.Clone(TextEntryScreenInitialConfiguration.ChallengeTextEntry);
				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TEXT_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, initialConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
			}
			break;
		default:
			// Any other challenge type is only logged.
			EnumExtensions.LogUnhandledError(ugcChallengeScreenState.ChallengeType);
			break;
		}
	}

	/// <summary>
	/// If the hub shows an individual view with a valid challenge id, back closes that view and the
	/// hub stays open; otherwise it returns to INITIAL.
	/// </summary>
	private void UgcCreateScreenBack(GuiScreenState zCurrentScreenState)
	{
		UgcCreateHubScreenState ugcCreateHubScreenState = zCurrentScreenState as UgcCreateHubScreenState;
		if (UgcHelper.IsUgcGuidValid(ugcCreateHubScreenState.ChosenIndividualViewChallengeId))
		{
			SystemInterface.ProcessRequest(new UgcCreateHubCloseCreationIndividualViewRequest());
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
		}
		else
		{
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
		}
	}

	/// <summary>
	/// Returns true only when an active creation existed and the back request was sent.
	/// </summary>
	private bool UgcCreationFlowBack()
	{
		UgcActiveCreationState ugcActiveCreationState = base.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState;
		if (ugcActiveCreationState != null)
		{
			SystemInterface.ProcessRequest(new UGCChallengeBackRequest());
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only when an activity exists and it is a DrawingActivityState.
	/// </summary>
	private bool InDrawingActivity()
	{
		ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;
		return activityState != null && activityState is DrawingActivityState;
	}
}
