/*
 * Runs a text-entry screen whose text comes either from the active writing creation's question
 * (CHALLENGE_QUESTION intent) or from the party game's answer (PARTY_GAME_TEXT_ENTRY), chosen by
 * the screen state's intent. BeforeFirstRefresh seeds the field, character limit, card position
 * and flick-confirm widget, and resets the per-showing flags. Each RefreshView updates the info
 * panel and flickable card; once the transition has ended it also runs the one-off keyboard
 * auto-select, copies the stored text into the field when it changed, and updates either the flick
 * hint or the slide-in/slide-out confirmation. Keyboard opening and hint changes are sent up
 * through inputEvent.
 */
using UnityEngine;


public class TextEntryScreenView : GuiTransitioningScreenView<TextEntryScreenState>
{
	[SerializeField] private GuiInputFieldView answerField;
	[SerializeField] private UILabel charsRemainingLabel;
	[SerializeField] private UILabel charsMaxLimitLabel;
	[SerializeField] private UgcChallengeInfoViewTabMo infoView;
	[SerializeField] private FlickableTextEntryCardView flickableCard;
	[SerializeField] private SequenceTabMo slideInConfirmation;
	[SerializeField] private SequenceTabMo slideOutConfirmation;

	/// <summary>
	/// Text last written into the field by RefreshAnswer. It starts null, so the first refresh
	/// after the transition writes the stored text unless that is also null.
	/// </summary>
	private string displayedText;
	/// <summary>
	/// Set when the tutorial panel covered the screen at the first refresh after the transition, so
	/// that a later refresh opens the keyboard once the panel has closed.
	/// </summary>
	private bool shouldAutoShowKeyboardWhenInfoPanelCloses;
	/// <summary>
	/// Mode last applied to the flickable card, so flick interaction is toggled only when the
	/// state's mode changes.
	/// </summary>
	private eTextEntryScreenMode currentViewMode;
	/// <summary>
	/// Lets the first RefreshAnswer for a challenge question pass without raising TextEditedEvent;
	/// later ones raise it.
	/// </summary>
	private bool firstEdit;
	/// <summary>
	/// Lets AfterTransitionFirstRefresh run only once per showing; BeforeFirstRefresh clears it.
	/// </summary>
	private bool afterFirstRefresh;
	private WrappedEvent textEditedEvent = new WrappedEvent();
	private WrappedEvent deselectInputEvent = new WrappedEvent();

	public IListenableEvent TextEditedEvent
	{
		get { return textEditedEvent; }
	}

	public IListenableEvent DeselectInputEvent
	{
		get { return deselectInputEvent; }
	}

	public override eGuiScreenType ScreenType
	{
		get { return eGuiScreenType.TEXT_ENTRY; }
	}

	public override bool Uses3DCamera
	{
		get { return true; }
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		TextEntryScreenState screenState = ObtainScreenState();
		RefreshInfoLabel(screenState.Intent);
		shouldAutoShowKeyboardWhenInfoPanelCloses = false;
		// The field's characterLimit is taken from the state's MaxNumChars.
		answerField.characterLimit = screenState.MaxNumChars;
		// A challenge question reopens with the question already stored and the card high; every
		// other intent starts empty with the card low.
		if (screenState.Intent == eTextEntryScreenIntent.CHALLENGE_QUESTION)
		{
			UgcActiveWritingCreationState writingState = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
			SetInputFieldText(writingState.QuestionText);
			flickableCard.EnsureInHighPosition();
		}
		else
		{
			SetInputFieldText(string.Empty);
			flickableCard.EnsureInLowPosition();
		}
		flickableCard.FlickConfirmView.Reset();
		flickableCard.FlickConfirmView.ResetToOriginalPosition();
		// The flick-confirm widget is cleared in state and position, and is interactive only for
		// party-game entry.
		flickableCard.FlickConfirmView.EnsureInteractivitySet(screenState.Intent == eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY);
		firstEdit = false;
		afterFirstRefresh = false;
	}

	/// <summary>
	/// Opens the keyboard straight away unless the tutorial panel is up, in which case it only sets
	/// the deferred flag.
	/// </summary>
	private void AfterTransitionFirstRefresh()
	{
		if (!CheckIfTutorialPanelIsUp())
		{
			ForceSelectInputField();
		}
		else
		{
			shouldAutoShowKeyboardWhenInfoPanelCloses = true;
		}
		afterFirstRefresh = true;
	}

