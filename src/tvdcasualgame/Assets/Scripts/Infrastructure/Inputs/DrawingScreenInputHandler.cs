/*
 * Turns drawing screen input into requests sent through SystemInterface: strokes, colour, tool and
 * size picks, undo, confirming the picture, flick confirm and zoom stop. Most handlers read the
 * current DrawingActivityState or DrawingScreenState from the StateManager singleton and choose
 * their requests from it. Whether the size popup is open comes from
 * DrawingScreenState.IsSizeSelectionShowing. Handlers call CloseSizePopupSound before sending
 * ENSURE_HIDDEN, so the close sound plays only when the popup was open at that point. The colour
 * handler picks a tool before it sends the colour change.
 */
using System;

public class DrawingScreenInputHandler : InputHandler
{
	/// <summary>
	/// Each draw event also hides the size popup and, in a pass-and-play game, marks the
	/// pass-and-play drawing state as DRAWING.
	/// </summary>
	public void HandleEvent(DrawingScreenDrawEventArgs zE)
	{
		// Called ahead of ENSURE_HIDDEN because it checks IsSizeSelectionShowing before the hide
		// request is processed.
		this.CloseSizePopupSound();
		SystemInterface.ProcessRequest(new DrawingActivityDrawRequest(zE.Type, zE.Pos));
		SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame)
		{
			SystemInterface.ProcessRequest(new PassPlayDrawingRequest(PassPlayState.eDrawingState.DRAWING));
		}
	}

	public void HandleEvent(DrawingScreenColourButtonClickedEventArgs zE)
	{
		// The as-cast yields null when the current activity is not a DrawingActivityState, and the
		// following lines read ToolState from it.
		DrawingActivityState drawingActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		Dbg.Assert(!(drawingActivityState == null));
		// CurrentColour is nullable. When it holds no value, the tool matching the current palette
		// type is selected before the colour request is sent.
		if (!drawingActivityState.ToolState.CurrentColour.HasValue)
		{
			eColourPaletteType currentColourPaletteType = drawingActivityState.ToolState.CurrentColourPaletteType;
			eDrawingToolType tool = ChangeDrawingColourPaletteRequest.ConvertToDrawingToolFromPaletteType(currentColourPaletteType);
			SystemInterface.ProcessRequest(new ChangeDrawingToolRequest(tool));
		}
		SystemInterface.ProcessRequest(new ChangeDrawingColourRequest(zE.Colour));
		this.CloseSizePopupSound();
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_COLOUR_SELECT, 0f, 0f));
		SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
	}

	public void HandleEvent(DrawingScreenToolButtonClickedEventArgs zE)
	{
		DrawingActivityState drawingActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		Dbg.Assert(!(drawingActivityState == null));
		// PAN never opens the size popup: it plays the hand sound, switches the tool and hides the
		// popup.
		if (zE.ToolType == eDrawingToolType.PAN)
		{
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_HAND_SELECT, 0f, 0f));
			SystemInterface.ProcessRequest(new ChangeDrawingToolRequest(zE.ToolType));
			this.CloseSizePopupSound();
			SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
		}
		else
		{
			// Only brush, eraser and spray have a select sound here; any other tool type plays
			// none but still goes through the checks below.
			switch (zE.ToolType)
			{
			case eDrawingToolType.BRUSH:
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_BRUSH_SELECT, 0f, 0f));
				break;
			case eDrawingToolType.ERASER:
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_ERASER_SELECT, 0f, 0f));
				break;
			case eDrawingToolType.SPRAY:
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_SPRAY_CAN_SELECT, 0f, 0f));
				break;
			}
			// Picking a different tool switches to it, opens the size popup and changes the colour
			// palette to the one for that tool. Picking the current tool again toggles the popup
			// instead.
			if (drawingActivityState.ToolState.CurrentTool != zE.ToolType)
			{
				SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_OPEN_SIZE_POPUP, 0f, 0f));
				SystemInterface.ProcessRequest(new ChangeDrawingToolRequest(zE.ToolType));
				SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_SHOWING));
				eColourPaletteType colourPalette = ChangeDrawingColourPaletteRequest.ConvertToPaletteTypeFromToolType(zE.ToolType);
				SystemInterface.ProcessRequest(new ChangeDrawingColourPaletteRequest(colourPalette));
			}
			else
			{
				DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
				Dbg.Assert(!(drawingScreenState == null));
				// For example, tapping the brush while the brush is active and the popup is open
				// closes it, and tapping again reopens it.
				if (drawingScreenState.IsSizeSelectionShowing)
				{
					SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_CLOSE_SIZE_POPUP, 0f, 0f));
					SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
				}
				else
				{
					SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_OPEN_SIZE_POPUP, 0f, 0f));
					SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_SHOWING));
				}
			}
		}
	}

	/// <summary>
	/// The size is applied first, and then the popup closes, with its close sound when it was open.
	/// </summary>
	public void HandleEvent(DrawingScreenToolSizeButtonClickedEventArgs zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_SIZE_SELECT, 0f, 0f));
		SystemInterface.ProcessRequest(new ChangeDrawingToolSizeRequest(zE.ToolSize));
		this.CloseSizePopupSound();
		SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
	}

	public void HandleEvent(DrawingScreenUndoInputEventArgs zE)
	{
		// A failed undo input still forwards DrawingActivityUndoRequest(false), but it plays no
		// click and leaves the popup as it is.
		if (zE.Success)
		{
			SystemInterface.ProcessRequest(new DrawingActivityUndoRequest(true));
			this.CloseSizePopupSound();
			SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
		}
		else
		{
			SystemInterface.ProcessRequest(new DrawingActivityUndoRequest(false));
		}
	}

	public void HandleEvent(DrawingScreenUsePicButtonClickedEventArgs zE)
	{
		DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
		Dbg.Assert(!(drawingScreenState == null));
		this.CloseSizePopupSound();
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONFIRM_BUTTON_CLICKED, 0f, 0f));
		SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
		// The screen's intent decides what confirming means. Challenge drawings are shelved and
		// the drawing challenge screen opens. Party-game drawings switch the confirmation area to
		// flick-confirm mode with its tutorial. Pass-and-play drawings stop the timer sounds, end
		// drawing and move to the pass screen. Any other intent gets only the sound and the hide.
		switch (drawingScreenState.Intent)
		{
		case eDrawingScreenIntent.CHALLENGE_DRAWING:
			SystemInterface.ProcessRequest(new UgcShelveActiveCreationRequest());
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CHALLENGE, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, new UGCChallengeScreenInitialConfiguration(eUgcChallengeType.DRAWING, false), GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		case eDrawingScreenIntent.PARTY_GAME_TOP_DRAWER_DRAWING:
		case eDrawingScreenIntent.PARTY_GAME_CANVAS_DRAWING:
		case eDrawingScreenIntent.PARTY_GAME_QUICK_DRAW_DRAWING:
			SystemInterface.ProcessRequest(new DrawingScreenChangeConfirmationModeRequest(eDrawingScreenConfirmationAreaMode.SHOWING_CONFIRM_FLICK));
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
			break;
		case eDrawingScreenIntent.PASS_PLAY_DRAWING:
			SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN, 0f));
			SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_TICK, 0f));
			SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));
			SystemInterface.ProcessRequest(new PassPlayStopDrawingRequest());
			SystemInterface.ProcessRequest(new PassPlayDrawingRequest(PassPlayState.eDrawingState.NOT_DRAWING));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PASS_PLAY_PASS, eGuiScreenTransitionType.DRAWING_OUTRO_DELAY_TOP_SLIDE, eGuiScreenTransitionType.PASS_PLAY_PASS_INTRO_SHOW_DRAWING, PassPlayPassScreenInitialConfiguration.TimedPass, GuiChangeScreenRequest.eChangePriority.NORMAL));
			SystemInterface.ProcessRequest(new PassPlaySetDrawingTimerRequest(PassPlayState.eDrawingTimerState.FINISHED));
			SystemInterface.ProcessRequest(new DrawingScreenChangeConfirmationModeRequest(eDrawingScreenConfirmationAreaMode.HIDE_TOOLS));
			break;
		}
	}

	/// <summary>
	/// A flick is ignored unless the current screen is DRAWING.
	/// </summary>
	public void HandleEvent(DrawingScreenFlickConfirmEventArgs zE)
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType != eGuiScreenType.DRAWING)
		{
			return;
		}
		SystemInterface.ProcessRequest(new PartyGameDrawingScreenCompleteFlowRequest());
		eGuiScreenTransitionType transitionOut = eGuiScreenTransitionType.DRAWING_OUTRO_TOP_SLIDE;
		LookAtTvHoldingScreenInitialConfiguration zInitialConfigurationData = LookAtTvHoldingScreenInitialConfiguration.WithSmallCamera;
		// Quick-draw rounds use the outro with the ticket and a holding screen without the small
		// camera. Every other round type keeps the top-slide outro with the small camera.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.QUICK_DRAW)
		{
			transitionOut = eGuiScreenTransitionType.DRAWING_OUTRO_TOP_SLIDE_WITH_TICKET;
			zInitialConfigurationData = LookAtTvHoldingScreenInitialConfiguration.WithoutSmallCamera;
		}
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, transitionOut, eGuiScreenTransitionType.STANDARD_VANILLA, zInitialConfigurationData, GuiChangeScreenRequest.eChangePriority.NORMAL));
	}

	/// <summary>
	/// Zoom start does nothing; only zoom stop plays a sound, the magnify end.
	/// </summary>
	public void HandleEvent(DrawingScreenZoomStartEventArgs zE)
	{
	}

	public void HandleEvent(DrawingScreenZoomStopEventArgs zE)
	{
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_MAGNIFY_MOVE_END, 0f, 0f));
	}

	/// <summary>
	/// Returns the confirmation area to the tools and makes the drawing tutorial active again.
	/// </summary>
	public void HandleEvent(DrawingScreenShowToolsEvent zE)
	{
		SystemInterface.ProcessRequest(new DrawingScreenChangeConfirmationModeRequest(eDrawingScreenConfirmationAreaMode.SHOWING_TOOLS));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
	}

	/// <summary>
	/// Only plays the close sound when the popup is showing and never hides it, so callers send
	/// ENSURE_HIDDEN themselves. The as-cast expects the current screen to be a DrawingScreenState.
	/// </summary>
	private void CloseSizePopupSound()
	{
		DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
		if (drawingScreenState.IsSizeSelectionShowing)
		{
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.DRAWING_TOOL_CLOSE_SIZE_POPUP, 0f, 0f));
		}
	}
}
