/*
 * Handles the one-button popup. Dismissing it closes the popup, acts on the popup's intent and
 * plays a click sound. NONE and any unknown button type are logged as unhandled.
 */
using System;
using UnityEngine;

public class UnaryPopupOverlayInputHandler : InputHandler
{
	public UnaryPopupOverlayInputHandler()
	{
	}

	public void HandleEvent(UnaryPopupOverlayGenericButtonClickedEventArgs zE)
	{
		switch (zE.Type)
		{
		case eUnaryPopupOverlayButtonType.DISMISS_BUTTON:
		{
			base.SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.UNARY_POPUP));
			UnaryPopupOverlayState unaryPopupOverlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.UNARY_POPUP) as UnaryPopupOverlayState;
			this.HandleIntent(unaryPopupOverlayState.Intent);
			base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
			break;
		}
		case eUnaryPopupOverlayButtonType.NONE:
		default:
			EnumExtensions.LogUnhandledError(zE.Type);
			break;
		}
	}

	/// <summary>
	/// DISCONNECTION defers to DialoguePopupOverlaysHelper, and PERMISSIONS_WARNING requests device
	/// permissions. UGC_LIMIT returns to the INITIAL screen unless the current screen is already
	/// INITIAL or UGC_CREATE_HUB. Any other intent does nothing.
	/// </summary>
	private void HandleIntent(eUnaryPopupIntent zIntent)
	{
		switch (zIntent)
		{
		case eUnaryPopupIntent.DISCONNECTION:
			DialoguePopupOverlaysHelper.CheckConnectionIntent(this.SystemInterface);
			break;
		case eUnaryPopupIntent.PERMISSIONS_WARNING:
			base.SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.UNARY_POPUP));
			base.SystemInterface.ProcessRequest(new EnsureDevicePermissionsRequest());
			break;
		case eUnaryPopupIntent.UGC_LIMIT:
		{
			eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
			if (screenType != eGuiScreenType.INITIAL && screenType != eGuiScreenType.UGC_CREATE_HUB)
			{
				base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			}
			break;
		}
		}
	}
}