	public override void RefreshView(TextEntryScreenState zScreenState)
	{
		RefreshInfoLabel(zScreenState.Intent);
		RefreshFlickableView(zScreenState);
		// The info label and card are refreshed even mid-transition. Answer syncing, keyboard and
		// confirmation logic wait until the transition has finished.
		if (!zScreenState.IsMidTransition)
		{
			if (!afterFirstRefresh)
			{
				AfterTransitionFirstRefresh();
			}
			// Example: the stored question is "Hi" and displayedText is null, so RefreshAnswer
			// writes "Hi". The next refresh compares equal and skips.
			if (ShouldRefreshAnswer(zScreenState))
			{
				RefreshAnswer(zScreenState);
			}
			if (IsAllowingInteraction)
			{
				bool tutorialPanelUp = CheckIfTutorialPanelIsUp();
				// Fires once the tutorial panel that blocked the first auto-select has closed, and
				// then clears the flag.
				if (shouldAutoShowKeyboardWhenInfoPanelCloses && !tutorialPanelUp)
				{
					ForceSelectInputField();
					shouldAutoShowKeyboardWhenInfoPanelCloses = false;
				}
				UpdateFlickToConfirmHint(zScreenState);
				RefreshConfirmationArea(zScreenState);
			}
		}
		base.RefreshView(zScreenState);
	}

	public override void LastRefresh()
	{
		base.LastRefresh();
		// Closes the keyboard and deselects the field so that it is not left active after the
		// screen's last refresh.
		answerField.EnsureKeyboardClosed();
		answerField.isSelected = false;
	}

	private bool ShouldRefreshAnswer(TextEntryScreenState zState)
	{
		string enteredText = RetrieveEnteredText(zState.Intent);
		return displayedText != enteredText;
	}

	private void RefreshAnswer(TextEntryScreenState zState)
	{
		string enteredText = RetrieveEnteredText(zState.Intent);
		ShouldTriggerEditedEvent(zState.Intent);
		RefreshCharacterCountDisplay(enteredText);
		displayedText = enteredText;
		SetInputFieldText(displayedText);
	}

	/// <summary>
	/// Only challenge-question intents take part. The first call just arms firstEdit, and each
	/// later call triggers textEditedEvent.
	/// </summary>
	private void ShouldTriggerEditedEvent(eTextEntryScreenIntent zIntent)
	{
		if (zIntent == eTextEntryScreenIntent.CHALLENGE_QUESTION)
		{
			if (!firstEdit)
			{
				firstEdit = true;
			}
			else
			{
				textEditedEvent.Trigger();
			}
		}
	}

	private void RefreshCharacterCountDisplay(string zEnteredText)
	{
		int maxNumChars = ObtainScreenState().MaxNumChars;
		// Example: MaxNumChars 140 and a 25-character text give "115" and "/140".
		int charsRemaining = maxNumChars - zEnteredText.Length;
		charsRemainingLabel.text = charsRemaining.ToString();
		charsMaxLimitLabel.text = "/" + maxNumChars.ToString();
	}

	/// <summary>
	/// The character counter is updated whenever the field is set, including the seeding done in
	/// BeforeFirstRefresh.
	/// </summary>
	private void SetInputFieldText(string zText)
	{
		answerField.value = zText;
		RefreshCharacterCountDisplay(zText);
	}

	private bool CheckIfTutorialPanelIsUp()
	{
		TutorialOverlayState tutorialState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;
		// Returns false when no tutorial overlay state exists or it is not a TutorialOverlayState.
		return tutorialState != null && tutorialState.IsPanelOpen;
	}

	private string RetrieveEnteredText(eTextEntryScreenIntent zIntent)
	{
		switch (zIntent)
		{
			case eTextEntryScreenIntent.CHALLENGE_QUESTION:
				UgcActiveWritingCreationState writingState = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
				return writingState.QuestionText;
			case eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY:
				return SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.TextEntryAnswer;
			// TEXT_ENTRY_TEST and any unknown intent are logged and give null.
			case eTextEntryScreenIntent.TEXT_ENTRY_TEST:
			default:
				EnumExtensions.LogUnhandledError(zIntent);
				return null;
		}
	}

	private void ForceSelectInputField()
	{
		answerField.isSelected = true;
		// Besides selecting the field, it reports KEYBOARD_OPEN with null data to the screen's
		// input listeners.
		inputEvent.Trigger(new TextEntryScreenAnswerUpdateEventArgs(TextEntryScreenAnswerUpdateEventArgs.eType.KEYBOARD_OPEN, null));
	}

