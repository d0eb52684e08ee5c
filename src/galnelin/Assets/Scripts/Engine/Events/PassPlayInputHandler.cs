/// <summary>
/// Translates pass-play game events into state, sound, camera and screen requests. The drawing
/// timer's sounds are started, paused and resumed in step with its RUNNING and FINISHED state.
/// Pausing picks which sounds to pause from the current game flow state, and for the pass phase
/// from the pass screen's own sub-state. Starting a game sets up the camera and pass screen, and
/// stopping a drawing hands the device on through a timed pass screen.
/// </summary>
public class PassPlayInputHandler : InputHandler
{
	public void HandleEvent(PassPlayStartDrawingTimerSoundFromPointEvent zE)
	{
		// Both timer sounds are restarted from the event's TimeToStartAt. The main track goes
		// through SoundPlayAtPropRequest and the tick through a plain SoundPlayRequest.
		SystemInterface.ProcessRequest(new SoundPlayAtPropRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN, zE.TimeToStartAt, 0));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_TICK, zE.TimeToStartAt, 0));

	}

	public void HandleEvent(PassPlayDrawingTimerStartedEvent zE)
	{
		// The timer is marked RUNNING before its sounds start, and both sounds begin from the
		// start via PlayDrawingSounds.
		SystemInterface.ProcessRequest(new PassPlaySetDrawingTimerRequest(PassPlayState.eDrawingTimerState.RUNNING));

		PlayDrawingSounds();
	}

	public void HandleEvent(PassPlayPauseStateChangeEvent zE)
	{
		PassPlayState passPlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState;
		eSoundPauseAction soundAction;

		// Any pause state other than PAUSED is treated as an unpause.
		if(zE.PauseState == PassPlayState.ePauseState.PAUSED)
			soundAction = eSoundPauseAction.PAUSE;
		else
			soundAction = eSoundPauseAction.UNPAUSE;


		// Only DRAWING and PASS_PLAYER have sounds to pause or resume. In any other flow state
		// this handler changes only the stored pause state.
		switch(passPlayState.State)
		{
			case PassPlayState.eGameFlowState.DRAWING:
				ManageDrawingSounds(soundAction);
				break;
			case PassPlayState.eGameFlowState.PASS_PLAYER:
				ManagePassingSounds(soundAction);
				break;
		}

		

		// The pause state is stored after the sounds are handled and is sent for every flow state.
		SystemInterface.ProcessRequest(new PassPlaySetPauseStateRequest(zE.PauseState));
	}

	public void HandleEvent(PassPlayDrawingTimerFinishedEvent zE)
	{
		SystemInterface.ProcessRequest(new PassPlaySetDrawingTimerRequest(PassPlayState.eDrawingTimerState.FINISHED));
	}

	
	public void HandleEvent(PassPlaySetDrawingTimerDurationEvent zE)
	{
		SystemInterface.ProcessRequest(new PassPlaySetDrawingTimerDurationRequest(zE.DrawingTimerDuration));
	}



	public void HandleEvent(StartPassPlayEvent zE)
	{
		// The game is started on the id of the first drawing-type challenge from the suggestion
		// helper.
		string challengeId = UgcChallengeSuggestionHelper.GetFirstChallengeOfType(eUgcChallengeType.DRAWING).ChallengeId;
		SystemInterface.ProcessRequest(new PassPlayStartGameRequest(challengeId));

		// The camera effect is cleared and the camera is set to pass-play intent and rear-facing
		// before the pass screen is shown with the StartGame configuration.
		SystemInterface.ProcessRequest(new CameraChangeEffectRequest(eCameraEffect.NONE));
		SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.PASS_PLAY));
		SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.REAR_FACING));

		PassPlayPassScreenInitialConfiguration initalConfig = PassPlayPassScreenInitialConfiguration.StartGame;

		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PASS_PLAY_PASS, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, initalConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
	}

	public void HandleEvent(PassPlayClearPassPlayStateEvent zE)
	{
		SystemInterface.ProcessRequest(new PassPlayClearStateRequest());
	}

	public void HandleEvent(PassPlayFinishedPlayingGameEvent zE)
	{
		SystemInterface.ProcessRequest(new PassPlayFinishedUsingStateRequest());
		// The finished-using-state request is issued before returning to the INITIAL screen, which
		// receives a null configuration.
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
	}

	public void HandleEvent(PassPlayStopDrawingEvent zE)
	{
		//Always clear the screen
		SystemInterface.ProcessRequest(new DrawingToolSizeSelectorRequest(DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN));

		// Drawing is stopped and the drawing state set to NOT_DRAWING before the pass screen opens
		// with the TimedPass configuration, using the drawing outro and show-drawing intro
		// transitions.
		SystemInterface.ProcessRequest(new PassPlayStopDrawingRequest());
		SystemInterface.ProcessRequest(new PassPlayDrawingRequest(PassPlayState.eDrawingState.NOT_DRAWING));

		PassPlayPassScreenInitialConfiguration passScreenConfig = PassPlayPassScreenInitialConfiguration.TimedPass;
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.PASS_PLAY_PASS, eGuiScreenTransitionType.DRAWING_OUTRO_DELAY_TOP_SLIDE, eGuiScreenTransitionType.PASS_PLAY_PASS_INTRO_SHOW_DRAWING, passScreenConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
	}

	public void HandleEvent(PassPlayUpdateDrawingTimerEvent zE)
	{
		SystemInterface.ProcessRequest(new PassPlayUpdateDrawingTimerRequest(zE.DrawingTimer));
	}

	private void PlayDrawingSounds()
	{
		// Both timer sounds start from zero, which differs from the point-based restart used in
		// the first handler.
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN,0,0));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_TICK,0,0));
	}

	private void ManageDrawingSounds(eSoundPauseAction zAction)
	{
		SystemInterface.ProcessRequest(new SoundPauseRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN,zAction));
		SystemInterface.ProcessRequest(new SoundPauseRequest(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_TICK,zAction));
	}

	/// <summary>
	/// This method expects the current screen to be the pass-play pass screen. Only its TIMED_PASS
	/// and TIMED_START_DRAWING states have a sound to pause or resume, and any other state sends
	/// nothing.
	/// </summary>
	private void ManagePassingSounds(eSoundPauseAction zAction)
	{
		TransitioningGuiScreenState baseState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
		PassPlayPassScreenState passController = baseState as PassPlayPassScreenState;

		if(passController.State == ePassPlayPassScreenState.TIMED_PASS)
		{
			SystemInterface.ProcessRequest(new SoundPauseRequest(SoundEvent.eSoundEvent.PASS_PLAY_PASS_TIMER,zAction));
		}
		else if(passController.State == ePassPlayPassScreenState.TIMED_START_DRAWING)
		{
			SystemInterface.ProcessRequest(new SoundPauseRequest(SoundEvent.eSoundEvent.PASS_PLAY_READY_SET_DRAW_START,zAction));
		}
	}
}
