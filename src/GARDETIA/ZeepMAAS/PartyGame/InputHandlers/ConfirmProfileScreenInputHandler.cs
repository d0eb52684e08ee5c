/*
 * Reacts to the profile confirmation screen's buttons. Both attach actions check the party game's
 * UGC state. When it is not ENABLED they open a dismiss popup whose title and body text depend on
 * that state; otherwise they move to the UGC picker screen. Removing an attachment only requests
 * that the profile's UGC attachment be cleared, then plays the click sound.
 */
using UnityEngine;

public class ConfirmProfileScreenInputHandler : InputHandler
{
	public void HandleEvent(ConfirmProfileScreenGenericButtonClickedEventArgs zE)
	{
		switch (zE.Type)
		{
		case ConfirmProfileScreenGenericButtonClickedEventArgs.eType.ATTACH_CREATION:
			if (!IsUgcEnabled())
			{
				HandleUgcEnabled();
			}
			else
			{
				ChangeToUgcPickerScreen();
			}
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
			break;
		case ConfirmProfileScreenGenericButtonClickedEventArgs.eType.REMOVE_ATTACHMENT:
			SystemInterface.ProcessRequest(new PartyGameClearProfileUgcAttachmentRequest());
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
			break;
		// Takes the same path as ATTACH_CREATION; only the sound differs, TICKET_CLICKED instead
		// of the generic click.
		case ConfirmProfileScreenGenericButtonClickedEventArgs.eType.ATTACH_CREATION_TICKET:
			if (!IsUgcEnabled())
			{
				HandleUgcEnabled();
			}
			else
			{
				ChangeToUgcPickerScreen();
			}
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TICKET_CLICKED, 0f, 0f));
			break;
		default:
			// Any other button type is logged as unhandled and plays no sound.
			zE.Type.LogUnhandledError();
			break;
		}
	}

	private void ChangeToUgcPickerScreen()
	{
		GuiChangeScreenRequest request = new GuiChangeScreenRequest(eGuiScreenType.PARTY_UGC_PICKER, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA);
		SystemInterface.ProcessRequest(request);
	}

	/// <summary>
	/// Only ENABLED counts; each listed disabled state and any unknown value yield false.
	/// </summary>
	private bool IsUgcEnabled()
	{
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.UgcEnabled)
		{
		case eUgcEnabledState.ENABLED:
			return true;
		case eUgcEnabledState.DISABLED_ONLINE:
		case eUgcEnabledState.DISABLED_INSTALLING:
		case eUgcEnabledState.DISABLED_FIRST_RUN:
			return false;
		default:
			return false;
		}
	}

	private void HandleUgcEnabled()
	{
		// Both ids are filled by the out call below, chosen for the current disabled state, and
		// then passed to the popup config.
		string bodyId = string.Empty;
		string titleId = string.Empty;
		eUgcEnabledState eUgcEnabledState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.UgcEnabled;
		DisplayTextHelper.GetStringIdsForUgcDisabledDisplayMessage(eUgcEnabledState, out titleId, out bodyId);
		UnaryPopupOverlayInitialConfiguration popupConfig = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig(titleId, bodyId, eUnaryPopupIntent.UGC_DISABLED);
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, popupConfig));
	}
}