	/// <summary>
	/// Applies only to party-game entry. The hint should show when the card is still, not yet
	/// flicked through, and confirming is allowed. If the hint overlay is open when it shouldn't
	/// be, FlickStartedEventArgs is sent; if it should show but is closed, FlickStoppedEventArgs is
	/// sent with a card-background tutorial built around the target widget. Otherwise nothing is
	/// sent.
	/// </summary>
	private void UpdateFlickToConfirmHint(TextEntryScreenState zScreenState)
	{
		if (zScreenState.Intent != eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY)
		{
			return;
		}
		bool flickComplete = flickableCard.FlickConfirmView.IsFlickComplete();
		bool moving = flickableCard.FlickConfirmView.IsMoving();
		bool allowConfirm = AllowUserToConfirm(zScreenState);
		bool shouldShowHint = !moving && !flickComplete && allowConfirm;
		bool hintOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SLIDE_TO_CONFIRM);
		if (!shouldShowHint && hintOpen)
		{
			inputEvent.Trigger(new FlickStartedEventArgs());
		}
		else if (shouldShowHint && !hintOpen)
		{
			FlickTutorialConstruction construction = FlickTutorialConstruction.BuildFromTargetWidget(flickableCard.FlickConfirmView.TargetWidget);
			construction.type = eFlickTutorialBackgroundType.CARD;
			inputEvent.Trigger(new FlickStoppedEventArgs(construction));
		}
	}

	private void RefreshFlickableView(TextEntryScreenState zScreenState)
	{
		// On a mode change, CONFIRMING enables flicking, and WRITING disables it and reselects the
		// field. Any other mode is only recorded.
		if (zScreenState.CurrentMode != currentViewMode)
		{
			if (zScreenState.CurrentMode == eTextEntryScreenMode.CONFIRMING)
			{
				flickableCard.EnableFlickInteraction();
			}
			else if (zScreenState.CurrentMode == eTextEntryScreenMode.WRITING)
			{
				flickableCard.DisableFlickInteraction();
				ForceSelectInputField();
			}
			currentViewMode = zScreenState.CurrentMode;
		}
		// While writing, DeselectInputEvent fires on every refresh in which confirming is allowed,
		// including when the field is not selected.
		if (AllowUserToConfirm(zScreenState) && zScreenState.CurrentMode == eTextEntryScreenMode.WRITING)
		{
			deselectInputEvent.Trigger();
		}
		flickableCard.RefreshView();
	}

	/// <summary>
	/// Confirming needs all four: no tutorial panel, an unselected field, no transition, and, for a
	/// challenge question, a creation that passes IsWritingUgcCreationValid. A missing writing
	/// state counts as valid.
	/// </summary>
	private bool AllowUserToConfirm(TextEntryScreenState zScreenState)
	{
		bool tutorialPanelUp = CheckIfTutorialPanelIsUp();
		bool invalidCreation = false;
		if (zScreenState.Intent == eTextEntryScreenIntent.CHALLENGE_QUESTION)
		{
			UgcActiveWritingCreationState writingState = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
			if (writingState != null)
			{
				invalidCreation = !UgcHelper.IsWritingUgcCreationValid(writingState);
			}
		}
		return !tutorialPanelUp && !answerField.isSelected && !zScreenState.IsMidTransition && !invalidCreation;
	}

	/// <summary>
	/// Non-party intents show a sliding confirmation. When confirming is allowed, slide-in starts
	/// (after resetting slide-out) if it has not yet begun, then advances by the frame delta while
	/// it runs; the disallowed case mirrors this with slide-out. A finished sequence stays put
	/// until the opposite branch resets it.
	/// </summary>
	private void RefreshConfirmationArea(TextEntryScreenState zScreenState)
	{
		if (zScreenState.Intent == eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY)
		{
			return;
		}
		if (AllowUserToConfirm(zScreenState))
		{
			if (!slideInConfirmation.Value.IsRunning && !slideInConfirmation.Value.HasFinished)
			{
				slideOutConfirmation.Value.Reset();
				slideInConfirmation.Value.Begin();
			}
			else if (slideInConfirmation.Value.IsRunning)
			{
				slideInConfirmation.Value.Advance(Time.deltaTime);
			}
		}
		else if (!slideOutConfirmation.Value.IsRunning && !slideOutConfirmation.Value.HasFinished)
		{
			slideInConfirmation.Value.Reset();
			slideOutConfirmation.Value.Begin();
		}
		else if (slideOutConfirmation.Value.IsRunning)
		{
			slideOutConfirmation.Value.Advance(Time.deltaTime);
		}
	}

	/// <summary>
	/// Party-game entry hides the info panel, and a challenge question shows it and fills it from
	/// the creation's ChallengeId. Other intents leave it untouched.
	/// </summary>
	private void RefreshInfoLabel(eTextEntryScreenIntent zTextIntent)
	{
		switch (zTextIntent)
		{
			case eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY:
				GarvelinGameObjectExtensions.EnsureActive(infoView.Value.gameObject, false);
				break;
			case eTextEntryScreenIntent.CHALLENGE_QUESTION:
				GarvelinGameObjectExtensions.EnsureActive(infoView.Value.gameObject, true);
				UgcActiveWritingCreationState writingState = SingletonMonoBehaviour<StateManager>.Instance.AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
				// With no writing creation, the panel stays active without being refreshed.
				if (writingState == null)
				{
					return;
				}
				infoView.Value.RefreshView(writingState.ChallengeId);
				break;
			default:
				break;
		}
	}
}
