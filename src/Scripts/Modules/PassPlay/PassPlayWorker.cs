/*
 * Drives a pass-play game from a Unity component by firing PassPlayEvents on one listenable event,
 * rather than writing the state itself. On each frame of a running game it works out whether an
 * overlay should pause play and reports any change. Its public calls start, restart, finish or
 * quit a game and advance the drawing countdown. After loading, it resumes the drawing-timer sound
 * at the point the saved countdown had reached.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayWorker : MonoBehaviour
{
	protected WrappedEvent<PassPlayEvent> onPassPlayInputEvent = new WrappedEvent<PassPlayEvent>();
	public IListenableEvent<PassPlayEvent> PassPlayInputEvent { get { return onPassPlayInputEvent;} }

	#region Inspector variables
	[SerializeField] private float drawingDuration = 30f;		//!< The default amount of time given for PassPlay drawing - this is not locked to the version in the TextureBank

	// Exposing the [SerializeField]s above by the backing properties
	public float DrawingDuration{get{return drawingDuration;} set{drawingDuration = value;}}
	#endregion

	#region MonoBehaviour Functions
	private void Update()
	{
		if (!StateManager.Instance.AppState.InPassPlayGame)
			return;

		ManagePauseState();
	}
	#endregion

	#region Map game state
	private void ManagePauseState()
	{
		PassPlayState passPlayState = StateManager.Instance.AppState.PassPlayState;
		PassPlayState.ePauseState pausestate = PassPlayState.ePauseState.PAUSED;

		OptionsOverlayState optionsState = StateManager.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.OPTIONS) as OptionsOverlayState;
		// A full-screen options overlay counts as open here; a missing tutorial overlay counts as
		// a closed panel.
		bool isConnectivityOverlayOpen = (optionsState.Mode == OptionsOverlayState.eMode.FULL_SCREEN) ? true : false;
		bool isPauseOverlayOpen = StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.PAUSE);
		TutorialOverlayState tutorialState = StateManager.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;
		bool isTutorialPanelOpen = (tutorialState != null) ? tutorialState.IsPanelOpen : false;

		if (isConnectivityOverlayOpen || isPauseOverlayOpen || isTutorialPanelOpen)
		{
			pausestate = PassPlayState.ePauseState.PAUSED;
		}
		else
		{
			pausestate = PassPlayState.ePauseState.UNPAUSED;
		}

		// The event fires only while the stored state differs, so it stops once the handler
		// records the new value.
		if (passPlayState.PauseState != pausestate)
		{
			onPassPlayInputEvent.Trigger(new PassPlayPauseStateChangeEvent(pausestate));
		}
	}
	#endregion

	#region Public functions
	public void StartGame()
	{
        onPassPlayInputEvent.Trigger(new StartPassPlayEvent());
        // Sent after the start event, so the duration is applied to the game just started.
        onPassPlayInputEvent.Trigger(new PassPlaySetDrawingTimerDurationEvent(drawingDuration));
	}

    public void RestartGame()
    {
        ClearGame();
		StartGame();
    }

    public void FinishGame()
    {
	    onPassPlayInputEvent.Trigger(new PassPlayFinishedPlayingGameEvent());
    }

    public void ContinueDrawingTimer(float zDeltaTime)
	{
		if(StateManager.Instance.AppState.PassPlayState.DrawingTimerState == PassPlayState.eDrawingTimerState.READY)
		{
			onPassPlayInputEvent.Trigger(new PassPlayDrawingTimerStartedEvent());
		}

		// Reads the stored timer after the started event, then subtracts the frame time. For
		// example, 0.5 left minus 0.8 gives -0.3, which also fires the stop and finished events.
		float newTime = StateManager.Instance.AppState.PassPlayState.DrawingTimer - zDeltaTime;
		onPassPlayInputEvent.Trigger(new PassPlayUpdateDrawingTimerEvent(newTime));

		// The check is strictly below 0, so exactly 0 does not finish the timer.
		if(newTime < 0)
		{
			onPassPlayInputEvent.Trigger(new PassPlayStopDrawingEvent());
			onPassPlayInputEvent.Trigger(new PassPlayDrawingTimerFinishedEvent());
		}
    }
    #endregion
	
	#region Public triggers
	public void QuitGame()
	{
		// Asks the provider to remove the current drawing's texture after a delay rather than at
		// once, then ends the game with the same event FinishGame sends.
		DebugTextureProvider.Instance.DelayedRemoveTexture(StateManager.Instance.AppState.PassPlayState.CreationState.DrawingId, 60, false);
		onPassPlayInputEvent.Trigger(new PassPlayFinishedPlayingGameEvent());
	}
	public void PostLoad()
	{
		if(!StateManager.Instance.AppState.InPassPlayGame)
			return;

		bool isDrawing = StateManager.Instance.AppState.PassPlayState.State == PassPlayState.eGameFlowState.DRAWING;
		bool drawingSoundNotPlaying = !StateManager.Instance.AppState.SoundState.IsSoundPlaying(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN);

		if(isDrawing && drawingSoundNotPlaying)
		{
			// The fraction uses this component's drawingDuration: a duration of 30 with 12 left
			// gives 18 elapsed and a start point of 0.6.
			float elapsedDrawingTime = drawingDuration - StateManager.Instance.AppState.PassPlayState.DrawingTimer;
			float timePos = elapsedDrawingTime / drawingDuration;
			onPassPlayInputEvent.Trigger(new PassPlayStartDrawingTimerSoundFromPointEvent(timePos));
		}
	}
	#endregion

	#region Private functions
	private void ClearGame()
	{
		onPassPlayInputEvent.Trigger(new PassPlayClearPassPlayStateEvent());
	}
	#endregion
}
