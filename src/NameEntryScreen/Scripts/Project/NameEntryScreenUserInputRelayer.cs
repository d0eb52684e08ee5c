/// <summary>
/// Translates the name field's select, change, submit and cancel events, plus the confirmation
/// button click, into NameEntryScreenUserInputEventArgs raised through the inherited
/// userInputEvent. Only submit and change carry the entered text; open and cancel send an empty
/// name. Confirmation ignores the field. It reads the local player name from the global app state
/// and raises CONFIRM_NAME only when that name reaches PartyGameState.MIN_NAME_LENGTH, so a click
/// with a shorter name does nothing.
/// </summary>
public class NameEntryScreenUserInputRelayer : GuiUserInputRelayer<NameEntryScreenDeviceSpecificUserInputs, NameEntryScreenSharedUserInputs>
{
	protected virtual void Awake()
	{
		RegisterHandlers();
	}

	public void HandleNameInputFieldSubmitted(GuiInputFieldEventArgs zE)
	{
		string enteredText = zE.EnteredText;
		userInputEvent.Trigger(new NameEntryScreenUserInputEventArgs(NameEntryScreenUserInputEventArgs.eType.KEYBOARD_CLOSED_CONFIRM, enteredText));
	}

	public void HandleNameInputFieldCancelled(GuiInputFieldEventArgs zE)
	{
		userInputEvent.Trigger(new NameEntryScreenUserInputEventArgs(NameEntryScreenUserInputEventArgs.eType.KEYBOARD_CLOSED_CANCEL, string.Empty));
	}

	public void HandleNameInputFieldSelected(GuiInputFieldEventArgs zE)
	{
		userInputEvent.Trigger(new NameEntryScreenUserInputEventArgs(NameEntryScreenUserInputEventArgs.eType.KEYBOARD_OPEN, string.Empty));
	}

	public void HandleNameInputFieldChanged(GuiInputFieldEventArgs zE)
	{
		string enteredText = zE.EnteredText;
		// Both branches raise NAME_CHANGED with text equal to the entry, so clearing the field
		// still reports a change, with an empty name.
		if (enteredText.Length > 0)
		{
			userInputEvent.Trigger(new NameEntryScreenUserInputEventArgs(NameEntryScreenUserInputEventArgs.eType.NAME_CHANGED, enteredText));
		}
		else if (enteredText.Length <= 0)
		{
			userInputEvent.Trigger(new NameEntryScreenUserInputEventArgs(NameEntryScreenUserInputEventArgs.eType.NAME_CHANGED, string.Empty));
		}
	}

	public void HandleConfirmButtonClicked()
	{
		string localPlayerName = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerName;
		// Checks the stored global name rather than the field's current text.
		if (localPlayerName.Length >= PartyGameState.MIN_NAME_LENGTH)
		{
			userInputEvent.Trigger(new NameEntryScreenUserInputEventArgs(NameEntryScreenUserInputEventArgs.eType.CONFIRM_NAME, localPlayerName));
		}
	}

	/// <summary>
	/// Called once from Awake. Each field event and the button map to one of the public handlers
	/// above.
	/// </summary>
	private void RegisterHandlers()
	{
		NameEntryScreenSharedUserInputs sharedInputs = SharedInputs;
		sharedInputs.nameInputField.FieldSubmittedEvent.RegisterListener(HandleNameInputFieldSubmitted);
		sharedInputs.nameInputField.FieldSelectedEvent.RegisterListener(HandleNameInputFieldSelected);
		sharedInputs.nameInputField.FieldChangedEvent.RegisterListener(HandleNameInputFieldChanged);
		sharedInputs.nameInputField.FieldCancelledEvent.RegisterListener(HandleNameInputFieldCancelled);
		NameEntryScreenDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;
		deviceSpecificInputs.confirmationButton.ButtonClickedEvent.RegisterListener(HandleConfirmButtonClicked);
	}
}
