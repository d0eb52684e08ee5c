/*
 * Runs the name-entry screen. It fills the name field from the stored local player name, shows the
 * player's card and portrait, and plays a confirmation sequence once the field is deselected while
 * holding a valid name. Each RefreshView copies the state's name into the field, then runs a
 * submit timer. The timer starts when the on-screen keyboard closes and submits the field after
 * submitWaitDuration seconds, unless the keyboard reopens or the field reports that an event
 * closed it. The confirmation and remove-confirmation sequences reset each other when they start,
 * and each is advanced by frame time.
 */
using UnityEngine;

public class NameEntryScreenView : GuiTransitioningScreenView<NameEntryScreenState>
{
	[SerializeField]
	private UITexture cardTexture;

	[SerializeField]
	private UITexture photoTexture;

	[SerializeField]
	private SequenceTabMo confirmationSequence;

	[SerializeField]
	private SequenceTabMo removeConfirmationSequence;

	[SerializeField]
	private GuiPanningBackgroundAffectorView panningBgAffector;

	/// <summary>
	/// Seconds between the keyboard closing and the automatic Submit.
	/// </summary>
	[SerializeField]
	private float submitWaitDuration = 1f;

	private GuiInputFieldView nameInputField;

	/// <summary>
	/// Keyboard state seen on the previous refresh, used to detect the open-to-closed edge.
	/// </summary>
	private bool isKeyboardCurrentlyOpen;

	private float timer;

	/// <summary>
	/// True while counting toward an automatic submit; ResetSubmitTimer clears it.
	/// </summary>
	private bool runSubmitTimer;

	public override eGuiScreenType ScreenType
	{
		get
		{
			return eGuiScreenType.NAME_ENTRY;
		}
	}

	private Sequence ConfirmationSequence
	{
		get
		{
			return confirmationSequence.Value;
		}
	}

	private Sequence RemoveConfirmationSequence
	{
		get
		{
			return removeConfirmationSequence.Value;
		}
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
		this.EnsureChildFound(ref nameInputField);
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		string currentValue = DetermineInitialNameFieldValue();
		// Seeds the field from the stored player name before the screen first refreshes.
		nameInputField.value = currentValue;
		GrabProfileInfo();
		ConfirmationSequence.Reset();
		panningBgAffector.BeforeFirstRefresh();
	}

	public override void AfterFirstRefresh()
	{
		base.AfterFirstRefresh();
		nameInputField.isSelected = true;
	}

	public override void RefreshView(NameEntryScreenState zScreenState)
	{
		string name = zScreenState.Name;
		// The field value is overwritten from the screen state on every refresh.
		nameInputField.value = name;
		TriggerSubmit();
		base.RefreshView(zScreenState);
		panningBgAffector.RefreshView();
		// Remove-confirmation is checked first. It resets a finished confirmation so that
		// CanStartConfirmationSequence can allow it again once the field is deselected.
		if (CanStartRemoveConfirmationSequence())
		{
			ConfirmationSequence.Reset();
			RemoveConfirmationSequence.Begin();
		}
		if (CanStartConfirmationSequence(zScreenState))
		{
			ConfirmationSequence.Begin();
			RemoveConfirmationSequence.Reset();
		}
		if (ConfirmationSequence.IsRunning)
		{
			ConfirmationSequence.Advance(Time.deltaTime);
		}
		if (RemoveConfirmationSequence.IsRunning)
		{
			RemoveConfirmationSequence.Advance(Time.deltaTime);
		}
	}

	private void TriggerSubmit()
	{
		bool flag = nameInputField.KeyboardIsOpen();
		// Starts the timer only on the refresh where the keyboard goes from open to closed. While
		// the keyboard stays open, the timer is held at zero.
		if (!flag && flag != isKeyboardCurrentlyOpen)
		{
			runSubmitTimer = true;
		}
		else if (flag)
		{
			ResetSubmitTimer();
		}
		// Runs after the edge check, so counting begins on the same refresh the keyboard closes.
		RunTimer();
		isKeyboardCurrentlyOpen = flag;
	}

	private void RunTimer()
	{
		if (runSubmitTimer)
		{
			// A close that the field attributes to an event cancels the pending automatic submit.
			if (nameInputField.DidEventCloseKeyboard())
			{
				ResetSubmitTimer();
				return;
			}
			timer += Time.deltaTime;
			// Example: with submitWaitDuration 1 and 0.25-second frames, the timer reads 0.25,
			// 0.5, 0.75 and then 1.0, so Submit fires on the fourth refresh, counting the one
			// where the keyboard closed.
			if (timer >= submitWaitDuration)
			{
				nameInputField.Submit();
				ResetSubmitTimer();
			}
		}
	}

	private void ResetSubmitTimer()
	{
		runSubmitTimer = false;
		timer = 0f;
	}

	private bool CanStartConfirmationSequence(NameEntryScreenState zScreenState)
	{
		// A finished confirmation blocks a restart until remove-confirmation resets it, and no
		// confirmation starts during a transition.
		if (!nameInputField.isSelected && !ConfirmationSequence.IsRunning && !ConfirmationSequence.HasFinished && zScreenState.TransitionPhase != eTransitionPhase.TRANSITIONING_IN && zScreenState.TransitionPhase != eTransitionPhase.TRANSITIONING_OUT && HaveValidName())
		{
			return true;
		}
		return false;
	}

	private bool CanStartRemoveConfirmationSequence()
	{
		// Only reverses a confirmation that has already finished, once the field is selected
		// again.
		if (nameInputField.isSelected && !RemoveConfirmationSequence.IsRunning && !RemoveConfirmationSequence.HasFinished && ConfirmationSequence.HasFinished)
		{
			return true;
		}
		return false;
	}

	public override void LastRefresh()
	{
		nameInputField.EnsureKeyboardClosed();
		nameInputField.isSelected = false;
		nameInputField.UpdateLabel();
	}

	protected override void OnTransitionSequenceEnded(NameEntryScreenState zState)
	{
		base.OnTransitionSequenceEnded(zState);
		nameInputField.isSelected = true;
	}

	private string DetermineInitialNameFieldValue()
	{
		PartyGameState partyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
		return partyGameState.LocalPlayerName;
	}

	private void GrabProfileInfo()
	{
		// The card texture comes from CardTextureProvider by the player's card id, and the
		// portrait is taken straight from the player's detail state.
		PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		string cardId = localPlayer.CardId;
		cardTexture.mainTexture = SingletonMonoBehaviour<CardTextureProvider>.Instance.GetTexture(cardId);
		photoTexture.mainTexture = localPlayer.PlayerPortrait.Texture.Texture2D;
	}

	private bool HaveValidName()
	{
		// Validity depends on the stored global name, not on the field text or the screen state's
		// name.
		string localPlayerName = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerName;
		if (localPlayerName.Length >= PartyGameState.MIN_NAME_LENGTH)
		{
			return true;
		}
		return false;
	}
}
