/// <summary>
/// Handles the party UGC picker screen. Clicking a creation records its id as the screen's chosen
/// creation. Opening the screen records the open time. Confirming attaches the chosen creation to
/// the party profile and moves on to the profile confirmation screen.
/// </summary>
public class PartyUgcPickerScreenInputHandler : InputHandler
{
	public void HandleEvent(PartyUgcPickerScreenCreationClickedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PartyUgcPickerScreenSetChosenCreationRequest(zE.UgcCreationId));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PROFILE_CARD_SELECT, 0f, 0f));
	}

	public void HandleEvent(PartyUgcPickerScreenOpenedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new RecordUgcPickerOpenedRequest(zE.DateTime));
	}

	public void HandleEvent(PartyUgcPickerScreenConfirmClickedEventArgs zE)
	{
		// The confirm sound plays even when the current screen is not the picker.
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
		PartyUgcPickerScreenState partyUgcPickerScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PartyUgcPickerScreenState;
		// Without a PartyUgcPickerScreenState there is no chosen id to attach, so the attachment
		// and screen change are skipped.
		if (partyUgcPickerScreenState != null)
		{
			SystemInterface.ProcessRequest(new PartyGameSetProfileUgcAttachmentRequest(partyUgcPickerScreenState.ChosenUgcCreationId));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.CONFIRM_PROFILE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
		}
	}
}
