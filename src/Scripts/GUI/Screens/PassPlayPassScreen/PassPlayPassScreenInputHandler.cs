/// <summary>
/// Advances the pass-and-play "pass the device" screen. Each press of next-player is handled
/// according to the screen's current sub-state. Some sub-states move the screen to another
/// sub-state. Others change the game flow and open the photo or drawing screen. The finished event
/// stops the pass screen's sounds, records the completed drawing under a new id and opens the
/// finished-drawing screen.
/// </summary>
public class PassPlayPassScreenInputHandler : InputHandler
{
	public void HandleEvent(PassPlayPassScreenNextPlayerEventArgs zE)
	{
		PassPlayPassScreenState passPlayPassScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PassPlayPassScreenState;
		// Sub-state sequences as coded: TWO_PASS goes to FIRST_DRAW, TIMED_PASS goes to
		// TIMED_START_DRAWING, and SHOW_DRAWING goes to DRAW_FINISH. FIRST_DRAW, DRAW_FINISH and
		// TIMED_START_DRAWING each start drawing. START_GAME goes to the photo screen.
		switch (passPlayPassScreenState.State)
		{
		case ePassPlayPassScreenState.START_GAME:
		{
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PASS_PLAY_START_BUTTON, 0f, 0f));
			// The flow state is set to TAKE_PHOTO before the photo screen is requested.
			SystemInterface.ProcessRequest(new PassPlayChangeFlowStateRequest(PassPlayState.eGameFlowState.TAKE_PHOTO));
			PassPlayTakePhotoScreenInitialConfiguration initialConfiguration = PassPlayTakePhotoScreenInitialConfiguration.PassPlayPhoto;
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PASS_PLAY_TAKE_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, initialConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		}
		case ePassPlayPassScreenState.FIRST_DRAW:
			// Only FIRST_DRAW of the drawing-start cases plays the start button sound.
			HandleStartDrawing();
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PASS_PLAY_START_BUTTON, 0f, 0f));
			break;
		case ePassPlayPassScreenState.TIMED_PASS:
			SystemInterface.ProcessRequest(new PassPlayPassScreenChangeStateRequest(ePassPlayPassScreenState.TIMED_START_DRAWING));
			break;
		case ePassPlayPassScreenState.SHOW_DRAWING:
			SystemInterface.ProcessRequest(new PassPlayPassScreenChangeStateRequest(ePassPlayPassScreenState.DRAW_FINISH));
			break;
		case ePassPlayPassScreenState.TWO_PASS:
			SystemInterface.ProcessRequest(new PassPlayPassScreenChangeStateRequest(ePassPlayPassScreenState.FIRST_DRAW));
			break;
		case ePassPlayPassScreenState.DRAW_FINISH:
		case ePassPlayPassScreenState.TIMED_START_DRAWING:
			HandleStartDrawing();
			break;
		}
	}

	public void HandleEvent(PassPlayPassScreenFinishedEventArgs zE)
	{
		// Stops all three sounds with no fade so none carries over into the reveal.
		SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_FINISH_BUTTON, 0f));
		SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_PASS_TIMER, 0f));
		SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.PASS_PLAY_READY_SET_DRAW_START, 0f));
		SystemInterface.ProcessRequest(new PassPlayChangeFlowStateRequest(PassPlayState.eGameFlowState.FINISHED));
		// A fresh GUID string serves as the id for the completed drawing.
		string text = System.Guid.NewGuid().ToString();
		SystemInterface.ProcessRequest(new PassPlayCompletedDrawingRequest(text));
		// Uses the big-reveal transition rather than the standard one for the finished-drawing
		// screen.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PASS_PLAY_FINISHED_DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.PASS_PLAY_FINISHED_DRAWING_BIG_REVEAL, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
	}

	/// <summary>
	/// Shared by the drawing-start sub-states: sets the flow to DRAWING and starts drawing. It then
	/// opens the drawing screen with instructions taken from the current challenge.
	/// </summary>
	private void HandleStartDrawing()
	{
		SystemInterface.ProcessRequest(new PassPlayChangeFlowStateRequest(PassPlayState.eGameFlowState.DRAWING));
		SystemInterface.ProcessRequest(new PassPlayStartDrawingRequest());
		// Looks up the challenge by the ChallengeId stored in the pass-play creation state.
		UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.CreationState.ChallengeId);
		DrawingScreenInitialConfiguration drawingScreenInitialConfiguration = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.PassPlayDrawing);
		// Later turns use the subsequent pass-it-on description, while the first turn after the
		// photo uses GetPassItOnDescription. Either way the text is a string id, not display text.
		drawingScreenInitialConfiguration.InstructionText = challenge.GetSubsequentPassItOnDescription();
		drawingScreenInitialConfiguration.InstructionTextIsStringId = true;
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.DRAWING_INTRO_PASS_PLAY_DELAY, drawingScreenInitialConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
		SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
	}
}
