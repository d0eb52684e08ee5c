/// <summary>
/// Handles tutorial overlay input. Continue advances multi-step tutorials and ends the others. The
/// info button opens a closed tutorial or ends an open one. The end event ends the tutorial, first
/// restoring the previous tutorial type when CHAT_BAR is active. Ending sets the CLOSING mode and
/// resets the instructions; the finished-closing event later sets CLOSED, so CLOSING lasts until
/// that event arrives.
/// </summary>
public class TutorialOverlayInputHandler : InputHandler
{
	public TutorialOverlayInputHandler()
	{
	}

	public void HandleEvent(ContinueButtonTutorialOverlayEvent zE)
	{
		base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
		TutorialOverlayState tutorialOverlayState = this.ObtainTutorialState();
		// DRAWING, CREATE_HUB, CHAT_OPEN and CHAT_BAR step to their next instruction; every other
		// tutorial type ends on continue.
		switch (tutorialOverlayState.TutorialType)
		{
		case eTutorialType.DRAWING:
		case eTutorialType.CREATE_HUB:
		case eTutorialType.CHAT_OPEN:
		case eTutorialType.CHAT_BAR:
			base.SystemInterface.ProcessRequest(new MoveToNextInstructionTutorialOverlayRequest());
			break;
		default:
			this.EndTutorial();
			break;
		}
	}

	public void HandleEvent(EndTutorialOverlayEvent zE)
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.TutorialState.ActiveTutorialType == eTutorialType.CHAT_BAR)
		{
			base.SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeToPreviousRequest());
		}
		this.EndTutorial();
	}

	public void HandleEvent(TutorialInfoButtonEvent zE)
	{
		TutorialOverlayState tutorialOverlayState = this.ObtainTutorialState();
		// With no tutorial state, the info button does nothing at all, not even the click sound.
		if (tutorialOverlayState != null)
		{
			base.SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
			if (tutorialOverlayState.TutorialMode == eTutorialVisualMode.CLOSED)
			{
				base.SystemInterface.ProcessRequest(new ChangeModeTutorialOverlayRequest(eTutorialVisualMode.OPEN));
			}
			else
			{
				this.EndTutorial();
			}
		}
	}

	public void HandleEvent(TutorialFinishedClosingEvent zE)
	{
		base.SystemInterface.ProcessRequest(new ChangeModeTutorialOverlayRequest(eTutorialVisualMode.CLOSED));
	}

	private void EndTutorial()
	{
		base.SystemInterface.ProcessRequest(new ChangeModeTutorialOverlayRequest(eTutorialVisualMode.CLOSING));
		// This state supplies the TutorialType and AutoOpened values used in the size-selector
		// check below.
		TutorialOverlayState tutorialOverlayState = this.ObtainTutorialState();
		base.SystemInterface.ProcessRequest(new ResetInstructionTutorialOverlayRequest());
		// In a pass-and-play game, on the drawing screen, with the drawing timer FINISHED, closing
		// the tutorial starts the drawing.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame && SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.DRAWING && SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.DrawingTimerState == PassPlayState.eDrawingTimerState.FINISHED)
		{
			base.SystemInterface.ProcessRequest(new PassPlayStartDrawingRequest());
		}
		// Closing an auto-opened drawing tutorial brings the size selector back. After that, the
		// auto-open flag is cleared whatever the tutorial type.
		if (tutorialOverlayState.TutorialType == eTutorialType.DRAWING && tutorialOverlayState.AutoOpened)
		{
			base.SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_SHOWING));
		}
		base.SystemInterface.ProcessRequest(new ChangeAutoOpenTutorialOverlayRequest(false));
	}

	private TutorialOverlayState ObtainTutorialState()
	{
		TutorialOverlayState overlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;
		return overlayState;
	}
}
