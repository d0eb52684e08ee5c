/*
 * Handles the navigation bar's confirm button, choosing its behaviour from the current screen
 * type. On the drawing screen it plays sounds and hides the tool size selector; for challenge
 * drawings it also shelves the active creation and moves to the UGC challenge screen. On the text
 * entry screen it shelves the creation and moves to the challenge screen for writing. Any other
 * screen only logs a warning.
 */
using UnityEngine;

public class NavigationBarOverlayInputHandler : InputHandler
{
	public NavigationBarOverlayInputHandler()
	{
	}

	public void HandleEvent(NavigationBarOverlayConfirmButtonEvent zE)
	{
		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		switch (screenType)
		{
		case eGuiScreenType.DRAWING:
			this.ConfirmDrawing();
			break;
		case eGuiScreenType.TEXT_ENTRY:
			this.ConfirmTextEntry();
			break;
		default:
			Debug.LogWarning("shouldn't be a navigation bar confirm button on this screen?!");
			break;
		}
	}

	/// <summary>
	/// For intents other than CHALLENGE_DRAWING, only the sounds and the size-selector hide happen;
	/// the party game and pass-and-play intents do nothing further here.
	/// </summary>
	private void ConfirmDrawing()
	{
		DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
		Dbg.Assert(!(drawingScreenState == null));
		DrawingScreenState drawingScreenState2 = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
		// The close-popup sound plays only when the size selector is visible, right before
		// ENSURE_HIDDEN is requested.
		if (drawingScreenState2.IsSizeSelectionShowing)
		{
			base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_CLOSE_SIZE_POPUP, 0f, 0f));
		}
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
		base.SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
		switch (drawingScreenState.Intent)
		{
		case eDrawingScreenIntent.CHALLENGE_DRAWING:
		{
			// The active creation is shelved before the screen change is requested, and the
			// challenge screen is configured for the DRAWING challenge type.
			base.SystemInterface.ProcessRequest(new UgcShelveActiveCreationRequest());
			UGCChallengeScreenInitialConfiguration uGCChallengeScreenInitialConfiguration = new UGCChallengeScreenInitialConfiguration(eUgcChallengeType.DRAWING, false);
			base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CHALLENGE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, uGCChallengeScreenInitialConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		}
		case eDrawingScreenIntent.PARTY_GAME_TOP_DRAWER_DRAWING:
		case eDrawingScreenIntent.PARTY_GAME_CANVAS_DRAWING:
		case eDrawingScreenIntent.PARTY_GAME_QUICK_DRAW_DRAWING:
		case eDrawingScreenIntent.PASS_PLAY_DRAWING:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// This matches the challenge-drawing branch but uses WRITING, and here the confirm sound is
	/// requested after the screen change rather than before it.
	/// </summary>
	private void ConfirmTextEntry()
	{
		base.SystemInterface.ProcessRequest(new UgcShelveActiveCreationRequest());
		UGCChallengeScreenInitialConfiguration uGCChallengeScreenInitialConfiguration = new UGCChallengeScreenInitialConfiguration(eUgcChallengeType.WRITING, false);
		base.SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CHALLENGE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, uGCChallengeScreenInitialConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
	}
}
