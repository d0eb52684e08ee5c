/// <summary>
/// Turns clicks from the creation hub's buttons and views into events on the inherited
/// userInputEvent, so that screen logic sees a single input stream. Start registers the handlers
/// once. Some handlers build a new event-args object, while others forward the args they receive
/// from the view unchanged. Both shelved-creation buttons share one handler, which tags the event
/// as a card press. Selections made in the individual view also emit a sound event before the
/// selection event.
/// </summary>
public class UgcCreateHubScreenUserInputRelayer : GuiUserInputRelayer<UgcCreateHubScreenDeviceSpecificUserInputs, UgcCreateHubScreenSharedUserInputs>
{
	/// <summary>
	/// Listeners are attached once per component here, and nothing in this class removes them.
	/// </summary>
	protected virtual void Start()
	{
		RegisterHandlers();
	}

	private void RegisterHandlers()
	{
		UgcCreateHubScreenDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;
		deviceSpecificInputs.spotlightTicketViewButton.ButtonClickedEvent.RegisterListener(HandleSpotlightTicketButtonClick);
		// The drawing and writing shelved buttons share this handler, so the event does not say
		// which of them was pressed.
		deviceSpecificInputs.drawingShelvedCreationButton.ButtonClickedEvent.RegisterListener(HandleContinuingShelvedCreation);
		deviceSpecificInputs.writingShelvedCreationButton.ButtonClickedEvent.RegisterListener(HandleContinuingShelvedCreation);
		deviceSpecificInputs.refreshSuggestionButton.ButtonClickedEvent.RegisterListener(HandleRefreshSuggestionButtonClicked);
		deviceSpecificInputs.deleteShelvedChallengeButton.ButtonClickedEvent.RegisterListener(HandleDeleteShelvedChallengeButtonClicked);
		deviceSpecificInputs.deleteUgcButton.ButtonClickedEvent.RegisterListener(HandleDeleteUgcButtonClicked);
		deviceSpecificInputs.shareButton.ButtonClickedEvent.RegisterListener(HandleShareButtonClick);
		deviceSpecificInputs.saveToCameraRollButton.ButtonClickedEvent.RegisterListener(HandleSaveToCameraRollButtonClick);
		UgcCreateHubScreenSharedUserInputs sharedInputs = SharedInputs;
		RegisterBrowseViewButtons(sharedInputs.browseView);
		RegisterIndividualViewStartNewChallengeButtons(sharedInputs.individualView);
		// Selections from the individual view's creation container go through the sound-playing
		// handler, unlike selections from the browse list.
		sharedInputs.individualView.CreationContainerView.OnNewUgcSelected.RegisterListener(HandleOpenCreationInIndividualViewWithSound);
	}

	private void RegisterBrowseViewButtons(UgcCreateHubBrowseView zBrowseView)
	{
		zBrowseView.ScenarioList.OnOpenCreationButtonClicked.RegisterListener(HandleOpenCreationInIndividualView);
		// Start-new-challenge clicks from both the browse list and the individual view use this
		// same handler, which forwards the view's own args.
		zBrowseView.ScenarioList.OnStartNewChallengeButtonClicked.RegisterListener(HandleStartNewChallengeButtonClicked);
	}

	private void RegisterIndividualViewStartNewChallengeButtons(UgcCreateHubIndividualView zIndividualView)
	{
		zIndividualView.CreationsListView.OnStartNewChallengeButtonClicked.RegisterListener(HandleStartNewChallengeButtonClicked);
	}

	private void HandleRefreshSuggestionButtonClicked()
	{
		userInputEvent.Trigger(new UgcCreateHubScreenRefreshSuggestedChallengeEventArgs());
	}

	private void HandleStartNewChallengeButtonClicked(UgcCreateHubScreenStartNewChallengeEventArgs zE)
	{
		userInputEvent.Trigger(zE);
	}

	private void HandleContinueShelvedChallengeButtonClicked()
	{
		userInputEvent.Trigger(new UgcCreateHubScreenContinueShelvedCreationEventArgs(eButtonType.GUI));
	}

	private void HandleDeleteShelvedChallengeButtonClicked()
	{
		userInputEvent.Trigger(new UgcCreateHubScreenDeleteShelvedCreationEventArgs());
	}

	private void HandleOpenCreationInIndividualView(UgcCreateHubScreenSetChosenIndividualCreationEventArgs zE)
	{
		userInputEvent.Trigger(zE);
	}

	private void HandleOpenCreationInIndividualViewWithSound(UgcCreateHubScreenSetChosenIndividualCreationEventArgs zE)
	{
		// The sound event is triggered before the selection event, so listeners receive them in
		// that order.
		userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.INTRO_SLIDES_CHANGE_SLIDE, eSoundAction.PLAY));
		userInputEvent.Trigger(zE);
	}

	private void HandleDeleteUgcButtonClicked()
	{
		userInputEvent.Trigger(new UgcCreateHubScreenDeleteUgcEventArgs());
	}

	private void HandleShareButtonClick(ButtonWithRectClickedEventArgs zE)
	{
		// The share event carries the clicked button's screen rect.
		userInputEvent.Trigger(new UgcCreateHubScreenShareUgcEventArgs(zE.ButtonScreenRect));
	}

	private void HandleSaveToCameraRollButtonClick()
	{
		userInputEvent.Trigger(new UgcCreateHubScreenSaveToCameraRollEventArgs());
	}

	private void HandleSpotlightTicketButtonClick(UgcCreateHubScreenSpotlightTicketViewButtonEventArgs zE)
	{
		userInputEvent.Trigger(zE);
	}

	private void HandleContinuingShelvedCreation()
	{
		// Shelved-creation buttons are reported with the CARD button type.
		userInputEvent.Trigger(new UgcCreateHubScreenContinueShelvedCreationEventArgs(eButtonType.CARD));
	}
}
